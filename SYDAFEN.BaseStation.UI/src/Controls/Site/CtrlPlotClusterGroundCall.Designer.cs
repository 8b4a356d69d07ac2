namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    partial class CtrlPlotClusterGroundCall
    {
        private readonly System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            _panel1 = new SYDAFEN.Common.UI.Panels.BasePanel();
            _cbBand = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _cbBasalAreaFactor = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _lblPlotType = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblBands = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _btnPlotType = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            _lblBaf = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblPrfc2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblPrfc = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblPrff2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblPrff = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _cbRadius = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _lblRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _btnGps = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            _dgvGcPlotCluster = new SYDAFEN.Common.Grid.GroundCall.GroundCallPlotClusterGrid();
            ((System.ComponentModel.ISupportInitialize)_dgvGcPlotCluster).BeginInit();
            SuspendLayout();
            // 
            // _panel1
            // 
            _panel1.BackColor = System.Drawing.Color.Black;
            _panel1.Location = new System.Drawing.Point(16, 162);
            _panel1.Margin = new System.Windows.Forms.Padding(4);
            _panel1.Name = "_panel1";
            _panel1.Size = new System.Drawing.Size(787, 2);
            _panel1.TabIndex = 23;
            // 
            // _cbBand
            // 
            _cbBand.AllowFocus = true;
            _cbBand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            _cbBand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            _cbBand.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _cbBand.IsBound = false;
            _cbBand.Items.AddRange(new object[] { "3.464" });
            _cbBand.Location = new System.Drawing.Point(545, 90);
            _cbBand.Margin = new System.Windows.Forms.Padding(4);
            _cbBand.Name = "_cbBand";
            _cbBand.Size = new System.Drawing.Size(83, 28);
            _cbBand.TabIndex = 2;
            // 
            // _cbBasalAreaFactor
            // 
            _cbBasalAreaFactor.AllowFocus = true;
            _cbBasalAreaFactor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            _cbBasalAreaFactor.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            _cbBasalAreaFactor.DropDownHeight = 150;
            _cbBasalAreaFactor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _cbBasalAreaFactor.IntegralHeight = false;
            _cbBasalAreaFactor.IsBound = false;
            _cbBasalAreaFactor.Items.AddRange(new object[] { "3.00" });
            _cbBasalAreaFactor.Location = new System.Drawing.Point(219, 90);
            _cbBasalAreaFactor.Margin = new System.Windows.Forms.Padding(4);
            _cbBasalAreaFactor.Name = "_cbBasalAreaFactor";
            _cbBasalAreaFactor.Size = new System.Drawing.Size(95, 28);
            _cbBasalAreaFactor.TabIndex = 1;
            // 
            // _lblPlotType
            // 
            _lblPlotType.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblPlotType.Location = new System.Drawing.Point(11, 49);
            _lblPlotType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblPlotType.Name = "_lblPlotType";
            _lblPlotType.Size = new System.Drawing.Size(176, 23);
            _lblPlotType.TabIndex = 16;
            _lblPlotType.Text = "Plot Type";
            _lblPlotType.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblBands
            // 
            _lblBands.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblBands.Location = new System.Drawing.Point(525, 49);
            _lblBands.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblBands.Name = "_lblBands";
            _lblBands.Size = new System.Drawing.Size(119, 34);
            _lblBands.TabIndex = 19;
            _lblBands.Text = "Bands";
            _lblBands.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _btnPlotType
            // 
            _btnPlotType.AllowFocus = true;
            _btnPlotType.Font = new System.Drawing.Font("Tahoma", 10F);
            _btnPlotType.Location = new System.Drawing.Point(11, 80);
            _btnPlotType.Margin = new System.Windows.Forms.Padding(4);
            _btnPlotType.Name = "_btnPlotType";
            _btnPlotType.Size = new System.Drawing.Size(176, 42);
            _btnPlotType.TabIndex = 0;
            _btnPlotType.Text = "Variable Radius";
            // 
            // _lblBaf
            // 
            _lblBaf.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblBaf.Location = new System.Drawing.Point(205, 49);
            _lblBaf.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblBaf.Name = "_lblBaf";
            _lblBaf.Size = new System.Drawing.Size(124, 26);
            _lblBaf.TabIndex = 17;
            _lblBaf.Text = "BAF/Radius";
            _lblBaf.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPrfc2
            // 
            _lblPrfc2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblPrfc2.Location = new System.Drawing.Point(349, 49);
            _lblPrfc2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblPrfc2.Name = "_lblPrfc2";
            _lblPrfc2.Size = new System.Drawing.Size(52, 26);
            _lblPrfc2.TabIndex = 18;
            _lblPrfc2.Text = "PRFc";
            _lblPrfc2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPrfc
            // 
            _lblPrfc.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _lblPrfc.Location = new System.Drawing.Point(345, 90);
            _lblPrfc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblPrfc.Name = "_lblPrfc";
            _lblPrfc.Size = new System.Drawing.Size(77, 26);
            _lblPrfc.TabIndex = 5;
            _lblPrfc.Text = "0.0000";
            // 
            // _lblPrff2
            // 
            _lblPrff2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblPrff2.Location = new System.Drawing.Point(435, 49);
            _lblPrff2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblPrff2.Name = "_lblPrff2";
            _lblPrff2.Size = new System.Drawing.Size(52, 26);
            _lblPrff2.TabIndex = 190;
            _lblPrff2.Text = "PRFf";
            _lblPrff2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPrff
            // 
            _lblPrff.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _lblPrff.Location = new System.Drawing.Point(431, 91);
            _lblPrff.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblPrff.Name = "_lblPrff";
            _lblPrff.Size = new System.Drawing.Size(69, 26);
            _lblPrff.TabIndex = 6;
            _lblPrff.Text = "0.0000";
            // 
            // _cbRadius
            // 
            _cbRadius.AllowFocus = true;
            _cbRadius.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            _cbRadius.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            _cbRadius.DropDownHeight = 150;
            _cbRadius.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _cbRadius.IntegralHeight = false;
            _cbRadius.IsBound = false;
            _cbRadius.Items.AddRange(new object[] { "3.00" });
            _cbRadius.Location = new System.Drawing.Point(219, 90);
            _cbRadius.Margin = new System.Windows.Forms.Padding(4);
            _cbRadius.Name = "_cbRadius";
            _cbRadius.Size = new System.Drawing.Size(96, 28);
            _cbRadius.TabIndex = 1;
            // 
            // _lblRadius
            // 
            _lblRadius.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblRadius.Location = new System.Drawing.Point(205, 47);
            _lblRadius.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblRadius.Name = "_lblRadius";
            _lblRadius.Size = new System.Drawing.Size(124, 26);
            _lblRadius.TabIndex = 197;
            _lblRadius.Text = "Radius";
            _lblRadius.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _btnGps
            // 
            _btnGps.AllowFocus = true;
            _btnGps.Enabled = false;
            _btnGps.Location = new System.Drawing.Point(361, 522);
            _btnGps.Margin = new System.Windows.Forms.Padding(4);
            _btnGps.Name = "_btnGps";
            _btnGps.Size = new System.Drawing.Size(233, 28);
            _btnGps.TabIndex = 199;
            _btnGps.Text = "Load GPS";
            _btnGps.UseVisualStyleBackColor = true;
            // 
            // _dgvGcPlotCluster
            // 
            _dgvGcPlotCluster.AllowFocus = false;
            _dgvGcPlotCluster.AllowUserToResizeColumns = false;
            _dgvGcPlotCluster.AllowUserToResizeRows = false;
            _dgvGcPlotCluster.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            _dgvGcPlotCluster.CodeContextMenuShowing = false;
            _dgvGcPlotCluster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _dgvGcPlotCluster.CurrentSection = null;
            _dgvGcPlotCluster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            _dgvGcPlotCluster.Location = new System.Drawing.Point(17, 172);
            _dgvGcPlotCluster.Margin = new System.Windows.Forms.Padding(4);
            _dgvGcPlotCluster.MaxRows = int.MaxValue;
            _dgvGcPlotCluster.Name = "_dgvGcPlotCluster";
            _dgvGcPlotCluster.Size = new System.Drawing.Size(745, 327);
            _dgvGcPlotCluster.TabIndex = 198;
            _dgvGcPlotCluster.Undoing = false;
            // 
            // CtrlPlotClusterGroundCall
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(_dgvGcPlotCluster);
            Controls.Add(_btnGps);
            Controls.Add(_lblRadius);
            Controls.Add(_lblPrff);
            Controls.Add(_lblPrff2);
            Controls.Add(_lblPrfc);
            Controls.Add(_lblPrfc2);
            Controls.Add(_panel1);
            Controls.Add(_cbBand);
            Controls.Add(_lblPlotType);
            Controls.Add(_lblBands);
            Controls.Add(_btnPlotType);
            Controls.Add(_lblBaf);
            Controls.Add(_cbRadius);
            Controls.Add(_cbBasalAreaFactor);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "CtrlPlotClusterGroundCall";
            Size = new System.Drawing.Size(821, 565);
            ((System.ComponentModel.ISupportInitialize)_dgvGcPlotCluster).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnPlotType;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbBand;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbBasalAreaFactor;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbRadius;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBaf;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBands;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotType;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPrfc;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPrfc2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPrff;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPrff2;
        private SYDAFEN.Common.UI.Panels.BasePanel _panel1;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblRadius;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnGps;
        private SYDAFEN.Common.Grid.GroundCall.GroundCallPlotClusterGrid _dgvGcPlotCluster;
    }
}
