namespace SYDAFEN.Mobile.UI.Forms.Site
{
    partial class FormPlotClusterPsp
    {
        #region Private members

        private System.ComponentModel.IContainer components = null;
        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblTooltip;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblRadius;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbRadius;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblToggleStatus;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotShape;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbPlotShape;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMainPlotArea;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSubPlotArea;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbMainPlotArea;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSubPlotArea;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotWidth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPlotLength;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPlotWidth;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbSubPlotRadius;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSubPlotRadius;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPlotAspect;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPlotSlope;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotAspect;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotSlope;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotCorners;
        private SYDAFEN.Common.Grid.Site.PlotCornerGrid _dgvPlotCorners;

        #endregion

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlotClusterPsp));
            this._lblRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbRadius = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblToggleStatus = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPlotShape = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbPlotShape = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblMainPlotArea = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSubPlotArea = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbMainPlotArea = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbSubPlotArea = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblPlotLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPlotWidth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbPlotLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbPlotWidth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._cbSubPlotRadius = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblSubPlotRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbPlotAspect = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbPlotSlope = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblPlotAspect = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPlotSlope = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPlotCorners = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dgvPlotCorners = new SYDAFEN.Common.Grid.Site.PlotCornerGrid();
            ((System.ComponentModel.ISupportInitialize)(this._dgvPlotCorners)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblRadius
            // 
            this._lblRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblRadius.Location = new System.Drawing.Point(381, 40);
            this._lblRadius.Name = "_lblRadius";
            this._lblRadius.Size = new System.Drawing.Size(88, 51);
            this._lblRadius.Text = "Plot Radius";
            this._lblRadius.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbRadius
            // 
            this._tbRadius.AllowFocus = true;
            this._tbRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbRadius.Location = new System.Drawing.Point(381, 97);
            this._tbRadius.Name = "_tbRadius";
            this._tbRadius.Size = new System.Drawing.Size(80, 38);
            this._tbRadius.TabIndex = 2;
            // 
            // _lblTooltip
            // 
            this._lblTooltip.BackColor = System.Drawing.Color.Black;
            this._lblTooltip.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this._lblTooltip.ForeColor = System.Drawing.Color.White;
            this._lblTooltip.Location = new System.Drawing.Point(0, 0);
            this._lblTooltip.Name = "_lblTooltip";
            this._lblTooltip.Size = new System.Drawing.Size(640, 34);
            this._lblTooltip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblToggleStatus
            // 
            this._lblToggleStatus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblToggleStatus.Location = new System.Drawing.Point(12, 390);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new System.Drawing.Size(265, 41);
            this._lblToggleStatus.Text = "F10 - Toggle Status";
            this._lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPlotShape
            // 
            this._lblPlotShape.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPlotShape.Location = new System.Drawing.Point(290, 40);
            this._lblPlotShape.Name = "_lblPlotShape";
            this._lblPlotShape.Size = new System.Drawing.Size(70, 51);
            this._lblPlotShape.Text = "Plot Shape";
            this._lblPlotShape.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _cbPlotShape
            // 
            this._cbPlotShape.AllowFocus = true;
            this._cbPlotShape.Codes = null;
            this._cbPlotShape.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbPlotShape.HotKeyMap = null;
            this._cbPlotShape.IsBound = false;
            this._cbPlotShape.Location = new System.Drawing.Point(290, 99);
            this._cbPlotShape.LookupCodes = null;
            this._cbPlotShape.Name = "_cbPlotShape";
            this._cbPlotShape.Size = new System.Drawing.Size(70, 38);
            this._cbPlotShape.TabIndex = 1;
            this._cbPlotShape.UseCodeDescriptionForDisplay = false;
            // 
            // _lblMainPlotArea
            // 
            this._lblMainPlotArea.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblMainPlotArea.Location = new System.Drawing.Point(108, 133);
            this._lblMainPlotArea.Name = "_lblMainPlotArea";
            this._lblMainPlotArea.Size = new System.Drawing.Size(80, 52);
            this._lblMainPlotArea.Text = "Area";
            this._lblMainPlotArea.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblSubPlotArea
            // 
            this._lblSubPlotArea.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblSubPlotArea.Location = new System.Drawing.Point(166, 272);
            this._lblSubPlotArea.Name = "_lblSubPlotArea";
            this._lblSubPlotArea.Size = new System.Drawing.Size(99, 64);
            this._lblSubPlotArea.Text = "Subplot Area";
            this._lblSubPlotArea.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbMainPlotArea
            // 
            this._tbMainPlotArea.AllowFocus = true;
            this._tbMainPlotArea.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbMainPlotArea.Location = new System.Drawing.Point(108, 193);
            this._tbMainPlotArea.Name = "_tbMainPlotArea";
            this._tbMainPlotArea.Size = new System.Drawing.Size(80, 38);
            this._tbMainPlotArea.TabIndex = 5;
            // 
            // _tbSubPlotArea
            // 
            this._tbSubPlotArea.AllowFocus = true;
            this._tbSubPlotArea.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbSubPlotArea.Location = new System.Drawing.Point(166, 328);
            this._tbSubPlotArea.Name = "_tbSubPlotArea";
            this._tbSubPlotArea.Size = new System.Drawing.Size(80, 38);
            this._tbSubPlotArea.TabIndex = 9;
            // 
            // _lblPlotLength
            // 
            this._lblPlotLength.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPlotLength.Location = new System.Drawing.Point(488, 40);
            this._lblPlotLength.Name = "_lblPlotLength";
            this._lblPlotLength.Size = new System.Drawing.Size(80, 52);
            this._lblPlotLength.Text = "Plot Length";
            this._lblPlotLength.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPlotWidth
            // 
            this._lblPlotWidth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPlotWidth.Location = new System.Drawing.Point(22, 132);
            this._lblPlotWidth.Name = "_lblPlotWidth";
            this._lblPlotWidth.Size = new System.Drawing.Size(80, 52);
            this._lblPlotWidth.Text = "Plot Width";
            this._lblPlotWidth.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbPlotLength
            // 
            this._tbPlotLength.AllowFocus = true;
            this._tbPlotLength.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPlotLength.Location = new System.Drawing.Point(487, 99);
            this._tbPlotLength.Name = "_tbPlotLength";
            this._tbPlotLength.Size = new System.Drawing.Size(81, 38);
            this._tbPlotLength.TabIndex = 3;
            // 
            // _tbPlotWidth
            // 
            this._tbPlotWidth.AllowFocus = true;
            this._tbPlotWidth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPlotWidth.Location = new System.Drawing.Point(21, 192);
            this._tbPlotWidth.Name = "_tbPlotWidth";
            this._tbPlotWidth.Size = new System.Drawing.Size(81, 38);
            this._tbPlotWidth.TabIndex = 4;
            // 
            // _cbSubPlotRadius
            // 
            this._cbSubPlotRadius.AllowFocus = true;
            this._cbSubPlotRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbSubPlotRadius.IsBound = false;
            this._cbSubPlotRadius.Location = new System.Drawing.Point(50, 328);
            this._cbSubPlotRadius.Name = "_cbSubPlotRadius";
            this._cbSubPlotRadius.Size = new System.Drawing.Size(95, 38);
            this._cbSubPlotRadius.TabIndex = 8;
            // 
            // _lblSubPlotRadius
            // 
            this._lblSubPlotRadius.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblSubPlotRadius.Location = new System.Drawing.Point(50, 272);
            this._lblSubPlotRadius.Name = "_lblSubPlotRadius";
            this._lblSubPlotRadius.Size = new System.Drawing.Size(112, 67);
            this._lblSubPlotRadius.Text = "Subplot Radius";
            this._lblSubPlotRadius.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbPlotAspect
            // 
            this._tbPlotAspect.AllowFocus = true;
            this._tbPlotAspect.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPlotAspect.Location = new System.Drawing.Point(315, 192);
            this._tbPlotAspect.Name = "_tbPlotAspect";
            this._tbPlotAspect.Size = new System.Drawing.Size(65, 38);
            this._tbPlotAspect.TabIndex = 7;
            // 
            // _tbPlotSlope
            // 
            this._tbPlotSlope.AllowFocus = true;
            this._tbPlotSlope.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPlotSlope.Location = new System.Drawing.Point(212, 192);
            this._tbPlotSlope.Name = "_tbPlotSlope";
            this._tbPlotSlope.Size = new System.Drawing.Size(65, 38);
            this._tbPlotSlope.TabIndex = 6;
            // 
            // _lblPlotAspect
            // 
            this._lblPlotAspect.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPlotAspect.Location = new System.Drawing.Point(309, 162);
            this._lblPlotAspect.Name = "_lblPlotAspect";
            this._lblPlotAspect.Size = new System.Drawing.Size(83, 28);
            this._lblPlotAspect.Text = "Aspect";
            // 
            // _lblPlotSlope
            // 
            this._lblPlotSlope.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPlotSlope.Location = new System.Drawing.Point(198, 164);
            this._lblPlotSlope.Name = "_lblPlotSlope";
            this._lblPlotSlope.Size = new System.Drawing.Size(102, 28);
            this._lblPlotSlope.Text = "Slope %";
            // 
            // _lblPlotCorners
            // 
            this._lblPlotCorners.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._lblPlotCorners.Location = new System.Drawing.Point(320, 238);
            this._lblPlotCorners.Name = "_lblPlotCorners";
            this._lblPlotCorners.Size = new System.Drawing.Size(220, 28);
            this._lblPlotCorners.Text = "Plot Corners";
            this._lblPlotCorners.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _dgvPlotCorners
            // 
            this._dgvPlotCorners.AutoGenerateColumns = false;
            this._dgvPlotCorners.AutoSize = false;
            this._dgvPlotCorners.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.NotSet;
            this._dgvPlotCorners.BackColor = System.Drawing.Color.Black;
            this._dgvPlotCorners.Location = new System.Drawing.Point(306, 265);
            this._dgvPlotCorners.MultiSelect = false;
            this._dgvPlotCorners.Name = "_dgvPlotCorners";
            this._dgvPlotCorners.Size = new System.Drawing.Size(193, 200);
            this._dgvPlotCorners.TabIndex = 10;
            // 
            // FormPlotClusterPsp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lblPlotCorners);
            this.Controls.Add(this._dgvPlotCorners);
            this.Controls.Add(this._tbPlotAspect);
            this.Controls.Add(this._tbPlotSlope);
            this.Controls.Add(this._lblPlotAspect);
            this.Controls.Add(this._lblPlotSlope);
            this.Controls.Add(this._cbSubPlotRadius);
            this.Controls.Add(this._lblSubPlotRadius);
            this.Controls.Add(this._tbPlotWidth);
            this.Controls.Add(this._tbPlotLength);
            this.Controls.Add(this._lblPlotWidth);
            this.Controls.Add(this._lblPlotLength);
            this.Controls.Add(this._tbSubPlotArea);
            this.Controls.Add(this._tbMainPlotArea);
            this.Controls.Add(this._lblSubPlotArea);
            this.Controls.Add(this._lblMainPlotArea);
            this.Controls.Add(this._cbPlotShape);
            this.Controls.Add(this._lblPlotShape);
            this.Controls.Add(this._lblToggleStatus);
            this.Controls.Add(this._lblTooltip);
            this.Controls.Add(this._tbRadius);
            this.Controls.Add(this._lblRadius);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "FormPlotClusterPsp";
            ((System.ComponentModel.ISupportInitialize)(this._dgvPlotCorners)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
