namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    partial class CtrlSurfaceSubstrates
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._dgvSurfaceSubstrate = new SYDAFEN.Common.Grid.Ecology.SurfaceSubstrateGrid();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbTotalLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTotalLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbObservedLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblObservedLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbAzimuth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTitle = new System.Windows.Forms.Label();
            this._lblAzimuth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSurfaceSubstrate)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvSurfaceSubstrate
            // 
            this._dgvSurfaceSubstrate.AllowUserToResizeColumns = false;
            this._dgvSurfaceSubstrate.AllowUserToResizeRows = false;
            this._dgvSurfaceSubstrate.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvSurfaceSubstrate.CodeContextMenuShowing = false;
            this._dgvSurfaceSubstrate.CurrentSection = null;
            this._dgvSurfaceSubstrate.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvSurfaceSubstrate.Location = new System.Drawing.Point(185, 55);
            this._dgvSurfaceSubstrate.Name = "_dgvSurfaceSubstrate";
            this._dgvSurfaceSubstrate.PlotMeasurement = null;
            this._dgvSurfaceSubstrate.Size = new System.Drawing.Size(270, 320);
            this._dgvSurfaceSubstrate.TabIndex = 6;
            this._dgvSurfaceSubstrate.Transect = null;
            this._dgvSurfaceSubstrate.Undoing = false;
            // 
            // _tbComments
            // 
            this._tbComments.AllowFocus = true;
            this._tbComments.Location = new System.Drawing.Point(4, 397);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(632, 80);
            this._tbComments.TabIndex = 15;
            this._tbComments.Text = "359";
            // 
            // _lblComments
            // 
            this._lblComments.Location = new System.Drawing.Point(263, 380);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(114, 13);
            this._lblComments.TabIndex = 7;
            this._lblComments.Text = "Comments:";
            this._lblComments.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // _tbTotalLength
            // 
            this._tbTotalLength.AllowFocus = true;
            this._tbTotalLength.Location = new System.Drawing.Point(324, 29);
            this._tbTotalLength.Name = "_tbTotalLength";
            this._tbTotalLength.Size = new System.Drawing.Size(30, 20);
            this._tbTotalLength.TabIndex = 3;
            this._tbTotalLength.Text = "99.9";
            // 
            // _lblTotalLength
            // 
            this._lblTotalLength.Location = new System.Drawing.Point(248, 32);
            this._lblTotalLength.Name = "_lblTotalLength";
            this._lblTotalLength.Size = new System.Drawing.Size(70, 13);
            this._lblTotalLength.TabIndex = 4;
            this._lblTotalLength.Text = "Total Length:";
            this._lblTotalLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbObservedLength
            // 
            this._tbObservedLength.AllowFocus = true;
            this._tbObservedLength.Location = new System.Drawing.Point(537, 28);
            this._tbObservedLength.Name = "_tbObservedLength";
            this._tbObservedLength.Size = new System.Drawing.Size(28, 20);
            this._tbObservedLength.TabIndex = 5;
            this._tbObservedLength.Text = "99.9";
            // 
            // _lblObservedLength
            // 
            this._lblObservedLength.Location = new System.Drawing.Point(421, 32);
            this._lblObservedLength.Name = "_lblObservedLength";
            this._lblObservedLength.Size = new System.Drawing.Size(110, 13);
            this._lblObservedLength.TabIndex = 2;
            this._lblObservedLength.Text = "Observed Len.:";
            this._lblObservedLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbAzimuth
            // 
            this._tbAzimuth.AllowFocus = true;
            this._tbAzimuth.Location = new System.Drawing.Point(105, 29);
            this._tbAzimuth.Name = "_tbAzimuth";
            this._tbAzimuth.Size = new System.Drawing.Size(27, 20);
            this._tbAzimuth.TabIndex = 1;
            this._tbAzimuth.Text = "359";
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTitle.Location = new System.Drawing.Point(202, 7);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(208, 16);
            this._lblTitle.TabIndex = 9;
            this._lblTitle.Text = "Surface Substrate Transect 1";
            this._lblTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // _lblAzimuth
            // 
            this._lblAzimuth.Location = new System.Drawing.Point(52, 31);
            this._lblAzimuth.Name = "_lblAzimuth";
            this._lblAzimuth.Size = new System.Drawing.Size(47, 13);
            this._lblAzimuth.TabIndex = 10;
            this._lblAzimuth.Text = "Azimuth:";
            this._lblAzimuth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CtrlSurfaceSubstrates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblAzimuth);
            this.Controls.Add(this._lblTitle);
            this.Controls.Add(this._tbAzimuth);
            this.Controls.Add(this._tbTotalLength);
            this.Controls.Add(this._lblTotalLength);
            this.Controls.Add(this._tbObservedLength);
            this.Controls.Add(this._lblObservedLength);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._dgvSurfaceSubstrate);
            this.Name = "CtrlSurfaceSubstrates";
            this.Size = new System.Drawing.Size(640, 480);
            ((System.ComponentModel.ISupportInitialize)(this._dgvSurfaceSubstrate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Common.UI.Textboxes.MetadataTextBox _tbAzimuth;
        private Common.UI.Textboxes.MetadataTextBox _tbTotalLength;
        private Common.UI.Labels.MetadataLabel _lblTotalLength;
        private Common.UI.Textboxes.MetadataTextBox _tbObservedLength;
        private Common.UI.Labels.MetadataLabel _lblObservedLength;
        private Common.UI.Textboxes.MetadataTextBox _tbComments;
        private Common.UI.Labels.MetadataLabel _lblComments;
        private Common.Grid.Ecology.SurfaceSubstrateGrid _dgvSurfaceSubstrate;
        private System.Windows.Forms.Label _lblTitle;
        private Common.UI.Labels.MetadataLabel _lblAzimuth;
    }
}
