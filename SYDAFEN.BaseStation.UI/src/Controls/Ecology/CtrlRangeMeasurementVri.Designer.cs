namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    partial class CtrlRangeMeasurementVri
    {
        private readonly System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._lblForbsWeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbForbsWeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._chkForbsCollected = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lblGraminoidsWeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbGraminoidsWeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblPlotSize = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbPlotSize = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._chkGraminoidsNotCollected = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this.basePanel1 = new SYDAFEN.Common.UI.Panels.BasePanel();
            this.basePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblForbsWeight
            // 
            this._lblForbsWeight.Location = new System.Drawing.Point(236, 90);
            this._lblForbsWeight.Name = "_lblForbsWeight";
            this._lblForbsWeight.Size = new System.Drawing.Size(77, 13);
            this._lblForbsWeight.TabIndex = 42;
            this._lblForbsWeight.Text = "Forbs Weight:";
            this._lblForbsWeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbForbsWeight
            // 
            this._tbForbsWeight.AllowFocus = true;
            this._tbForbsWeight.Location = new System.Drawing.Point(325, 87);
            this._tbForbsWeight.Name = "_tbForbsWeight";
            this._tbForbsWeight.Size = new System.Drawing.Size(42, 20);
            this._tbForbsWeight.TabIndex = 4;
            this._tbForbsWeight.Text = "9999.9";
            // 
            // _chkForbsCollected
            // 
            this._chkForbsCollected.AllowFocus = true;
            this._chkForbsCollected.AutoSize = true;
            this._chkForbsCollected.Location = new System.Drawing.Point(49, 89);
            this._chkForbsCollected.Name = "_chkForbsCollected";
            this._chkForbsCollected.Size = new System.Drawing.Size(119, 17);
            this._chkForbsCollected.TabIndex = 3;
            this._chkForbsCollected.Text = "Forbs Not Collected";
            this._chkForbsCollected.UseVisualStyleBackColor = true;
            // 
            // _lblGraminoidsWeight
            // 
            this._lblGraminoidsWeight.Location = new System.Drawing.Point(212, 64);
            this._lblGraminoidsWeight.Name = "_lblGraminoidsWeight";
            this._lblGraminoidsWeight.Size = new System.Drawing.Size(107, 12);
            this._lblGraminoidsWeight.TabIndex = 39;
            this._lblGraminoidsWeight.Text = "Graminoids Weight:";
            this._lblGraminoidsWeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbGraminoidsWeight
            // 
            this._tbGraminoidsWeight.AllowFocus = true;
            this._tbGraminoidsWeight.Location = new System.Drawing.Point(325, 61);
            this._tbGraminoidsWeight.Name = "_tbGraminoidsWeight";
            this._tbGraminoidsWeight.Size = new System.Drawing.Size(42, 20);
            this._tbGraminoidsWeight.TabIndex = 2;
            this._tbGraminoidsWeight.Text = "9999.9";
            // 
            // _lblPlotSize
            // 
            this._lblPlotSize.AutoSize = true;
            this._lblPlotSize.Location = new System.Drawing.Point(107, 34);
            this._lblPlotSize.Name = "_lblPlotSize";
            this._lblPlotSize.Size = new System.Drawing.Size(51, 13);
            this._lblPlotSize.TabIndex = 28;
            this._lblPlotSize.Text = "Plot Size:";
            this._lblPlotSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _cbPlotSize
            // 
            this._cbPlotSize.AllowFocus = true;
            this._cbPlotSize.Codes = null;
            this._cbPlotSize.FormattingEnabled = true;
            this._cbPlotSize.HotKeyMap = null;
            this._cbPlotSize.IsBound = false;
            this._cbPlotSize.Location = new System.Drawing.Point(171, 31);
            this._cbPlotSize.LookupCodes = null;
            this._cbPlotSize.Name = "_cbPlotSize";
            this._cbPlotSize.Size = new System.Drawing.Size(55, 21);
            this._cbPlotSize.TabIndex = 0;
            this._cbPlotSize.UseCodeDescriptionForDisplay = false;
            // 
            // _chkGraminoidsNotCollected
            // 
            this._chkGraminoidsNotCollected.AllowFocus = true;
            this._chkGraminoidsNotCollected.AutoSize = true;
            this._chkGraminoidsNotCollected.Location = new System.Drawing.Point(49, 61);
            this._chkGraminoidsNotCollected.Name = "_chkGraminoidsNotCollected";
            this._chkGraminoidsNotCollected.Size = new System.Drawing.Size(145, 17);
            this._chkGraminoidsNotCollected.TabIndex = 1;
            this._chkGraminoidsNotCollected.Text = "Graminoids Not Collected";
            this._chkGraminoidsNotCollected.UseVisualStyleBackColor = true;
            // 
            // basePanel1
            // 
            this.basePanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.basePanel1.Controls.Add(this._chkGraminoidsNotCollected);
            this.basePanel1.Controls.Add(this._lblForbsWeight);
            this.basePanel1.Controls.Add(this._cbPlotSize);
            this.basePanel1.Controls.Add(this._tbForbsWeight);
            this.basePanel1.Controls.Add(this._lblPlotSize);
            this.basePanel1.Controls.Add(this._chkForbsCollected);
            this.basePanel1.Controls.Add(this._tbGraminoidsWeight);
            this.basePanel1.Controls.Add(this._lblGraminoidsWeight);
            this.basePanel1.Location = new System.Drawing.Point(14, 15);
            this.basePanel1.Name = "basePanel1";
            this.basePanel1.Size = new System.Drawing.Size(407, 175);
            this.basePanel1.TabIndex = 43;
            // 
            // CtrlRangeMeasurementVri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.basePanel1);
            this.Name = "CtrlRangeMeasurementVri";
            this.Size = new System.Drawing.Size(640, 480);
            this.basePanel1.ResumeLayout(false);
            this.basePanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _chkGraminoidsNotCollected;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbPlotSize;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotSize;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblGraminoidsWeight;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbGraminoidsWeight;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblForbsWeight;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbForbsWeight;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _chkForbsCollected;
        private SYDAFEN.Common.UI.Panels.BasePanel basePanel1;
    }
}
