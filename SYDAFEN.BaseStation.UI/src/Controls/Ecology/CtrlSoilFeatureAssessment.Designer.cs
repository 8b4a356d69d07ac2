namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    partial class CtrlSoilFeatureAssessment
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._lblSecondarySurficialMaterial = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbCarbonatesDepth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblCarbonatesDepth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbFrozenLayerDepth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblFrozenLayerDepth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbBedrockDepth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblBedrockDepth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbRootRestPanDepth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblRootRestPanDepth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbMottlesDepth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblMottlesDepth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbWaterTableDepth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblWaterTableDepth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._checkBoxDepthIsNotApplicable = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lblDepthTo = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSoilColour = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbSoilColor = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblMeasurementLocation = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblHumusForm = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbHumusForm = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._cbSecondarySurficialMaterial = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblPrimarySurficialMaterial = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbPrimarySurficialMaterial = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblMottles = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dgvOrganicSoilDescriptions = new SYDAFEN.Common.Grid.Ecology.OrganicSoilDescriptionGrid();
            this._lblOrganicSoilDescriptions = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbPitDepth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblPitDepth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dgvSoilDescriptions = new SYDAFEN.Common.Grid.Ecology.SoilDescriptionGrid();
            this._lblSoilDescription = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._llbOrganicSoilDescriptions = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblF6Toggle = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblMoisture = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDrainage = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbClassification = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblClassification = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbDrainage = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._cbMoisture = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            ((System.ComponentModel.ISupportInitialize)(this._dgvOrganicSoilDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSoilDescriptions)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblSecondarySurficialMaterial
            // 
            this._lblSecondarySurficialMaterial.AutoSize = true;
            this._lblSecondarySurficialMaterial.Location = new System.Drawing.Point(202, 29);
            this._lblSecondarySurficialMaterial.Name = "_lblSecondarySurficialMaterial";
            this._lblSecondarySurficialMaterial.Size = new System.Drawing.Size(141, 13);
            this._lblSecondarySurficialMaterial.TabIndex = 23;
            this._lblSecondarySurficialMaterial.Text = "Secondary Surface Material:";
            // 
            // _tbCarbonatesDepth
            // 
            this._tbCarbonatesDepth.AllowFocus = true;
            this._tbCarbonatesDepth.Location = new System.Drawing.Point(365, 160);
            this._tbCarbonatesDepth.Name = "_tbCarbonatesDepth";
            this._tbCarbonatesDepth.Size = new System.Drawing.Size(35, 20);
            this._tbCarbonatesDepth.TabIndex = 15;
            this._tbCarbonatesDepth.Text = "999.9";
            // 
            // _lblCarbonatesDepth
            // 
            this._lblCarbonatesDepth.Location = new System.Drawing.Point(290, 163);
            this._lblCarbonatesDepth.Name = "_lblCarbonatesDepth";
            this._lblCarbonatesDepth.Size = new System.Drawing.Size(64, 13);
            this._lblCarbonatesDepth.TabIndex = 21;
            this._lblCarbonatesDepth.Text = "Carbonates:";
            // 
            // _tbFrozenLayerDepth
            // 
            this._tbFrozenLayerDepth.AllowFocus = true;
            this._tbFrozenLayerDepth.Location = new System.Drawing.Point(234, 160);
            this._tbFrozenLayerDepth.Name = "_tbFrozenLayerDepth";
            this._tbFrozenLayerDepth.Size = new System.Drawing.Size(35, 20);
            this._tbFrozenLayerDepth.TabIndex = 14;
            this._tbFrozenLayerDepth.Text = "999.9";
            // 
            // _lblFrozenLayerDepth
            // 
            this._lblFrozenLayerDepth.Location = new System.Drawing.Point(159, 163);
            this._lblFrozenLayerDepth.Name = "_lblFrozenLayerDepth";
            this._lblFrozenLayerDepth.Size = new System.Drawing.Size(71, 13);
            this._lblFrozenLayerDepth.TabIndex = 19;
            this._lblFrozenLayerDepth.Text = "Frozen Layer:";
            // 
            // _tbBedrockDepth
            // 
            this._tbBedrockDepth.AllowFocus = true;
            this._tbBedrockDepth.Location = new System.Drawing.Point(84, 157);
            this._tbBedrockDepth.Name = "_tbBedrockDepth";
            this._tbBedrockDepth.Size = new System.Drawing.Size(35, 20);
            this._tbBedrockDepth.TabIndex = 13;
            this._tbBedrockDepth.Text = "999.9";
            // 
            // _lblBedrockDepth
            // 
            this._lblBedrockDepth.Location = new System.Drawing.Point(9, 160);
            this._lblBedrockDepth.Name = "_lblBedrockDepth";
            this._lblBedrockDepth.Size = new System.Drawing.Size(50, 13);
            this._lblBedrockDepth.TabIndex = 17;
            this._lblBedrockDepth.Text = "Bedrock:";
            // 
            // _tbRootRestPanDepth
            // 
            this._tbRootRestPanDepth.AllowFocus = true;
            this._tbRootRestPanDepth.Location = new System.Drawing.Point(365, 131);
            this._tbRootRestPanDepth.Name = "_tbRootRestPanDepth";
            this._tbRootRestPanDepth.Size = new System.Drawing.Size(35, 20);
            this._tbRootRestPanDepth.TabIndex = 12;
            this._tbRootRestPanDepth.Text = "999.9";
            // 
            // _lblRootRestPanDepth
            // 
            this._lblRootRestPanDepth.Location = new System.Drawing.Point(290, 134);
            this._lblRootRestPanDepth.Name = "_lblRootRestPanDepth";
            this._lblRootRestPanDepth.Size = new System.Drawing.Size(61, 13);
            this._lblRootRestPanDepth.TabIndex = 15;
            this._lblRootRestPanDepth.Text = "Root Rest.:";
            // 
            // _tbMottlesDepth
            // 
            this._tbMottlesDepth.AllowFocus = true;
            this._tbMottlesDepth.Location = new System.Drawing.Point(234, 128);
            this._tbMottlesDepth.Name = "_tbMottlesDepth";
            this._tbMottlesDepth.Size = new System.Drawing.Size(35, 20);
            this._tbMottlesDepth.TabIndex = 11;
            this._tbMottlesDepth.Text = "999.9";
            // 
            // _lblMottlesDepth
            // 
            this._lblMottlesDepth.Location = new System.Drawing.Point(159, 131);
            this._lblMottlesDepth.Name = "_lblMottlesDepth";
            this._lblMottlesDepth.Size = new System.Drawing.Size(44, 13);
            this._lblMottlesDepth.TabIndex = 13;
            this._lblMottlesDepth.Text = "Mottles:";
            // 
            // _tbWaterTableDepth
            // 
            this._tbWaterTableDepth.AllowFocus = true;
            this._tbWaterTableDepth.Location = new System.Drawing.Point(84, 128);
            this._tbWaterTableDepth.Name = "_tbWaterTableDepth";
            this._tbWaterTableDepth.Size = new System.Drawing.Size(35, 20);
            this._tbWaterTableDepth.TabIndex = 10;
            this._tbWaterTableDepth.Text = "999.9";
            // 
            // _lblWaterTableDepth
            // 
            this._lblWaterTableDepth.Location = new System.Drawing.Point(9, 131);
            this._lblWaterTableDepth.Name = "_lblWaterTableDepth";
            this._lblWaterTableDepth.Size = new System.Drawing.Size(69, 13);
            this._lblWaterTableDepth.TabIndex = 11;
            this._lblWaterTableDepth.Text = "Water Table:";
            // 
            // _checkBoxDepthIsNotApplicable
            // 
            this._checkBoxDepthIsNotApplicable.AllowFocus = true;
            this._checkBoxDepthIsNotApplicable.Location = new System.Drawing.Point(73, 105);
            this._checkBoxDepthIsNotApplicable.Name = "_checkBoxDepthIsNotApplicable";
            this._checkBoxDepthIsNotApplicable.Size = new System.Drawing.Size(95, 17);
            this._checkBoxDepthIsNotApplicable.TabIndex = 8;
            this._checkBoxDepthIsNotApplicable.Text = "Not Applicable";
            // 
            // _lblDepthTo
            // 
            this._lblDepthTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDepthTo.Location = new System.Drawing.Point(135, 83);
            this._lblDepthTo.Name = "_lblDepthTo";
            this._lblDepthTo.Size = new System.Drawing.Size(88, 13);
            this._lblDepthTo.TabIndex = 9;
            this._lblDepthTo.Text = "Depth to (cm):";
            // 
            // _lblSoilColour
            // 
            this._lblSoilColour.Location = new System.Drawing.Point(516, 29);
            this._lblSoilColour.Name = "_lblSoilColour";
            this._lblSoilColour.Size = new System.Drawing.Size(60, 13);
            this._lblSoilColour.TabIndex = 8;
            this._lblSoilColour.Text = "Soil Colour:";
            // 
            // _cbSoilColor
            // 
            this._cbSoilColor.AllowFocus = true;
            this._cbSoilColor.Codes = null;
            this._cbSoilColor.HotKeyMap = null;
            this._cbSoilColor.IsBound = false;
            this._cbSoilColor.Location = new System.Drawing.Point(582, 26);
            this._cbSoilColor.LookupCodes = null;
            this._cbSoilColor.Name = "_cbSoilColor";
            this._cbSoilColor.Size = new System.Drawing.Size(43, 21);
            this._cbSoilColor.TabIndex = 4;
            this._cbSoilColor.UseCodeDescriptionForDisplay = false;
            // 
            // _lblMeasurementLocation
            // 
            this._lblMeasurementLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblMeasurementLocation.Location = new System.Drawing.Point(269, 4);
            this._lblMeasurementLocation.Name = "_lblMeasurementLocation";
            this._lblMeasurementLocation.Size = new System.Drawing.Size(150, 21);
            this._lblMeasurementLocation.TabIndex = 6;
            this._lblMeasurementLocation.Text = "Pin Location";
            // 
            // _lblHumusForm
            // 
            this._lblHumusForm.Location = new System.Drawing.Point(392, 29);
            this._lblHumusForm.Name = "_lblHumusForm";
            this._lblHumusForm.Size = new System.Drawing.Size(69, 13);
            this._lblHumusForm.TabIndex = 5;
            this._lblHumusForm.Text = "Humus Form:";
            // 
            // _cbHumusForm
            // 
            this._cbHumusForm.AllowFocus = true;
            this._cbHumusForm.Codes = null;
            this._cbHumusForm.HotKeyMap = null;
            this._cbHumusForm.IsBound = false;
            this._cbHumusForm.Location = new System.Drawing.Point(467, 26);
            this._cbHumusForm.LookupCodes = null;
            this._cbHumusForm.Name = "_cbHumusForm";
            this._cbHumusForm.Size = new System.Drawing.Size(43, 21);
            this._cbHumusForm.TabIndex = 3;
            this._cbHumusForm.UseCodeDescriptionForDisplay = false;
            // 
            // _cbSecondarySurficialMaterial
            // 
            this._cbSecondarySurficialMaterial.AllowFocus = true;
            this._cbSecondarySurficialMaterial.Codes = null;
            this._cbSecondarySurficialMaterial.HotKeyMap = null;
            this._cbSecondarySurficialMaterial.IsBound = false;
            this._cbSecondarySurficialMaterial.Location = new System.Drawing.Point(344, 26);
            this._cbSecondarySurficialMaterial.LookupCodes = null;
            this._cbSecondarySurficialMaterial.Name = "_cbSecondarySurficialMaterial";
            this._cbSecondarySurficialMaterial.Size = new System.Drawing.Size(43, 21);
            this._cbSecondarySurficialMaterial.TabIndex = 2;
            this._cbSecondarySurficialMaterial.UseCodeDescriptionForDisplay = false;
            // 
            // _lblPrimarySurficialMaterial
            // 
            this._lblPrimarySurficialMaterial.Location = new System.Drawing.Point(3, 29);
            this._lblPrimarySurficialMaterial.Name = "_lblPrimarySurficialMaterial";
            this._lblPrimarySurficialMaterial.Size = new System.Drawing.Size(149, 13);
            this._lblPrimarySurficialMaterial.TabIndex = 2;
            this._lblPrimarySurficialMaterial.Text = "Predominant Surface Material:";
            // 
            // _cbPrimarySurficialMaterial
            // 
            this._cbPrimarySurficialMaterial.AllowFocus = true;
            this._cbPrimarySurficialMaterial.Codes = null;
            this._cbPrimarySurficialMaterial.HotKeyMap = null;
            this._cbPrimarySurficialMaterial.IsBound = false;
            this._cbPrimarySurficialMaterial.Location = new System.Drawing.Point(153, 26);
            this._cbPrimarySurficialMaterial.LookupCodes = null;
            this._cbPrimarySurficialMaterial.Name = "_cbPrimarySurficialMaterial";
            this._cbPrimarySurficialMaterial.Size = new System.Drawing.Size(43, 21);
            this._cbPrimarySurficialMaterial.TabIndex = 1;
            this._cbPrimarySurficialMaterial.UseCodeDescriptionForDisplay = false;
            // 
            // _lblMottles
            // 
            this._lblMottles.Location = new System.Drawing.Point(449, 176);
            this._lblMottles.Name = "_lblMottles";
            this._lblMottles.Size = new System.Drawing.Size(41, 13);
            this._lblMottles.TabIndex = 13;
            this._lblMottles.Text = "Mottles";
            // 
            // _dgvOrganicSoilDescriptions
            // 
            this._dgvOrganicSoilDescriptions.AllowUserToResizeColumns = false;
            this._dgvOrganicSoilDescriptions.AllowUserToResizeRows = false;
            this._dgvOrganicSoilDescriptions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvOrganicSoilDescriptions.CodeContextMenuShowing = false;
            this._dgvOrganicSoilDescriptions.CurrentSection = null;
            this._dgvOrganicSoilDescriptions.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvOrganicSoilDescriptions.Location = new System.Drawing.Point(435, 74);
            this._dgvOrganicSoilDescriptions.Name = "_dgvOrganicSoilDescriptions";
            this._dgvOrganicSoilDescriptions.Size = new System.Drawing.Size(153, 105);
            this._dgvOrganicSoilDescriptions.SoilFeatureAssessmentId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvOrganicSoilDescriptions.TabIndex = 16;
            this._dgvOrganicSoilDescriptions.Undoing = false;
            // 
            // _lblOrganicSoilDescriptions
            // 
            this._lblOrganicSoilDescriptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblOrganicSoilDescriptions.Location = new System.Drawing.Point(452, 58);
            this._lblOrganicSoilDescriptions.Name = "_lblOrganicSoilDescriptions";
            this._lblOrganicSoilDescriptions.Size = new System.Drawing.Size(96, 13);
            this._lblOrganicSoilDescriptions.TabIndex = 25;
            this._lblOrganicSoilDescriptions.Text = "Organic Layers:";
            // 
            // _tbPitDepth
            // 
            this._tbPitDepth.AllowFocus = true;
            this._tbPitDepth.Location = new System.Drawing.Point(267, 103);
            this._tbPitDepth.Name = "_tbPitDepth";
            this._tbPitDepth.Size = new System.Drawing.Size(35, 20);
            this._tbPitDepth.TabIndex = 9;
            this._tbPitDepth.Text = "999.9";
            // 
            // _lblPitDepth
            // 
            this._lblPitDepth.Location = new System.Drawing.Point(207, 108);
            this._lblPitDepth.Name = "_lblPitDepth";
            this._lblPitDepth.Size = new System.Drawing.Size(58, 13);
            this._lblPitDepth.TabIndex = 26;
            this._lblPitDepth.Text = "Pit Bottom:";
            // 
            // _dgvSoilDescriptions
            // 
            this._dgvSoilDescriptions.AllowUserToResizeColumns = false;
            this._dgvSoilDescriptions.AllowUserToResizeRows = false;
            this._dgvSoilDescriptions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvSoilDescriptions.CodeContextMenuShowing = false;
            this._dgvSoilDescriptions.CurrentSection = null;
            this._dgvSoilDescriptions.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvSoilDescriptions.Location = new System.Drawing.Point(12, 207);
            this._dgvSoilDescriptions.Name = "_dgvSoilDescriptions";
            this._dgvSoilDescriptions.Size = new System.Drawing.Size(597, 236);
            this._dgvSoilDescriptions.SoilFeatureAssessmentId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvSoilDescriptions.TabIndex = 17;
            this._dgvSoilDescriptions.Undoing = false;
            // 
            // _lblSoilDescription
            // 
            this._lblSoilDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSoilDescription.Location = new System.Drawing.Point(284, 185);
            this._lblSoilDescription.Name = "_lblSoilDescription";
            this._lblSoilDescription.Size = new System.Drawing.Size(100, 13);
            this._lblSoilDescription.TabIndex = 29;
            this._lblSoilDescription.Text = "Mineral Layers:";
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
            // _lblF6Toggle
            // 
            this._lblF6Toggle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblF6Toggle.Location = new System.Drawing.Point(57, 448);
            this._lblF6Toggle.Name = "_lblF6Toggle";
            this._lblF6Toggle.Size = new System.Drawing.Size(523, 18);
            this._lblF6Toggle.TabIndex = 30;
            this._lblF6Toggle.Text = "F6 - Toggle";
            this._lblF6Toggle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblMoisture
            // 
            this._lblMoisture.Location = new System.Drawing.Point(300, 59);
            this._lblMoisture.Name = "_lblMoisture";
            this._lblMoisture.Size = new System.Drawing.Size(53, 13);
            this._lblMoisture.TabIndex = 36;
            this._lblMoisture.Text = "Moisture:";
            // 
            // _lblDrainage
            // 
            this._lblDrainage.Location = new System.Drawing.Point(170, 57);
            this._lblDrainage.Name = "_lblDrainage";
            this._lblDrainage.Size = new System.Drawing.Size(59, 16);
            this._lblDrainage.TabIndex = 35;
            this._lblDrainage.Text = "Drainage:";
            // 
            // _tbClassification
            // 
            this._tbClassification.AllowFocus = true;
            this._tbClassification.Location = new System.Drawing.Point(84, 55);
            this._tbClassification.Name = "_tbClassification";
            this._tbClassification.Size = new System.Drawing.Size(68, 20);
            this._tbClassification.TabIndex = 5;
            this._tbClassification.Text = "ABCDEFGH";
            // 
            // _lblClassification
            // 
            this._lblClassification.Location = new System.Drawing.Point(5, 59);
            this._lblClassification.Name = "_lblClassification";
            this._lblClassification.Size = new System.Drawing.Size(73, 13);
            this._lblClassification.TabIndex = 34;
            this._lblClassification.Text = "Classification:";
            // 
            // _cbDrainage
            // 
            this._cbDrainage.AllowFocus = true;
            this._cbDrainage.Codes = null;
            this._cbDrainage.HotKeyMap = null;
            this._cbDrainage.IsBound = false;
            this._cbDrainage.Location = new System.Drawing.Point(234, 55);
            this._cbDrainage.LookupCodes = null;
            this._cbDrainage.Name = "_cbDrainage";
            this._cbDrainage.Size = new System.Drawing.Size(43, 21);
            this._cbDrainage.TabIndex = 6;
            this._cbDrainage.UseCodeDescriptionForDisplay = false;
            // 
            // _cbMoisture
            // 
            this._cbMoisture.AllowFocus = true;
            this._cbMoisture.Codes = null;
            this._cbMoisture.HotKeyMap = null;
            this._cbMoisture.IsBound = false;
            this._cbMoisture.Location = new System.Drawing.Point(359, 56);
            this._cbMoisture.LookupCodes = null;
            this._cbMoisture.Name = "_cbMoisture";
            this._cbMoisture.Size = new System.Drawing.Size(43, 21);
            this._cbMoisture.TabIndex = 7;
            this._cbMoisture.UseCodeDescriptionForDisplay = false;
            // 
            // CtrlSoilFeatureAssessment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cbMoisture);
            this.Controls.Add(this._cbDrainage);
            this.Controls.Add(this._lblMoisture);
            this.Controls.Add(this._lblDrainage);
            this.Controls.Add(this._tbClassification);
            this.Controls.Add(this._lblClassification);
            this.Controls.Add(this._lblF6Toggle);
            this.Controls.Add(this._lblSoilDescription);
            this.Controls.Add(this._dgvSoilDescriptions);
            this.Controls.Add(this._tbPitDepth);
            this.Controls.Add(this._lblPitDepth);
            this.Controls.Add(this._lblOrganicSoilDescriptions);
            this.Controls.Add(this._dgvOrganicSoilDescriptions);
            this.Controls.Add(this._lblSecondarySurficialMaterial);
            this.Controls.Add(this._tbCarbonatesDepth);
            this.Controls.Add(this._lblCarbonatesDepth);
            this.Controls.Add(this._tbFrozenLayerDepth);
            this.Controls.Add(this._lblFrozenLayerDepth);
            this.Controls.Add(this._tbBedrockDepth);
            this.Controls.Add(this._lblBedrockDepth);
            this.Controls.Add(this._tbRootRestPanDepth);
            this.Controls.Add(this._lblRootRestPanDepth);
            this.Controls.Add(this._tbMottlesDepth);
            this.Controls.Add(this._lblMottlesDepth);
            this.Controls.Add(this._tbWaterTableDepth);
            this.Controls.Add(this._lblWaterTableDepth);
            this.Controls.Add(this._checkBoxDepthIsNotApplicable);
            this.Controls.Add(this._lblDepthTo);
            this.Controls.Add(this._lblSoilColour);
            this.Controls.Add(this._cbSoilColor);
            this.Controls.Add(this._lblMeasurementLocation);
            this.Controls.Add(this._lblHumusForm);
            this.Controls.Add(this._cbHumusForm);
            this.Controls.Add(this._cbSecondarySurficialMaterial);
            this.Controls.Add(this._lblPrimarySurficialMaterial);
            this.Controls.Add(this._cbPrimarySurficialMaterial);
            this.Name = "CtrlSoilFeatureAssessment";
            this.Size = new System.Drawing.Size(640, 480);
            ((System.ComponentModel.ISupportInitialize)(this._dgvOrganicSoilDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvSoilDescriptions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbPrimarySurficialMaterial;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPrimarySurficialMaterial;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbSecondarySurficialMaterial;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblHumusForm;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbHumusForm;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMeasurementLocation;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSoilColour;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbSoilColor;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDepthTo;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _checkBoxDepthIsNotApplicable;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblWaterTableDepth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbWaterTableDepth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbMottlesDepth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMottlesDepth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMottles;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbRootRestPanDepth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblRootRestPanDepth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbBedrockDepth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBedrockDepth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbFrozenLayerDepth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblFrozenLayerDepth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbCarbonatesDepth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCarbonatesDepth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSecondarySurficialMaterial;
        private SYDAFEN.Common.Grid.Ecology.OrganicSoilDescriptionGrid _dgvOrganicSoilDescriptions;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOrganicSoilDescriptions;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPitDepth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPitDepth;
        private SYDAFEN.Common.Grid.Ecology.SoilDescriptionGrid _dgvSoilDescriptions;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSoilDescription;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _llbOrganicSoilDescriptions;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblF6Toggle;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMoisture;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDrainage;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbClassification;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblClassification;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbDrainage;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbMoisture;
    }
}
