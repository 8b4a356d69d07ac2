namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    partial class CtrlShrubs
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this._dgvShrubTallies = new SYDAFEN.Common.Grid.Ecology.ShrubsGrid();
			this._cbDataPresence = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
			this._lblDataPresence = new SYDAFEN.Common.UI.Labels.MetadataLabel();
			((System.ComponentModel.ISupportInitialize)(this._dgvShrubTallies)).BeginInit();
			this.SuspendLayout();
			// 
			// _dgvShrubTallies
			// 
			this._dgvShrubTallies.AllowUserToResizeColumns = false;
			this._dgvShrubTallies.AllowUserToResizeRows = false;
			this._dgvShrubTallies.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			this._dgvShrubTallies.CodeContextMenuShowing = false;
			this._dgvShrubTallies.CurrentSection = null;
			this._dgvShrubTallies.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this._dgvShrubTallies.Location = new System.Drawing.Point(3, 59);
			this._dgvShrubTallies.Name = "_dgvShrubTallies";
			this._dgvShrubTallies.Origins = null;
			this._dgvShrubTallies.PlotMeasurementId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this._dgvShrubTallies.Size = new System.Drawing.Size(320, 418);
			this._dgvShrubTallies.TabIndex = 1;
			// 
			// _cbDataPresence
			// 
			this._cbDataPresence.AllowFocus = true;
			this._cbDataPresence.Codes = null;
			this._cbDataPresence.FormattingEnabled = true;
			this._cbDataPresence.HotKeyMap = null;
			this._cbDataPresence.IsBound = false;
			this._cbDataPresence.Location = new System.Drawing.Point(134, 32);
			this._cbDataPresence.LookupCodes = null;
			this._cbDataPresence.Name = "_cbDataPresence";
			this._cbDataPresence.Size = new System.Drawing.Size(121, 21);
			this._cbDataPresence.TabIndex = 0;
			this._cbDataPresence.UseCodeDescriptionForDisplay = false;
			// 
			// _lblDataPresence
			// 
			this._lblDataPresence.AutoSize = true;
			this._lblDataPresence.Location = new System.Drawing.Point(87, 36);
			this._lblDataPresence.Name = "_lblDataPresence";
			this._lblDataPresence.Size = new System.Drawing.Size(40, 13);
			this._lblDataPresence.TabIndex = 8;
			this._lblDataPresence.Text = "Status:";
			// 
			// CtrlShrubs
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._lblDataPresence);
			this.Controls.Add(this._cbDataPresence);
			this.Controls.Add(this._dgvShrubTallies);
			this.Name = "CtrlShrubs";
			this.Size = new System.Drawing.Size(640, 480);
			((System.ComponentModel.ISupportInitialize)(this._dgvShrubTallies)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        #region Private Fields

		private SYDAFEN.Common.Grid.Ecology.ShrubsGrid _dgvShrubTallies;
		private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbDataPresence;
		private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDataPresence;

        #endregion    
    }
}
