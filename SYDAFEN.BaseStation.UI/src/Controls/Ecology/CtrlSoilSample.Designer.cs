using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.Grid.Ecology;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
	partial class CtrlSoilSample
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
			if (disposing && (components != null)) {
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
            this._lblDataPresence = new MetadataLabel();
            this._cbDataPresence = new CodeComboBox();
            this._dgvHorizons = new SoilHorizonGrid();
            this._lblHorizons = new MetadataLabel();
            this._dgvSoilSamples = new SoilSampleGrid();
            this._lblSoilSamples = new MetadataLabel();
            this._llbOrganicSoilDescriptions = new MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvHorizons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSoilSamples)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDataPresence
            // 
            this._lblDataPresence.Location = new System.Drawing.Point(223, 10);
            this._lblDataPresence.Name = "_lblDataPresence";
            this._lblDataPresence.Size = new System.Drawing.Size(69, 13);
            this._lblDataPresence.TabIndex = 2;
            this._lblDataPresence.Text = "Status:";
            this._lblDataPresence.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _cbDataPresence
            // 
            this._cbDataPresence.AllowFocus = true;
            this._cbDataPresence.Codes = null;
            this._cbDataPresence.HotKeyMap = null;
            this._cbDataPresence.IsBound = false;
            this._cbDataPresence.Location = new System.Drawing.Point(298, 7);
            this._cbDataPresence.LookupCodes = null;
            this._cbDataPresence.Name = "_cbDataPresence";
            this._cbDataPresence.Size = new System.Drawing.Size(120, 21);
            this._cbDataPresence.TabIndex = 1;
            this._cbDataPresence.UseCodeDescriptionForDisplay = false;
            // 
            // _dgvHorizons
            // 
            this._dgvHorizons.AllowUserToResizeColumns = false;
            this._dgvHorizons.AllowUserToResizeRows = false;
            this._dgvHorizons.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvHorizons.CodeContextMenuShowing = false;
            this._dgvHorizons.CurrentSection = null;
            this._dgvHorizons.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvHorizons.Location = new System.Drawing.Point(535, 74);
            this._dgvHorizons.Name = "_dgvHorizons";
            this._dgvHorizons.Size = new System.Drawing.Size(85, 225);
            this._dgvHorizons.SoilSampleId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvHorizons.TabIndex = 16;
            this._dgvHorizons.Undoing = false;
            // 
            // _lblHorizons
            // 
            this._lblHorizons.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHorizons.Location = new System.Drawing.Point(536, 52);
            this._lblHorizons.Name = "_lblHorizons";
            this._lblHorizons.Size = new System.Drawing.Size(96, 13);
            this._lblHorizons.TabIndex = 25;
            this._lblHorizons.Text = "Soil Horizons:";
            // 
            // _dgvSoilSamples
            // 
            this._dgvSoilSamples.AllowUserToResizeColumns = false;
            this._dgvSoilSamples.AllowUserToResizeRows = false;
            this._dgvSoilSamples.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvSoilSamples.CodeContextMenuShowing = false;
            this._dgvSoilSamples.CurrentSection = null;
            this._dgvSoilSamples.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvSoilSamples.Location = new System.Drawing.Point(3, 74);
            this._dgvSoilSamples.Name = "_dgvSoilSamples";
            this._dgvSoilSamples.PlotMeasurementId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvSoilSamples.Size = new System.Drawing.Size(490, 225);
            this._dgvSoilSamples.TabIndex = 17;
            this._dgvSoilSamples.Undoing = false;
            // 
            // _lblSoilSamples
            // 
            this._lblSoilSamples.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSoilSamples.Location = new System.Drawing.Point(199, 52);
            this._lblSoilSamples.Name = "_lblSoilSamples";
            this._lblSoilSamples.Size = new System.Drawing.Size(100, 13);
            this._lblSoilSamples.TabIndex = 29;
            this._lblSoilSamples.Text = "Soil Samples";
            // 
            // _llbOrganicSoilDescriptions
            // 
            this._llbOrganicSoilDescriptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._llbOrganicSoilDescriptions.Location = new System.Drawing.Point(452, 83);
            this._llbOrganicSoilDescriptions.Name = "_llbOrganicSoilDescriptions";
            this._llbOrganicSoilDescriptions.Size = new System.Drawing.Size(96, 13);
            this._llbOrganicSoilDescriptions.TabIndex = 25;
            this._llbOrganicSoilDescriptions.Text = "Organic Layers:";
            // 
            // CtrlSoilSample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblSoilSamples);
            this.Controls.Add(this._dgvSoilSamples);
            this.Controls.Add(this._lblHorizons);
            this.Controls.Add(this._dgvHorizons);
            this.Controls.Add(this._lblDataPresence);
            this.Controls.Add(this._cbDataPresence);
            this.Name = "CtrlSoilSample";
            this.Size = new System.Drawing.Size(640, 480);
            ((System.ComponentModel.ISupportInitialize)(this._dgvHorizons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSoilSamples)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private CodeComboBox _cbDataPresence;
	    private MetadataLabel _lblDataPresence;
	    private SoilHorizonGrid _dgvHorizons;
	    private MetadataLabel _lblHorizons;
	    private SoilSampleGrid _dgvSoilSamples;
	    private MetadataLabel _lblSoilSamples;
	    private MetadataLabel _llbOrganicSoilDescriptions;
	}
}
