namespace SYDAFEN.Mobile.UI.Forms.Ecology {
    public partial class FormSuccession : SYDAFEN.Mobile.UI.Forms.Core.ToggleForm {
        private System.ComponentModel.IContainer components;

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblFactor1;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblFactorsInfluencing;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTreeSPPSuccession;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPrevious;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbFactors1;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPreviousSpp1;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbFactors2;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbFactors3;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbFactors4;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbComments;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTreeHarvesting;
        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblToolTip;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblToggleStatus;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblFactor2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblFactor3;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblFactor4;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnTreeHarvesting;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPreviousSpp1;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPreviousSpp2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCurrentSpp1;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCurrentSpp2;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPreviousSpp2;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbCurrentSpp1;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbCurrentSpp2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSnags;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSnagsCWD;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCanopyGap;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblVerticalStructures;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSuccessionalStability;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnSnags;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnSnagsCWD;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnCanopyGap;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnVerticalStructures;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnSuccessionalStability;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnTreeAge;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnTreeSize;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTreeAge;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTreeSize;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnOldGrowthForest;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOldGrowthForest;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOldTreeCounts;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbStructuralStages;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblStructuralStages;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbOldTreeLive;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbOldTreeFallen;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbOldTreeDead;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbOldTreeStumps;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPercentOldLiveTrees;
        private System.Windows.Forms.Label _lblEquals;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblComments;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCurrent;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOldTreeLive;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOldTreeFallen;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOldTreeDead;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOldTreeStumps;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPercentOldLiveTrees;
        private System.Windows.Forms.Label _horizontalLine;
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._lblFactor1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblFactorsInfluencing = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTreeSPPSuccession = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPrevious = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbFactors1 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblPreviousSpp1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbFactors2 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbFactors3 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbFactors4 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTreeHarvesting = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblToggleStatus = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblFactor2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblFactor3 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblFactor4 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnTreeHarvesting = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._tbPreviousSpp1 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblPreviousSpp2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCurrentSpp1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCurrentSpp2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbPreviousSpp2 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbCurrentSpp1 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbCurrentSpp2 = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblSnags = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSnagsCWD = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCanopyGap = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblVerticalStructures = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSuccessionalStability = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnSnags = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnSnagsCWD = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnCanopyGap = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnVerticalStructures = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnSuccessionalStability = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnTreeAge = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnTreeSize = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._lblTreeAge = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTreeSize = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnOldGrowthForest = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._lblOldGrowthForest = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblOldTreeCounts = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbStructuralStages = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblStructuralStages = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbOldTreeLive = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbOldTreeFallen = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbOldTreeDead = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbOldTreeStumps = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbPercentOldLiveTrees = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblEquals = new System.Windows.Forms.Label();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCurrent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblOldTreeLive = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblOldTreeFallen = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblOldTreeDead = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblOldTreeStumps = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPercentOldLiveTrees = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._horizontalLine = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _lblFactor1
            // 
            this._lblFactor1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblFactor1.Location = new System.Drawing.Point(14, 88);
            this._lblFactor1.Name = "_lblFactor1";
            this._lblFactor1.Size = new System.Drawing.Size(67, 27);
            this._lblFactor1.Text = "F1";
            this._lblFactor1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblFactorsInfluencing
            // 
            this._lblFactorsInfluencing.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblFactorsInfluencing.Location = new System.Drawing.Point(14, 33);
            this._lblFactorsInfluencing.Name = "_lblFactorsInfluencing";
            this._lblFactorsInfluencing.Size = new System.Drawing.Size(344, 49);
            this._lblFactorsInfluencing.Text = "Factors Influencing Vegetation Establishment";
            this._lblFactorsInfluencing.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblTreeSPPSuccession
            // 
            this._lblTreeSPPSuccession.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTreeSPPSuccession.Location = new System.Drawing.Point(364, 33);
            this._lblTreeSPPSuccession.Name = "_lblTreeSPPSuccession";
            this._lblTreeSPPSuccession.Size = new System.Drawing.Size(270, 28);
            this._lblTreeSPPSuccession.Text = "Tree SPP Succession";
            this._lblTreeSPPSuccession.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPrevious
            // 
            this._lblPrevious.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblPrevious.Location = new System.Drawing.Point(364, 62);
            this._lblPrevious.Name = "_lblPrevious";
            this._lblPrevious.Size = new System.Drawing.Size(131, 28);
            this._lblPrevious.Text = "Previous";
            this._lblPrevious.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _cbFactors1
            // 
            this._cbFactors1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbFactors1.Location = new System.Drawing.Point(14, 121);
            this._cbFactors1.Name = "_cbFactors1";
            this._cbFactors1.Size = new System.Drawing.Size(67, 38);
            this._cbFactors1.TabIndex = 0;
            this._cbFactors1.Tag = "";
            // 
            // _lblPreviousSpp1
            // 
            this._lblPreviousSpp1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblPreviousSpp1.Location = new System.Drawing.Point(364, 89);
            this._lblPreviousSpp1.Name = "_lblPreviousSpp1";
            this._lblPreviousSpp1.Size = new System.Drawing.Size(64, 28);
            this._lblPreviousSpp1.Text = "Spp 1";
            this._lblPreviousSpp1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _cbFactors2
            // 
            this._cbFactors2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbFactors2.Location = new System.Drawing.Point(87, 121);
            this._cbFactors2.Name = "_cbFactors2";
            this._cbFactors2.Size = new System.Drawing.Size(67, 38);
            this._cbFactors2.TabIndex = 1;
            this._cbFactors2.Tag = "";
            // 
            // _cbFactors3
            // 
            this._cbFactors3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbFactors3.Location = new System.Drawing.Point(160, 121);
            this._cbFactors3.Name = "_cbFactors3";
            this._cbFactors3.Size = new System.Drawing.Size(67, 38);
            this._cbFactors3.TabIndex = 2;
            this._cbFactors3.Tag = "";
            // 
            // _cbFactors4
            // 
            this._cbFactors4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbFactors4.Location = new System.Drawing.Point(233, 121);
            this._cbFactors4.Name = "_cbFactors4";
            this._cbFactors4.Size = new System.Drawing.Size(69, 38);
            this._cbFactors4.TabIndex = 3;
            this._cbFactors4.Tag = "crewlist";
            // 
            // _tbComments
            // 
            this._tbComments.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbComments.Location = new System.Drawing.Point(240, 422);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbComments.Size = new System.Drawing.Size(399, 36);
            this._tbComments.TabIndex = 23;
            // 
            // _lblTreeHarvesting
            // 
            this._lblTreeHarvesting.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTreeHarvesting.Location = new System.Drawing.Point(14, 172);
            this._lblTreeHarvesting.Name = "_lblTreeHarvesting";
            this._lblTreeHarvesting.Size = new System.Drawing.Size(167, 33);
            this._lblTreeHarvesting.Text = "Tree Harvesting:";
            // 
            // _lblToolTip
            // 
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(640, 29);
            this._lblToolTip.Text = "This is the toolTip";
            // 
            // _lblToggleStatus
            // 
            this._lblToggleStatus.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblToggleStatus.Location = new System.Drawing.Point(0, 458);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new System.Drawing.Size(639, 23);
            this._lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblFactor2
            // 
            this._lblFactor2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblFactor2.Location = new System.Drawing.Point(87, 88);
            this._lblFactor2.Name = "_lblFactor2";
            this._lblFactor2.Size = new System.Drawing.Size(67, 27);
            this._lblFactor2.Text = "F2";
            this._lblFactor2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblFactor3
            // 
            this._lblFactor3.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblFactor3.Location = new System.Drawing.Point(160, 88);
            this._lblFactor3.Name = "_lblFactor3";
            this._lblFactor3.Size = new System.Drawing.Size(67, 27);
            this._lblFactor3.Text = "F3";
            this._lblFactor3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblFactor4
            // 
            this._lblFactor4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblFactor4.Location = new System.Drawing.Point(233, 88);
            this._lblFactor4.Name = "_lblFactor4";
            this._lblFactor4.Size = new System.Drawing.Size(69, 27);
            this._lblFactor4.Text = "F4";
            this._lblFactor4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _btnTreeHarvesting
            // 
            this._btnTreeHarvesting.Location = new System.Drawing.Point(187, 169);
            this._btnTreeHarvesting.Name = "_btnTreeHarvesting";
            this._btnTreeHarvesting.Size = new System.Drawing.Size(40, 40);
            this._btnTreeHarvesting.TabIndex = 8;
            this._btnTreeHarvesting.Text = "-";
            // 
            // _tbPreviousSpp1
            // 
            this._tbPreviousSpp1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPreviousSpp1.Location = new System.Drawing.Point(364, 123);
            this._tbPreviousSpp1.Multiline = true;
            this._tbPreviousSpp1.Name = "_tbPreviousSpp1";
            this._tbPreviousSpp1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbPreviousSpp1.Size = new System.Drawing.Size(64, 42);
            this._tbPreviousSpp1.TabIndex = 4;
            // 
            // _lblPreviousSpp2
            // 
            this._lblPreviousSpp2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblPreviousSpp2.Location = new System.Drawing.Point(431, 89);
            this._lblPreviousSpp2.Name = "_lblPreviousSpp2";
            this._lblPreviousSpp2.Size = new System.Drawing.Size(64, 28);
            this._lblPreviousSpp2.Text = "Spp 2";
            this._lblPreviousSpp2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblCurrentSpp1
            // 
            this._lblCurrentSpp1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCurrentSpp1.Location = new System.Drawing.Point(503, 89);
            this._lblCurrentSpp1.Name = "_lblCurrentSpp1";
            this._lblCurrentSpp1.Size = new System.Drawing.Size(64, 28);
            this._lblCurrentSpp1.Text = "Spp 1";
            this._lblCurrentSpp1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblCurrentSpp2
            // 
            this._lblCurrentSpp2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCurrentSpp2.Location = new System.Drawing.Point(570, 89);
            this._lblCurrentSpp2.Name = "_lblCurrentSpp2";
            this._lblCurrentSpp2.Size = new System.Drawing.Size(64, 28);
            this._lblCurrentSpp2.Text = "Spp 2";
            this._lblCurrentSpp2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbPreviousSpp2
            // 
            this._tbPreviousSpp2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPreviousSpp2.Location = new System.Drawing.Point(431, 123);
            this._tbPreviousSpp2.Multiline = true;
            this._tbPreviousSpp2.Name = "_tbPreviousSpp2";
            this._tbPreviousSpp2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbPreviousSpp2.Size = new System.Drawing.Size(64, 42);
            this._tbPreviousSpp2.TabIndex = 5;
            // 
            // _tbCurrentSpp1
            // 
            this._tbCurrentSpp1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbCurrentSpp1.Location = new System.Drawing.Point(502, 123);
            this._tbCurrentSpp1.Multiline = true;
            this._tbCurrentSpp1.Name = "_tbCurrentSpp1";
            this._tbCurrentSpp1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbCurrentSpp1.Size = new System.Drawing.Size(64, 42);
            this._tbCurrentSpp1.TabIndex = 6;
            // 
            // _tbCurrentSpp2
            // 
            this._tbCurrentSpp2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbCurrentSpp2.Location = new System.Drawing.Point(570, 123);
            this._tbCurrentSpp2.Multiline = true;
            this._tbCurrentSpp2.Name = "_tbCurrentSpp2";
            this._tbCurrentSpp2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbCurrentSpp2.Size = new System.Drawing.Size(64, 42);
            this._tbCurrentSpp2.TabIndex = 7;
            // 
            // _lblSnags
            // 
            this._lblSnags.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblSnags.Location = new System.Drawing.Point(14, 207);
            this._lblSnags.Name = "_lblSnags";
            this._lblSnags.Size = new System.Drawing.Size(167, 47);
            this._lblSnags.Text = "Snags (> 25cm DBH):";
            // 
            // _lblSnagsCWD
            // 
            this._lblSnagsCWD.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblSnagsCWD.Location = new System.Drawing.Point(14, 256);
            this._lblSnagsCWD.Name = "_lblSnagsCWD";
            this._lblSnagsCWD.Size = new System.Drawing.Size(167, 44);
            this._lblSnagsCWD.Text = "Snags/CWD - all stanges, sizes:";
            // 
            // _lblCanopyGap
            // 
            this._lblCanopyGap.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCanopyGap.Location = new System.Drawing.Point(14, 302);
            this._lblCanopyGap.Name = "_lblCanopyGap";
            this._lblCanopyGap.Size = new System.Drawing.Size(167, 45);
            this._lblCanopyGap.Text = "Canopy gap due to tree mortality:";
            // 
            // _lblVerticalStructures
            // 
            this._lblVerticalStructures.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblVerticalStructures.Location = new System.Drawing.Point(14, 354);
            this._lblVerticalStructures.Name = "_lblVerticalStructures";
            this._lblVerticalStructures.Size = new System.Drawing.Size(167, 34);
            this._lblVerticalStructures.Text = "Vertical Structures:";
            // 
            // _lblSuccessionalStability
            // 
            this._lblSuccessionalStability.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblSuccessionalStability.Location = new System.Drawing.Point(14, 392);
            this._lblSuccessionalStability.Name = "_lblSuccessionalStability";
            this._lblSuccessionalStability.Size = new System.Drawing.Size(167, 46);
            this._lblSuccessionalStability.Text = "Successional stability:";
            // 
            // _btnSnags
            // 
            this._btnSnags.Location = new System.Drawing.Point(187, 212);
            this._btnSnags.Name = "_btnSnags";
            this._btnSnags.Size = new System.Drawing.Size(40, 40);
            this._btnSnags.TabIndex = 9;
            this._btnSnags.Text = "-";
            // 
            // _btnSnagsCWD
            // 
            this._btnSnagsCWD.Location = new System.Drawing.Point(187, 256);
            this._btnSnagsCWD.Name = "_btnSnagsCWD";
            this._btnSnagsCWD.Size = new System.Drawing.Size(40, 40);
            this._btnSnagsCWD.TabIndex = 10;
            this._btnSnagsCWD.Text = "-";
            // 
            // _btnCanopyGap
            // 
            this._btnCanopyGap.Location = new System.Drawing.Point(187, 302);
            this._btnCanopyGap.Name = "_btnCanopyGap";
            this._btnCanopyGap.Size = new System.Drawing.Size(40, 40);
            this._btnCanopyGap.TabIndex = 11;
            this._btnCanopyGap.Text = "-";
            // 
            // _btnVerticalStructures
            // 
            this._btnVerticalStructures.Location = new System.Drawing.Point(187, 348);
            this._btnVerticalStructures.Name = "_btnVerticalStructures";
            this._btnVerticalStructures.Size = new System.Drawing.Size(40, 40);
            this._btnVerticalStructures.TabIndex = 12;
            this._btnVerticalStructures.Text = "-";
            // 
            // _btnSuccessionalStability
            // 
            this._btnSuccessionalStability.Location = new System.Drawing.Point(187, 394);
            this._btnSuccessionalStability.Name = "_btnSuccessionalStability";
            this._btnSuccessionalStability.Size = new System.Drawing.Size(40, 40);
            this._btnSuccessionalStability.TabIndex = 13;
            this._btnSuccessionalStability.Text = "-";
            // 
            // _btnTreeAge
            // 
            this._btnTreeAge.Location = new System.Drawing.Point(413, 169);
            this._btnTreeAge.Name = "_btnTreeAge";
            this._btnTreeAge.Size = new System.Drawing.Size(40, 40);
            this._btnTreeAge.TabIndex = 14;
            this._btnTreeAge.Text = "-";
            // 
            // _btnTreeSize
            // 
            this._btnTreeSize.Location = new System.Drawing.Point(413, 213);
            this._btnTreeSize.Name = "_btnTreeSize";
            this._btnTreeSize.Size = new System.Drawing.Size(40, 40);
            this._btnTreeSize.TabIndex = 15;
            this._btnTreeSize.Text = "-";
            // 
            // _lblTreeAge
            // 
            this._lblTreeAge.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTreeAge.Location = new System.Drawing.Point(240, 166);
            this._lblTreeAge.Name = "_lblTreeAge";
            this._lblTreeAge.Size = new System.Drawing.Size(167, 44);
            this._lblTreeAge.Text = "Tree age for species, site series:";
            // 
            // _lblTreeSize
            // 
            this._lblTreeSize.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTreeSize.Location = new System.Drawing.Point(240, 210);
            this._lblTreeSize.Name = "_lblTreeSize";
            this._lblTreeSize.Size = new System.Drawing.Size(167, 46);
            this._lblTreeSize.Text = "Tree size for species, site series:";
            // 
            // _btnOldGrowthForest
            // 
            this._btnOldGrowthForest.Location = new System.Drawing.Point(350, 260);
            this._btnOldGrowthForest.Name = "_btnOldGrowthForest";
            this._btnOldGrowthForest.Size = new System.Drawing.Size(40, 40);
            this._btnOldGrowthForest.TabIndex = 16;
            this._btnOldGrowthForest.Text = "-";
            // 
            // _lblOldGrowthForest
            // 
            this._lblOldGrowthForest.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblOldGrowthForest.Location = new System.Drawing.Point(240, 260);
            this._lblOldGrowthForest.Name = "_lblOldGrowthForest";
            this._lblOldGrowthForest.Size = new System.Drawing.Size(104, 53);
            this._lblOldGrowthForest.Text = "Old Growth Forest:";
            // 
            // _lblOldTreeCounts
            // 
            this._lblOldTreeCounts.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Underline);
            this._lblOldTreeCounts.Location = new System.Drawing.Point(240, 316);
            this._lblOldTreeCounts.Name = "_lblOldTreeCounts";
            this._lblOldTreeCounts.Size = new System.Drawing.Size(229, 24);
            this._lblOldTreeCounts.Text = "Old Tree Counts";
            this._lblOldTreeCounts.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _cbStructuralStages
            // 
            this._cbStructuralStages.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbStructuralStages.Location = new System.Drawing.Point(565, 262);
            this._cbStructuralStages.Name = "_cbStructuralStages";
            this._cbStructuralStages.Size = new System.Drawing.Size(69, 38);
            this._cbStructuralStages.TabIndex = 17;
            this._cbStructuralStages.Tag = "Set Structural Stages";
            // 
            // _lblStructuralStages
            // 
            this._lblStructuralStages.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblStructuralStages.Location = new System.Drawing.Point(396, 267);
            this._lblStructuralStages.Name = "_lblStructuralStages";
            this._lblStructuralStages.Size = new System.Drawing.Size(167, 34);
            this._lblStructuralStages.Text = "Structural Stages:";
            // 
            // _tbOldTreeLive
            // 
            this._tbOldTreeLive.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbOldTreeLive.Location = new System.Drawing.Point(240, 369);
            this._tbOldTreeLive.Name = "_tbOldTreeLive";
            this._tbOldTreeLive.Size = new System.Drawing.Size(50, 28);
            this._tbOldTreeLive.TabIndex = 18;
            this._tbOldTreeLive.Text = "-";
            this._tbOldTreeLive.WordWrap = false;
            // 
            // _tbOldTreeFallen
            // 
            this._tbOldTreeFallen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbOldTreeFallen.Location = new System.Drawing.Point(298, 369);
            this._tbOldTreeFallen.Name = "_tbOldTreeFallen";
            this._tbOldTreeFallen.Size = new System.Drawing.Size(50, 28);
            this._tbOldTreeFallen.TabIndex = 19;
            this._tbOldTreeFallen.Text = "-";
            this._tbOldTreeFallen.WordWrap = false;
            // 
            // _tbOldTreeDead
            // 
            this._tbOldTreeDead.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbOldTreeDead.Location = new System.Drawing.Point(355, 369);
            this._tbOldTreeDead.Name = "_tbOldTreeDead";
            this._tbOldTreeDead.Size = new System.Drawing.Size(50, 28);
            this._tbOldTreeDead.TabIndex = 20;
            this._tbOldTreeDead.Text = "-";
            this._tbOldTreeDead.WordWrap = false;
            // 
            // _tbOldTreeStumps
            // 
            this._tbOldTreeStumps.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbOldTreeStumps.Location = new System.Drawing.Point(421, 369);
            this._tbOldTreeStumps.Name = "_tbOldTreeStumps";
            this._tbOldTreeStumps.Size = new System.Drawing.Size(50, 28);
            this._tbOldTreeStumps.TabIndex = 21;
            this._tbOldTreeStumps.Text = "-";
            this._tbOldTreeStumps.WordWrap = false;
            // 
            // _tbPercentOldLiveTrees
            // 
            this._tbPercentOldLiveTrees.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbPercentOldLiveTrees.Location = new System.Drawing.Point(515, 369);
            this._tbPercentOldLiveTrees.Name = "_tbPercentOldLiveTrees";
            this._tbPercentOldLiveTrees.Size = new System.Drawing.Size(50, 28);
            this._tbPercentOldLiveTrees.TabIndex = 22;
            this._tbPercentOldLiveTrees.Text = "-";
            this._tbPercentOldLiveTrees.WordWrap = false;
            // 
            // _lblEquals
            // 
            this._lblEquals.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this._lblEquals.Location = new System.Drawing.Point(479, 369);
            this._lblEquals.Name = "_lblEquals";
            this._lblEquals.Size = new System.Drawing.Size(28, 28);
            this._lblEquals.Text = "=";
            this._lblEquals.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblComments
            // 
            this._lblComments.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblComments.Location = new System.Drawing.Point(240, 400);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(167, 22);
            this._lblComments.Text = "Comments:";
            // 
            // _lblCurrent
            // 
            this._lblCurrent.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCurrent.Location = new System.Drawing.Point(503, 62);
            this._lblCurrent.Name = "_lblCurrent";
            this._lblCurrent.Size = new System.Drawing.Size(131, 28);
            this._lblCurrent.Text = "Current";
            this._lblCurrent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblOldTreeLive
            // 
            this._lblOldTreeLive.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblOldTreeLive.Location = new System.Drawing.Point(240, 341);
            this._lblOldTreeLive.Name = "_lblOldTreeLive";
            this._lblOldTreeLive.Size = new System.Drawing.Size(52, 28);
            this._lblOldTreeLive.Text = "Live";
            this._lblOldTreeLive.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblOldTreeFallen
            // 
            this._lblOldTreeFallen.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblOldTreeFallen.Location = new System.Drawing.Point(295, 341);
            this._lblOldTreeFallen.Name = "_lblOldTreeFallen";
            this._lblOldTreeFallen.Size = new System.Drawing.Size(56, 28);
            this._lblOldTreeFallen.Text = "Fallen";
            this._lblOldTreeFallen.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblOldTreeDead
            // 
            this._lblOldTreeDead.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblOldTreeDead.Location = new System.Drawing.Point(354, 341);
            this._lblOldTreeDead.Name = "_lblOldTreeDead";
            this._lblOldTreeDead.Size = new System.Drawing.Size(54, 28);
            this._lblOldTreeDead.Text = "Dead";
            this._lblOldTreeDead.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblOldTreeStumps
            // 
            this._lblOldTreeStumps.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblOldTreeStumps.Location = new System.Drawing.Point(411, 341);
            this._lblOldTreeStumps.Name = "_lblOldTreeStumps";
            this._lblOldTreeStumps.Size = new System.Drawing.Size(69, 28);
            this._lblOldTreeStumps.Text = "Stumps";
            this._lblOldTreeStumps.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPercentOldLiveTrees
            // 
            this._lblPercentOldLiveTrees.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblPercentOldLiveTrees.Location = new System.Drawing.Point(490, 311);
            this._lblPercentOldLiveTrees.Name = "_lblPercentOldLiveTrees";
            this._lblPercentOldLiveTrees.Size = new System.Drawing.Size(99, 58);
            this._lblPercentOldLiveTrees.Text = "% Old Live Trees";
            this._lblPercentOldLiveTrees.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _horizontalLine
            // 
            this._horizontalLine.Location = new System.Drawing.Point(236, 231);
            this._horizontalLine.Name = "_horizontalLine";
            this._horizontalLine.Size = new System.Drawing.Size(400, 30);
            this._horizontalLine.Text = "____________________________________________________________________________________";
            // 
            // FormSuccession
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lblPercentOldLiveTrees);
            this.Controls.Add(this._lblOldTreeStumps);
            this.Controls.Add(this._lblOldTreeDead);
            this.Controls.Add(this._lblOldTreeFallen);
            this.Controls.Add(this._lblOldTreeLive);
            this.Controls.Add(this._lblCurrent);
            this.Controls.Add(this._lblEquals);
            this.Controls.Add(this._tbPercentOldLiveTrees);
            this.Controls.Add(this._tbOldTreeStumps);
            this.Controls.Add(this._tbOldTreeDead);
            this.Controls.Add(this._tbOldTreeFallen);
            this.Controls.Add(this._tbOldTreeLive);
            this.Controls.Add(this._lblStructuralStages);
            this.Controls.Add(this._cbStructuralStages);
            this.Controls.Add(this._lblOldTreeCounts);
            this.Controls.Add(this._lblOldGrowthForest);
            this.Controls.Add(this._btnOldGrowthForest);
            this.Controls.Add(this._lblTreeSize);
            this.Controls.Add(this._lblTreeAge);
            this.Controls.Add(this._btnTreeSize);
            this.Controls.Add(this._btnTreeAge);
            this.Controls.Add(this._btnSuccessionalStability);
            this.Controls.Add(this._btnVerticalStructures);
            this.Controls.Add(this._btnCanopyGap);
            this.Controls.Add(this._btnSnagsCWD);
            this.Controls.Add(this._btnSnags);
            this.Controls.Add(this._lblSuccessionalStability);
            this.Controls.Add(this._lblVerticalStructures);
            this.Controls.Add(this._lblCanopyGap);
            this.Controls.Add(this._lblSnagsCWD);
            this.Controls.Add(this._lblSnags);
            this.Controls.Add(this._tbCurrentSpp2);
            this.Controls.Add(this._tbCurrentSpp1);
            this.Controls.Add(this._tbPreviousSpp2);
            this.Controls.Add(this._lblCurrentSpp2);
            this.Controls.Add(this._lblCurrentSpp1);
            this.Controls.Add(this._lblPreviousSpp2);
            this.Controls.Add(this._tbPreviousSpp1);
            this.Controls.Add(this._btnTreeHarvesting);
            this.Controls.Add(this._lblFactor4);
            this.Controls.Add(this._lblFactor3);
            this.Controls.Add(this._lblFactor2);
            this.Controls.Add(this._lblToggleStatus);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._lblTreeHarvesting);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._cbFactors4);
            this.Controls.Add(this._cbFactors3);
            this.Controls.Add(this._lblPreviousSpp1);
            this.Controls.Add(this._cbFactors2);
            this.Controls.Add(this._lblPrevious);
            this.Controls.Add(this._cbFactors1);
            this.Controls.Add(this._lblTreeSPPSuccession);
            this.Controls.Add(this._lblFactor1);
            this.Controls.Add(this._lblFactorsInfluencing);
            this.Controls.Add(this._horizontalLine);
            this.Controls.Add(this._lblComments);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "FormSuccession";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
