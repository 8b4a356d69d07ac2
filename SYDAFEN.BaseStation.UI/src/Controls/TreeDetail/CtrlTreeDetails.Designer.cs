namespace SYDAFEN.BaseStation.UI.Controls.TreeDetail
{
    partial class CtrlTreeDetails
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
            this._btnAnomaly = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbSiteSector = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblSiteSector = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbTaggingSect = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTaggingSect = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblIsOutOfPlot = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnHeightSource = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnIsResidual = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnCrownClass = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnIsWalkThrough = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnBrokenTop = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._lblBrokenTop = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblHeightToLiveCrown = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblIsWalkThrough = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblIsResidual = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnTreeExtantStance = new SYDAFEN.Common.UI.Buttons.TreeStanceButton();
            this._btnSiteTree = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._tbDistance = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbAzimuth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblDistance = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAzimuth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnDiameterSource = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._dgvTreeLossIndicatorVms = new SYDAFEN.Common.Grid.TreeDetail.TreeLossIndicatorVmsGrid();
            this._dgvLogAssessments = new SYDAFEN.Common.Grid.TreeDetail.LogAssessmentsGrid();
            this._dgvTreeDamages = new SYDAFEN.Common.Grid.TreeDetail.TreeDamagesGrid();
            this._lblCrownClass = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblHeightSource = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTotalHeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDiameterSource = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDiameter = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbHeightToLiveCrown = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbDiameter = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblMeasurementMissingReason = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLossIndicator = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogGrades = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTreeExtantStance = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSpecies = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDamageAgents = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbTotalHeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbSpecies = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbBarkRetention = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblBarkRetention = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbWoodCondition = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblWoodCondition = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbCrownCondition = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblCrownCondition = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbNumber = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblNumber = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbNearTree = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblNearTree = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnPlanted = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._lblPlanted = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTreeLossIndicatorVms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvLogAssessments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTreeDamages)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnAnomaly
            // 
            this._btnAnomaly.AllowFocus = true;
            this._btnAnomaly.Codes = null;
            this._btnAnomaly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnAnomaly.Location = new System.Drawing.Point(41, 549);
            this._btnAnomaly.Margin = new System.Windows.Forms.Padding(4);
            this._btnAnomaly.Name = "_btnAnomaly";
            this._btnAnomaly.Size = new System.Drawing.Size(52, 31);
            this._btnAnomaly.TabIndex = 21;
            this._btnAnomaly.Tag = "dbhme";
            this._btnAnomaly.Text = "?";
            // 
            // _tbComments
            // 
            this._tbComments.AllowFocus = true;
            this._tbComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbComments.Location = new System.Drawing.Point(280, 519);
            this._tbComments.Margin = new System.Windows.Forms.Padding(4);
            this._tbComments.MaxLength = 32767;
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(524, 61);
            this._tbComments.TabIndex = 23;
            this._tbComments.Tag = "Comments";
            // 
            // _lblComments
            // 
            this._lblComments.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblComments.Location = new System.Drawing.Point(163, 519);
            this._lblComments.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(109, 62);
            this._lblComments.TabIndex = 1118;
            this._lblComments.Text = "Comments";
            this._lblComments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbSiteSector
            // 
            this._tbSiteSector.AllowFocus = true;
            this._tbSiteSector.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbSiteSector.Location = new System.Drawing.Point(372, 79);
            this._tbSiteSector.Margin = new System.Windows.Forms.Padding(4);
            this._tbSiteSector.MaxLength = 4;
            this._tbSiteSector.Name = "_tbSiteSector";
            this._tbSiteSector.Size = new System.Drawing.Size(47, 27);
            this._tbSiteSector.TabIndex = 5;
            this._tbSiteSector.Tag = "";
            // 
            // _lblSiteSector
            // 
            this._lblSiteSector.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSiteSector.Location = new System.Drawing.Point(359, 29);
            this._lblSiteSector.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblSiteSector.Name = "_lblSiteSector";
            this._lblSiteSector.Size = new System.Drawing.Size(75, 43);
            this._lblSiteSector.TabIndex = 1116;
            this._lblSiteSector.Text = "Site Sect";
            this._lblSiteSector.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbTaggingSect
            // 
            this._tbTaggingSect.AllowFocus = true;
            this._tbTaggingSect.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbTaggingSect.Location = new System.Drawing.Point(302, 79);
            this._tbTaggingSect.Margin = new System.Windows.Forms.Padding(4);
            this._tbTaggingSect.MaxLength = 4;
            this._tbTaggingSect.Name = "_tbTaggingSect";
            this._tbTaggingSect.Size = new System.Drawing.Size(47, 27);
            this._tbTaggingSect.TabIndex = 4;
            this._tbTaggingSect.Tag = "";
            this._tbTaggingSect.Text = "15";
            // 
            // _lblTaggingSect
            // 
            this._lblTaggingSect.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTaggingSect.Location = new System.Drawing.Point(287, 29);
            this._lblTaggingSect.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblTaggingSect.Name = "_lblTaggingSect";
            this._lblTaggingSect.Size = new System.Drawing.Size(76, 43);
            this._lblTaggingSect.TabIndex = 1114;
            this._lblTaggingSect.Text = "Tag Sect";
            this._lblTaggingSect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblIsOutOfPlot
            // 
            this._lblIsOutOfPlot.AutoSize = true;
            this._lblIsOutOfPlot.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblIsOutOfPlot.ForeColor = System.Drawing.Color.Red;
            this._lblIsOutOfPlot.Location = new System.Drawing.Point(320, 7);
            this._lblIsOutOfPlot.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblIsOutOfPlot.Name = "_lblIsOutOfPlot";
            this._lblIsOutOfPlot.Size = new System.Drawing.Size(176, 23);
            this._lblIsOutOfPlot.TabIndex = 192;
            this._lblIsOutOfPlot.Text = "TREE IS OUT OF PLOT";
            // 
            // _btnHeightSource
            // 
            this._btnHeightSource.AllowFocus = true;
            this._btnHeightSource.Codes = null;
            this._btnHeightSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnHeightSource.Location = new System.Drawing.Point(32, 166);
            this._btnHeightSource.Margin = new System.Windows.Forms.Padding(4);
            this._btnHeightSource.Name = "_btnHeightSource";
            this._btnHeightSource.Size = new System.Drawing.Size(55, 37);
            this._btnHeightSource.TabIndex = 11;
            this._btnHeightSource.Tag = "lengthme";
            this._btnHeightSource.Text = "?";
            // 
            // _btnIsResidual
            // 
            this._btnIsResidual.AllowFocus = true;
            this._btnIsResidual.Codes = null;
            this._btnIsResidual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnIsResidual.Location = new System.Drawing.Point(102, 74);
            this._btnIsResidual.Margin = new System.Windows.Forms.Padding(4);
            this._btnIsResidual.Name = "_btnIsResidual";
            this._btnIsResidual.Size = new System.Drawing.Size(55, 37);
            this._btnIsResidual.TabIndex = 1;
            this._btnIsResidual.Text = "-";
            // 
            // _btnCrownClass
            // 
            this._btnCrownClass.AllowFocus = true;
            this._btnCrownClass.Codes = null;
            this._btnCrownClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCrownClass.Location = new System.Drawing.Point(103, 166);
            this._btnCrownClass.Margin = new System.Windows.Forms.Padding(4);
            this._btnCrownClass.Name = "_btnCrownClass";
            this._btnCrownClass.Size = new System.Drawing.Size(55, 37);
            this._btnCrownClass.TabIndex = 12;
            this._btnCrownClass.Tag = "crownclass";
            this._btnCrownClass.Text = "?";
            // 
            // _btnIsWalkThrough
            // 
            this._btnIsWalkThrough.AllowFocus = true;
            this._btnIsWalkThrough.Codes = null;
            this._btnIsWalkThrough.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnIsWalkThrough.Location = new System.Drawing.Point(169, 74);
            this._btnIsWalkThrough.Margin = new System.Windows.Forms.Padding(4);
            this._btnIsWalkThrough.Name = "_btnIsWalkThrough";
            this._btnIsWalkThrough.Size = new System.Drawing.Size(55, 37);
            this._btnIsWalkThrough.TabIndex = 2;
            this._btnIsWalkThrough.Text = "-";
            // 
            // _btnBrokenTop
            // 
            this._btnBrokenTop.AllowFocus = true;
            this._btnBrokenTop.Codes = null;
            this._btnBrokenTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnBrokenTop.Location = new System.Drawing.Point(239, 169);
            this._btnBrokenTop.Margin = new System.Windows.Forms.Padding(4);
            this._btnBrokenTop.Name = "_btnBrokenTop";
            this._btnBrokenTop.Size = new System.Drawing.Size(55, 37);
            this._btnBrokenTop.TabIndex = 14;
            this._btnBrokenTop.Tag = "brokentreeflag";
            this._btnBrokenTop.Text = "?";
            // 
            // _lblBrokenTop
            // 
            this._lblBrokenTop.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBrokenTop.Location = new System.Drawing.Point(221, 135);
            this._lblBrokenTop.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBrokenTop.Name = "_lblBrokenTop";
            this._lblBrokenTop.Size = new System.Drawing.Size(89, 27);
            this._lblBrokenTop.TabIndex = 155;
            this._lblBrokenTop.Text = "Brkn Tp";
            this._lblBrokenTop.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblHeightToLiveCrown
            // 
            this._lblHeightToLiveCrown.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHeightToLiveCrown.Location = new System.Drawing.Point(163, 135);
            this._lblHeightToLiveCrown.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblHeightToLiveCrown.Name = "_lblHeightToLiveCrown";
            this._lblHeightToLiveCrown.Size = new System.Drawing.Size(77, 27);
            this._lblHeightToLiveCrown.TabIndex = 159;
            this._lblHeightToLiveCrown.Text = "Ht/Lc";
            // 
            // _lblIsWalkThrough
            // 
            this._lblIsWalkThrough.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblIsWalkThrough.Location = new System.Drawing.Point(172, 45);
            this._lblIsWalkThrough.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblIsWalkThrough.Name = "_lblIsWalkThrough";
            this._lblIsWalkThrough.Size = new System.Drawing.Size(52, 27);
            this._lblIsWalkThrough.TabIndex = 160;
            this._lblIsWalkThrough.Text = "Wlk.";
            // 
            // _lblIsResidual
            // 
            this._lblIsResidual.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblIsResidual.Location = new System.Drawing.Point(108, 45);
            this._lblIsResidual.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblIsResidual.Name = "_lblIsResidual";
            this._lblIsResidual.Size = new System.Drawing.Size(43, 27);
            this._lblIsResidual.TabIndex = 160;
            this._lblIsResidual.Text = "Res.";
            // 
            // _btnTreeExtantStance
            // 
            this._btnTreeExtantStance.AllowFocus = true;
            this._btnTreeExtantStance.Codes = null;
            this._btnTreeExtantStance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnTreeExtantStance.Location = new System.Drawing.Point(523, 74);
            this._btnTreeExtantStance.Margin = new System.Windows.Forms.Padding(4);
            this._btnTreeExtantStance.Name = "_btnTreeExtantStance";
            this._btnTreeExtantStance.Size = new System.Drawing.Size(55, 37);
            this._btnTreeExtantStance.TabIndex = 7;
            this._btnTreeExtantStance.Tag = "livedead";
            this._btnTreeExtantStance.Text = "dsf";
            // 
            // _btnSiteTree
            // 
            this._btnSiteTree.AllowFocus = true;
            this._btnSiteTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnSiteTree.Location = new System.Drawing.Point(392, 149);
            this._btnSiteTree.Margin = new System.Windows.Forms.Padding(4);
            this._btnSiteTree.Name = "_btnSiteTree";
            this._btnSiteTree.Size = new System.Drawing.Size(203, 57);
            this._btnSiteTree.TabIndex = 15;
            this._btnSiteTree.Tag = "sitetreebutton";
            this._btnSiteTree.Text = "Ctrl-F5 Sample (?)";
            // 
            // _tbDistance
            // 
            this._tbDistance.AllowFocus = true;
            this._tbDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbDistance.Location = new System.Drawing.Point(708, 176);
            this._tbDistance.Margin = new System.Windows.Forms.Padding(4);
            this._tbDistance.MaxLength = 3;
            this._tbDistance.Name = "_tbDistance";
            this._tbDistance.Size = new System.Drawing.Size(47, 23);
            this._tbDistance.TabIndex = 17;
            this._tbDistance.Tag = "distance";
            // 
            // _tbAzimuth
            // 
            this._tbAzimuth.AllowFocus = true;
            this._tbAzimuth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbAzimuth.Location = new System.Drawing.Point(619, 176);
            this._tbAzimuth.Margin = new System.Windows.Forms.Padding(4);
            this._tbAzimuth.MaxLength = 3;
            this._tbAzimuth.Name = "_tbAzimuth";
            this._tbAzimuth.Size = new System.Drawing.Size(47, 23);
            this._tbAzimuth.TabIndex = 16;
            this._tbAzimuth.Tag = "azimuth";
            // 
            // _lblDistance
            // 
            this._lblDistance.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDistance.Location = new System.Drawing.Point(697, 137);
            this._lblDistance.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblDistance.Name = "_lblDistance";
            this._lblDistance.Size = new System.Drawing.Size(77, 27);
            this._lblDistance.TabIndex = 177;
            this._lblDistance.Text = " H.Dist";
            // 
            // _lblAzimuth
            // 
            this._lblAzimuth.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAzimuth.Location = new System.Drawing.Point(612, 137);
            this._lblAzimuth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblAzimuth.Name = "_lblAzimuth";
            this._lblAzimuth.Size = new System.Drawing.Size(71, 27);
            this._lblAzimuth.TabIndex = 177;
            this._lblAzimuth.Text = "Azim. ";
            // 
            // _btnDiameterSource
            // 
            this._btnDiameterSource.AllowFocus = true;
            this._btnDiameterSource.Codes = null;
            this._btnDiameterSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDiameterSource.Location = new System.Drawing.Point(659, 74);
            this._btnDiameterSource.Margin = new System.Windows.Forms.Padding(4);
            this._btnDiameterSource.Name = "_btnDiameterSource";
            this._btnDiameterSource.Size = new System.Drawing.Size(55, 37);
            this._btnDiameterSource.TabIndex = 9;
            this._btnDiameterSource.Tag = "dbhme";
            this._btnDiameterSource.Text = "?";
            // 
            // _dgvTreeLossIndicatorVms
            // 
            this._dgvTreeLossIndicatorVms.AllowFocus = false;
            this._dgvTreeLossIndicatorVms.AllowUserToResizeColumns = false;
            this._dgvTreeLossIndicatorVms.AllowUserToResizeRows = false;
            this._dgvTreeLossIndicatorVms.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvTreeLossIndicatorVms.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this._dgvTreeLossIndicatorVms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._dgvTreeLossIndicatorVms.CodeContextMenuShowing = false;
            this._dgvTreeLossIndicatorVms.CurrentSection = null;
            this._dgvTreeLossIndicatorVms.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvTreeLossIndicatorVms.Location = new System.Drawing.Point(32, 288);
            this._dgvTreeLossIndicatorVms.Margin = new System.Windows.Forms.Padding(4);
            this._dgvTreeLossIndicatorVms.MaxRows = 2147483647;
            this._dgvTreeLossIndicatorVms.Name = "_dgvTreeLossIndicatorVms";
            this._dgvTreeLossIndicatorVms.RowHeadersVisible = false;
            this._dgvTreeLossIndicatorVms.Size = new System.Drawing.Size(277, 176);
            this._dgvTreeLossIndicatorVms.TabIndex = 18;
            this._dgvTreeLossIndicatorVms.Tag = "Loss Indicators";
            this._dgvTreeLossIndicatorVms.TreeMeasurementId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvTreeLossIndicatorVms.Undoing = false;
            // 
            // _dgvLogAssessments
            // 
            this._dgvLogAssessments.AllowFocus = false;
            this._dgvLogAssessments.AllowUserToResizeColumns = false;
            this._dgvLogAssessments.AllowUserToResizeRows = false;
            this._dgvLogAssessments.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvLogAssessments.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this._dgvLogAssessments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._dgvLogAssessments.CodeContextMenuShowing = false;
            this._dgvLogAssessments.CurrentSection = null;
            this._dgvLogAssessments.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvLogAssessments.Location = new System.Drawing.Point(579, 288);
            this._dgvLogAssessments.Margin = new System.Windows.Forms.Padding(4);
            this._dgvLogAssessments.MaxRows = 2147483647;
            this._dgvLogAssessments.Name = "_dgvLogAssessments";
            this._dgvLogAssessments.RowHeadersVisible = false;
            this._dgvLogAssessments.Size = new System.Drawing.Size(207, 176);
            this._dgvLogAssessments.TabIndex = 20;
            this._dgvLogAssessments.Tag = "Net Factor";
            this._dgvLogAssessments.TreeMeasurementId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvLogAssessments.Undoing = false;
            // 
            // _dgvTreeDamages
            // 
            this._dgvTreeDamages.AllowFocus = false;
            this._dgvTreeDamages.AllowUserToResizeColumns = false;
            this._dgvTreeDamages.AllowUserToResizeRows = false;
            this._dgvTreeDamages.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvTreeDamages.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this._dgvTreeDamages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._dgvTreeDamages.CodeContextMenuShowing = false;
            this._dgvTreeDamages.CurrentSection = null;
            this._dgvTreeDamages.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvTreeDamages.Location = new System.Drawing.Point(380, 288);
            this._dgvTreeDamages.Margin = new System.Windows.Forms.Padding(4);
            this._dgvTreeDamages.MaxRows = 2147483647;
            this._dgvTreeDamages.Name = "_dgvTreeDamages";
            this._dgvTreeDamages.Size = new System.Drawing.Size(144, 176);
            this._dgvTreeDamages.TabIndex = 19;
            this._dgvTreeDamages.Tag = "Damage Agents";
            this._dgvTreeDamages.TreeLossGrid = null;
            this._dgvTreeDamages.TreeLossGridLabel = null;
            this._dgvTreeDamages.TreeMeasurementId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvTreeDamages.Undoing = false;
            // 
            // _lblCrownClass
            // 
            this._lblCrownClass.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCrownClass.Location = new System.Drawing.Point(120, 135);
            this._lblCrownClass.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCrownClass.Name = "_lblCrownClass";
            this._lblCrownClass.Size = new System.Drawing.Size(35, 27);
            this._lblCrownClass.TabIndex = 183;
            this._lblCrownClass.Text = "CC";
            // 
            // _lblHeightSource
            // 
            this._lblHeightSource.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHeightSource.Location = new System.Drawing.Point(41, 122);
            this._lblHeightSource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblHeightSource.Name = "_lblHeightSource";
            this._lblHeightSource.Size = new System.Drawing.Size(47, 42);
            this._lblHeightSource.TabIndex = 183;
            this._lblHeightSource.Text = "Len M/E";
            // 
            // _lblTotalHeight
            // 
            this._lblTotalHeight.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTotalHeight.Location = new System.Drawing.Point(739, 45);
            this._lblTotalHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblTotalHeight.Name = "_lblTotalHeight";
            this._lblTotalHeight.Size = new System.Drawing.Size(41, 27);
            this._lblTotalHeight.TabIndex = 183;
            this._lblTotalHeight.Text = "Len     ";
            // 
            // _lblDiameterSource
            // 
            this._lblDiameterSource.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDiameterSource.Location = new System.Drawing.Point(668, 45);
            this._lblDiameterSource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblDiameterSource.Name = "_lblDiameterSource";
            this._lblDiameterSource.Size = new System.Drawing.Size(48, 27);
            this._lblDiameterSource.TabIndex = 183;
            this._lblDiameterSource.Text = "DBH M/E";
            // 
            // _lblDiameter
            // 
            this._lblDiameter.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDiameter.Location = new System.Drawing.Point(598, 45);
            this._lblDiameter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblDiameter.Name = "_lblDiameter";
            this._lblDiameter.Size = new System.Drawing.Size(48, 27);
            this._lblDiameter.TabIndex = 183;
            this._lblDiameter.Text = "DBH   ";
            // 
            // _tbHeightToLiveCrown
            // 
            this._tbHeightToLiveCrown.AllowFocus = true;
            this._tbHeightToLiveCrown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbHeightToLiveCrown.Location = new System.Drawing.Point(165, 176);
            this._tbHeightToLiveCrown.Margin = new System.Windows.Forms.Padding(4);
            this._tbHeightToLiveCrown.MaxLength = 3;
            this._tbHeightToLiveCrown.Name = "_tbHeightToLiveCrown";
            this._tbHeightToLiveCrown.Size = new System.Drawing.Size(47, 23);
            this._tbHeightToLiveCrown.TabIndex = 13;
            this._tbHeightToLiveCrown.Tag = "heighttolivecrown";
            // 
            // _tbDiameter
            // 
            this._tbDiameter.AllowFocus = true;
            this._tbDiameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbDiameter.Location = new System.Drawing.Point(595, 83);
            this._tbDiameter.Margin = new System.Windows.Forms.Padding(4);
            this._tbDiameter.MaxLength = 4;
            this._tbDiameter.Name = "_tbDiameter";
            this._tbDiameter.Size = new System.Drawing.Size(47, 23);
            this._tbDiameter.TabIndex = 8;
            this._tbDiameter.Tag = "treedbh";
            // 
            // _lblMeasurementMissingReason
            // 
            this._lblMeasurementMissingReason.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblMeasurementMissingReason.Location = new System.Drawing.Point(31, 519);
            this._lblMeasurementMissingReason.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblMeasurementMissingReason.Name = "_lblMeasurementMissingReason";
            this._lblMeasurementMissingReason.Size = new System.Drawing.Size(81, 27);
            this._lblMeasurementMissingReason.TabIndex = 184;
            this._lblMeasurementMissingReason.Text = "Mis. Rsn.";
            // 
            // _lblLossIndicator
            // 
            this._lblLossIndicator.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLossIndicator.Location = new System.Drawing.Point(101, 258);
            this._lblLossIndicator.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblLossIndicator.Name = "_lblLossIndicator";
            this._lblLossIndicator.Size = new System.Drawing.Size(152, 27);
            this._lblLossIndicator.TabIndex = 185;
            this._lblLossIndicator.Text = "Loss Indicators";
            // 
            // _lblLogGrades
            // 
            this._lblLogGrades.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLogGrades.Location = new System.Drawing.Point(644, 256);
            this._lblLogGrades.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblLogGrades.Name = "_lblLogGrades";
            this._lblLogGrades.Size = new System.Drawing.Size(125, 27);
            this._lblLogGrades.TabIndex = 186;
            this._lblLogGrades.Text = "Net Factor";
            // 
            // _lblTreeExtantStance
            // 
            this._lblTreeExtantStance.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTreeExtantStance.Location = new System.Drawing.Point(516, 45);
            this._lblTreeExtantStance.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblTreeExtantStance.Name = "_lblTreeExtantStance";
            this._lblTreeExtantStance.Size = new System.Drawing.Size(73, 27);
            this._lblTreeExtantStance.TabIndex = 189;
            this._lblTreeExtantStance.Text = " L/d,S/f";
            // 
            // _lblSpecies
            // 
            this._lblSpecies.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSpecies.Location = new System.Drawing.Point(439, 45);
            this._lblSpecies.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblSpecies.Name = "_lblSpecies";
            this._lblSpecies.Size = new System.Drawing.Size(69, 27);
            this._lblSpecies.TabIndex = 189;
            this._lblSpecies.Text = "Species ";
            // 
            // _lblDamageAgents
            // 
            this._lblDamageAgents.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDamageAgents.Location = new System.Drawing.Point(376, 258);
            this._lblDamageAgents.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblDamageAgents.Name = "_lblDamageAgents";
            this._lblDamageAgents.Size = new System.Drawing.Size(156, 26);
            this._lblDamageAgents.TabIndex = 190;
            this._lblDamageAgents.Text = "Damage Agents";
            // 
            // _tbTotalHeight
            // 
            this._tbTotalHeight.AllowFocus = true;
            this._tbTotalHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbTotalHeight.Location = new System.Drawing.Point(732, 83);
            this._tbTotalHeight.Margin = new System.Windows.Forms.Padding(4);
            this._tbTotalHeight.MaxLength = 4;
            this._tbTotalHeight.Name = "_tbTotalHeight";
            this._tbTotalHeight.Size = new System.Drawing.Size(47, 23);
            this._tbTotalHeight.TabIndex = 10;
            this._tbTotalHeight.Tag = "treelength";
            // 
            // _tbSpecies
            // 
            this._tbSpecies.AllowFocus = true;
            this._tbSpecies.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbSpecies.Location = new System.Drawing.Point(452, 83);
            this._tbSpecies.Margin = new System.Windows.Forms.Padding(4);
            this._tbSpecies.MaxLength = 4;
            this._tbSpecies.Name = "_tbSpecies";
            this._tbSpecies.Size = new System.Drawing.Size(47, 23);
            this._tbSpecies.TabIndex = 6;
            this._tbSpecies.Tag = "treespecies";
            // 
            // _tbBarkRetention
            // 
            this._tbBarkRetention.AllowFocus = true;
            this._tbBarkRetention.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbBarkRetention.Location = new System.Drawing.Point(45, 655);
            this._tbBarkRetention.Margin = new System.Windows.Forms.Padding(4);
            this._tbBarkRetention.MaxLength = 1;
            this._tbBarkRetention.Name = "_tbBarkRetention";
            this._tbBarkRetention.Size = new System.Drawing.Size(47, 23);
            this._tbBarkRetention.TabIndex = 24;
            this._tbBarkRetention.Tag = "BarkSection";
            // 
            // _lblBarkRetention
            // 
            this._lblBarkRetention.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBarkRetention.Location = new System.Drawing.Point(41, 624);
            this._lblBarkRetention.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBarkRetention.Name = "_lblBarkRetention";
            this._lblBarkRetention.Size = new System.Drawing.Size(52, 27);
            this._lblBarkRetention.TabIndex = 1120;
            this._lblBarkRetention.Text = "Bark";
            // 
            // _tbWoodCondition
            // 
            this._tbWoodCondition.AllowFocus = true;
            this._tbWoodCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbWoodCondition.Location = new System.Drawing.Point(267, 655);
            this._tbWoodCondition.Margin = new System.Windows.Forms.Padding(4);
            this._tbWoodCondition.MaxLength = 1;
            this._tbWoodCondition.Name = "_tbWoodCondition";
            this._tbWoodCondition.Size = new System.Drawing.Size(47, 23);
            this._tbWoodCondition.TabIndex = 26;
            // 
            // _lblWoodCondition
            // 
            this._lblWoodCondition.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblWoodCondition.Location = new System.Drawing.Point(261, 624);
            this._lblWoodCondition.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblWoodCondition.Name = "_lblWoodCondition";
            this._lblWoodCondition.Size = new System.Drawing.Size(60, 27);
            this._lblWoodCondition.TabIndex = 1122;
            this._lblWoodCondition.Text = "Wood";
            // 
            // _tbCrownCondition
            // 
            this._tbCrownCondition.AllowFocus = true;
            this._tbCrownCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbCrownCondition.Location = new System.Drawing.Point(140, 655);
            this._tbCrownCondition.Margin = new System.Windows.Forms.Padding(4);
            this._tbCrownCondition.MaxLength = 1;
            this._tbCrownCondition.Name = "_tbCrownCondition";
            this._tbCrownCondition.Size = new System.Drawing.Size(47, 23);
            this._tbCrownCondition.TabIndex = 25;
            this._tbCrownCondition.Tag = "wildappearance";
            // 
            // _lblCrownCondition
            // 
            this._lblCrownCondition.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCrownCondition.Location = new System.Drawing.Point(136, 624);
            this._lblCrownCondition.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCrownCondition.Name = "_lblCrownCondition";
            this._lblCrownCondition.Size = new System.Drawing.Size(77, 27);
            this._lblCrownCondition.TabIndex = 1122;
            this._lblCrownCondition.Text = "Crown";
            // 
            // _tbNumber
            // 
            this._tbNumber.AllowFocus = true;
            this._tbNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbNumber.Location = new System.Drawing.Point(39, 83);
            this._tbNumber.Margin = new System.Windows.Forms.Padding(4);
            this._tbNumber.MaxLength = 3;
            this._tbNumber.Name = "_tbNumber";
            this._tbNumber.Size = new System.Drawing.Size(47, 23);
            this._tbNumber.TabIndex = 0;
            this._tbNumber.Tag = "treenumber";
            // 
            // _lblNumber
            // 
            this._lblNumber.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblNumber.Location = new System.Drawing.Point(39, 45);
            this._lblNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblNumber.Name = "_lblNumber";
            this._lblNumber.Size = new System.Drawing.Size(73, 27);
            this._lblNumber.TabIndex = 191;
            this._lblNumber.Text = "Tree #";
            // 
            // _tbNearTree
            // 
            this._tbNearTree.AllowFocus = true;
            this._tbNearTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbNearTree.Location = new System.Drawing.Point(119, 553);
            this._tbNearTree.Margin = new System.Windows.Forms.Padding(4);
            this._tbNearTree.MaxLength = 3;
            this._tbNearTree.Name = "_tbNearTree";
            this._tbNearTree.Size = new System.Drawing.Size(47, 23);
            this._tbNearTree.TabIndex = 22;
            this._tbNearTree.Tag = "treenumber";
            // 
            // _lblNearTree
            // 
            this._lblNearTree.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblNearTree.Location = new System.Drawing.Point(106, 496);
            this._lblNearTree.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblNearTree.Name = "_lblNearTree";
            this._lblNearTree.Size = new System.Drawing.Size(73, 50);
            this._lblNearTree.TabIndex = 1124;
            this._lblNearTree.Text = "Near Tree #";
            this._lblNearTree.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _btnPlanted
            // 
            this._btnPlanted.AllowFocus = true;
            this._btnPlanted.Codes = null;
            this._btnPlanted.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnPlanted.Location = new System.Drawing.Point(234, 74);
            this._btnPlanted.Margin = new System.Windows.Forms.Padding(4);
            this._btnPlanted.Name = "_btnPlanted";
            this._btnPlanted.Size = new System.Drawing.Size(55, 37);
            this._btnPlanted.TabIndex = 3;
            this._btnPlanted.Tag = "plantedFlag";
            this._btnPlanted.Text = "?";
            // 
            // _lblPlanted
            // 
            this._lblPlanted.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlanted.Location = new System.Drawing.Point(232, 29);
            this._lblPlanted.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPlanted.Name = "_lblPlanted";
            this._lblPlanted.Size = new System.Drawing.Size(55, 43);
            this._lblPlanted.TabIndex = 1126;
            this._lblPlanted.Text = "Plan\r\nted?";
            this._lblPlanted.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CtrlTreeDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btnPlanted);
            this.Controls.Add(this._lblPlanted);
            this.Controls.Add(this._tbNearTree);
            this.Controls.Add(this._lblNearTree);
            this.Controls.Add(this._btnAnomaly);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._tbSiteSector);
            this.Controls.Add(this._lblSiteSector);
            this.Controls.Add(this._tbTaggingSect);
            this.Controls.Add(this._lblTaggingSect);
            this.Controls.Add(this._lblIsOutOfPlot);
            this.Controls.Add(this._btnHeightSource);
            this.Controls.Add(this._btnIsResidual);
            this.Controls.Add(this._btnCrownClass);
            this.Controls.Add(this._btnIsWalkThrough);
            this.Controls.Add(this._btnBrokenTop);
            this.Controls.Add(this._lblBrokenTop);
            this.Controls.Add(this._lblHeightToLiveCrown);
            this.Controls.Add(this._lblIsWalkThrough);
            this.Controls.Add(this._lblIsResidual);
            this.Controls.Add(this._btnTreeExtantStance);
            this.Controls.Add(this._btnSiteTree);
            this.Controls.Add(this._tbDistance);
            this.Controls.Add(this._tbAzimuth);
            this.Controls.Add(this._lblDistance);
            this.Controls.Add(this._lblAzimuth);
            this.Controls.Add(this._btnDiameterSource);
            this.Controls.Add(this._dgvTreeLossIndicatorVms);
            this.Controls.Add(this._dgvLogAssessments);
            this.Controls.Add(this._dgvTreeDamages);
            this.Controls.Add(this._lblCrownClass);
            this.Controls.Add(this._lblHeightSource);
            this.Controls.Add(this._lblTotalHeight);
            this.Controls.Add(this._lblDiameterSource);
            this.Controls.Add(this._lblDiameter);
            this.Controls.Add(this._tbHeightToLiveCrown);
            this.Controls.Add(this._tbDiameter);
            this.Controls.Add(this._lblMeasurementMissingReason);
            this.Controls.Add(this._lblLossIndicator);
            this.Controls.Add(this._lblLogGrades);
            this.Controls.Add(this._lblTreeExtantStance);
            this.Controls.Add(this._lblSpecies);
            this.Controls.Add(this._lblDamageAgents);
            this.Controls.Add(this._tbTotalHeight);
            this.Controls.Add(this._tbSpecies);
            this.Controls.Add(this._tbBarkRetention);
            this.Controls.Add(this._lblBarkRetention);
            this.Controls.Add(this._tbWoodCondition);
            this.Controls.Add(this._lblWoodCondition);
            this.Controls.Add(this._tbCrownCondition);
            this.Controls.Add(this._lblCrownCondition);
            this.Controls.Add(this._tbNumber);
            this.Controls.Add(this._lblNumber);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlTreeDetails";
            this.Size = new System.Drawing.Size(2728, 1766);
            ((System.ComponentModel.ISupportInitialize)(this._dgvTreeLossIndicatorVms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvLogAssessments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTreeDamages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSiteSector;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTaggingSect;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTaggingSect;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSiteSector;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnBrokenTop;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnCrownClass;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnDiameterSource;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnHeightSource;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnIsResidual;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnIsWalkThrough;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnSiteTree;
        private SYDAFEN.Common.UI.Buttons.TreeStanceButton _btnTreeExtantStance;
        private SYDAFEN.Common.Grid.TreeDetail.LogAssessmentsGrid _dgvLogAssessments;
        private SYDAFEN.Common.Grid.TreeDetail.TreeDamagesGrid _dgvTreeDamages;
        private SYDAFEN.Common.Grid.TreeDetail.TreeLossIndicatorVmsGrid _dgvTreeLossIndicatorVms;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAzimuth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBrokenTop;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCrownClass;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDamageAgents;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDiameter;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDiameterSource;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDistance;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblHeightSource;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblHeightToLiveCrown;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsOutOfPlot;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsResidual;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblIsWalkThrough;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLogGrades;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLossIndicator;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblNumber;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSpecies;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTotalHeight;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTreeExtantStance;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMeasurementMissingReason;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbAzimuth;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbDiameter;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbDistance;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbHeightToLiveCrown;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbNumber;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSpecies;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTotalHeight;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblComments;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbComments;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbBarkRetention;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBarkRetention;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbCrownCondition;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCrownCondition;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbWoodCondition;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblWoodCondition;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnAnomaly;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbNearTree;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblNearTree;
        private SYDAFEN.Common.UI.Buttons.CodeButton _btnPlanted;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlanted;
    }
}
