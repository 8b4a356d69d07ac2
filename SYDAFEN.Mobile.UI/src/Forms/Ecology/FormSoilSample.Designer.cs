using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.Labels;

using SYDAFEN.Common.Utility.Lookup;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    public partial class FormSoilSample
    {
        #region Fields (8)

        // Required designer variable.
        private readonly IContainer components = null;

        private ToolTipLabel _lblToolTip;
        private CodeComboBox _cbDataPresence;
        private MetadataLabel _lblDataPresence;
        private Common.Grid.Ecology.SoilHorizonGrid _dgvHorizons;
        private MetadataLabel _lblHorizons;
        private Common.Grid.Ecology.SoilSampleGrid _dgvSoilSamples;
        private MetadataLabel _lblSoilSamples;

        #endregion Fields

        #region Methods (2)

        // Protected Methods (1) 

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

        #region Windows Form Designer generated code

        // Private Methods (1) 

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (FormSoilFeatureAssessment));
            this._lblDataPresence = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbDataPresence = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._dgvHorizons = new SYDAFEN.Common.Grid.Ecology.SoilHorizonGrid();
            this._lblHorizons = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dgvSoilSamples = new SYDAFEN.Common.Grid.Ecology.SoilSampleGrid();
            this._lblSoilSamples = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvHorizons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSoilSamples)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDataPresence
            // 
            this._lblDataPresence.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblDataPresence.Location = new System.Drawing.Point(97, 30);
            this._lblDataPresence.Name = "_lblDataPresence";
            this._lblDataPresence.Size = new System.Drawing.Size(100, 29);
            this._lblDataPresence.Text = "Status";
            this._lblDataPresence.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbDataPresence
            // 
            this._cbDataPresence.AllowFocus = true;
            this._cbDataPresence.Codes = null;
            this._cbDataPresence.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._cbDataPresence.HotKeyMap = null;
            this._cbDataPresence.IsBound = false;
            this._cbDataPresence.Location = new System.Drawing.Point(197, 30);
            this._cbDataPresence.LookupCodes = null;
            this._cbDataPresence.Name = "_cbDataPresence";
            this._cbDataPresence.Size = new System.Drawing.Size(150, 40);
            this._cbDataPresence.TabIndex = 1;
            // 
            // _lblToolTip
            // 
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(640, 23);
            this._lblToolTip.Text = "This is a a really Long AND ELABORATE";
            // 
            // _dgvHorizons
            // 
            this._dgvHorizons.AllowF4 = false;
            this._dgvHorizons.AllowFocus = true;
            this._dgvHorizons.AllowUserToAddRows = false;
            this._dgvHorizons.AllowUserToDeleteRows = false;
            this._dgvHorizons.AutoGenerateColumns = false;
            this._dgvHorizons.AutoSize = false;
            this._dgvHorizons.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvHorizons.BackColor = System.Drawing.Color.Black;
            this._dgvHorizons.BorderPen = null;
            this._dgvHorizons.CannotAddRows = false;
            this._dgvHorizons.CellPaintingHandled = false;
            this._dgvHorizons.ColumnHeadersDefaultCellStyle = null;
            this._dgvHorizons.ColumnHeadersHeight = 0;
            this._dgvHorizons.ContextMenuShowing = false;
            this._dgvHorizons.CurrentCell = null;
            this._dgvHorizons.CurrentSection = null;
            this._dgvHorizons.DividerPen = null;
            this._dgvHorizons.FirstViewRow = null;
            this._dgvHorizons.GotFocusThroughMouseClick = false;
            this._dgvHorizons.Initialized = false;
            this._dgvHorizons.InsertingRow = false;
            this._dgvHorizons.Location = new System.Drawing.Point(520, 105);
            this._dgvHorizons.MaxNumRowsInView = 0;
            this._dgvHorizons.MaxScrollingPanelColumnIndex = 0;
            this._dgvHorizons.Name = "_dgvHorizons";
            this._dgvHorizons.ReadOnly = false;
            this._dgvHorizons.RowHeadersVisible = false;
            this._dgvHorizons.RowHeight = 35;
            this._dgvHorizons.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvHorizons.ShowToolTips = false;
            this._dgvHorizons.Size = new System.Drawing.Size(120, 380);
            this._dgvHorizons.StringFormat = null;
            this._dgvHorizons.TabIndex = 75;
            this._dgvHorizons.TurboMode = false;
            this._dgvHorizons.Undoing = false;
            // 
            // _lblHorizons
            // 
            this._lblHorizons.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblHorizons.Location = new System.Drawing.Point(510, 70);
            this._lblHorizons.Name = "_lblHorizons";
            this._lblHorizons.Size = new System.Drawing.Size(100, 29);
            this._lblHorizons.Text = "Soil Horizon";
            this._lblHorizons.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _dgvSoilSamples
            // 
            this._dgvSoilSamples.AllowF4 = false;
            this._dgvSoilSamples.AllowFocus = true;
            this._dgvSoilSamples.AllowUserToAddRows = false;
            this._dgvSoilSamples.AllowUserToDeleteRows = false;
            this._dgvSoilSamples.AutoGenerateColumns = false;
            this._dgvSoilSamples.AutoSize = false;
            this._dgvSoilSamples.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvSoilSamples.BackColor = System.Drawing.Color.Black;
            this._dgvSoilSamples.BorderPen = null;
            this._dgvSoilSamples.CannotAddRows = false;
            this._dgvSoilSamples.CellPaintingHandled = false;
            this._dgvSoilSamples.ColumnHeadersDefaultCellStyle = null;
            this._dgvSoilSamples.ColumnHeadersHeight = 0;
            this._dgvSoilSamples.ContextMenuShowing = false;
            this._dgvSoilSamples.CurrentCell = null;
            this._dgvSoilSamples.CurrentSection = null;
            this._dgvSoilSamples.DividerPen = null;
            this._dgvSoilSamples.FirstViewRow = null;
            this._dgvSoilSamples.GotFocusThroughMouseClick = false;
            this._dgvSoilSamples.Initialized = false;
            this._dgvSoilSamples.InsertingRow = false;
            this._dgvSoilSamples.Location = new System.Drawing.Point(3, 105);
            this._dgvSoilSamples.MaxNumRowsInView = 0;
            this._dgvSoilSamples.MaxScrollingPanelColumnIndex = 0;
            this._dgvSoilSamples.Name = "_dgvSoilSamples";
            this._dgvSoilSamples.ReadOnly = false;
            this._dgvSoilSamples.RowHeadersVisible = false;
            this._dgvSoilSamples.RowHeight = 35;
            this._dgvSoilSamples.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvSoilSamples.ShowToolTips = false;
            this._dgvSoilSamples.Size = new System.Drawing.Size(530, 380);
            this._dgvSoilSamples.StringFormat = null;
            this._dgvSoilSamples.TabIndex = 80;
            this._dgvSoilSamples.TurboMode = false;
            this._dgvSoilSamples.Undoing = false;
            // 
            // _lblSoilSamples
            // 
            this._lblSoilSamples.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblSoilSamples.Location = new System.Drawing.Point(225, 70);
            this._lblSoilSamples.Name = "_lblSoilSamples";
            this._lblSoilSamples.Size = new System.Drawing.Size(142, 23);
            this._lblSoilSamples.Text = "Soil Samples";
            this._lblSoilSamples.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // FormSoilFeatureAssessment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lblSoilSamples);
            this.Controls.Add(this._dgvSoilSamples);
            this.Controls.Add(this._lblHorizons);
            this.Controls.Add(this._dgvHorizons);
            this.Controls.Add(this._lblDataPresence);
            this.Controls.Add(this._cbDataPresence);
            this.Controls.Add(this._lblToolTip);
            this.Location = new System.Drawing.Point(0, 52);
            this.MinimizeBox = false;
            this.Name = "FormSoilFeatureAssessment";
            ((System.ComponentModel.ISupportInitialize)(this._dgvHorizons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSoilSamples)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        #endregion Methods
    }
}
