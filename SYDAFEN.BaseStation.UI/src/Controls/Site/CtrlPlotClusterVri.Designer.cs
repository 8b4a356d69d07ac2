namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    partial class CtrlPlotClusterVri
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
            if (disposing && components != null)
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
            this._tbPlotAspect = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbPlotSlope = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblPlotAspect = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPlotSlope = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblRadius = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDataPresence = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbDataPresence = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._tbAuxPlotSpacing = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._chkDeadFallenAuxPlot = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lblPrff = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPrff2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPrfc = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPrfc2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPlot = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._panel1 = new SYDAFEN.Common.UI.Panels.BasePanel();
            this._btnW = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnS = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnE = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnN = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnIpc = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._tbPinDist = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbGrid = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbPinAzim = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbBdrSplitAzim = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._cbPartialPlotReason = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._cbPlotSegment = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblAux = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblOffsetPin = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDist = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAzim = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblBdrSplitAzim = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblType = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSize = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblGrid = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbBand = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblPlotType = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblBands = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnPlotType = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._lblBaf = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbRadius = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._cbBasalAreaFactor = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this.lblNoData = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.metadataLabel1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.metadataLabel2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.metadataLabel3 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.SuspendLayout();
            // 
            // _tbPlotAspect
            // 
            this._tbPlotAspect.AllowFocus = true;
            this._tbPlotAspect.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbPlotAspect.Location = new System.Drawing.Point(380, 404);
            this._tbPlotAspect.Margin = new System.Windows.Forms.Padding(4);
            this._tbPlotAspect.Name = "_tbPlotAspect";
            this._tbPlotAspect.Size = new System.Drawing.Size(41, 27);
            this._tbPlotAspect.TabIndex = 12;
            // 
            // _tbPlotSlope
            // 
            this._tbPlotSlope.AllowFocus = true;
            this._tbPlotSlope.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbPlotSlope.Location = new System.Drawing.Point(209, 404);
            this._tbPlotSlope.Margin = new System.Windows.Forms.Padding(4);
            this._tbPlotSlope.Name = "_tbPlotSlope";
            this._tbPlotSlope.Size = new System.Drawing.Size(44, 27);
            this._tbPlotSlope.TabIndex = 11;
            // 
            // _lblPlotAspect
            // 
            this._lblPlotAspect.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlotAspect.Location = new System.Drawing.Point(365, 366);
            this._lblPlotAspect.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPlotAspect.Name = "_lblPlotAspect";
            this._lblPlotAspect.Size = new System.Drawing.Size(76, 28);
            this._lblPlotAspect.TabIndex = 205;
            this._lblPlotAspect.Text = "Aspect";
			this._lblPlotAspect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblPlotSlope
			// 
			this._lblPlotSlope.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlotSlope.Location = new System.Drawing.Point(188, 366);
            this._lblPlotSlope.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPlotSlope.Name = "_lblPlotSlope";
            this._lblPlotSlope.Size = new System.Drawing.Size(97, 28);
            this._lblPlotSlope.TabIndex = 204;
            this._lblPlotSlope.Text = "Slope %";
			this._lblPlotSlope.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblRadius
			// 
			this._lblRadius.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblRadius.Location = new System.Drawing.Point(261, 47);
            this._lblRadius.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblRadius.Name = "_lblRadius";
            this._lblRadius.Size = new System.Drawing.Size(124, 26);
            this._lblRadius.TabIndex = 197;
            this._lblRadius.Text = "Radius";
			this._lblRadius.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblDataPresence
			// 
			this._lblDataPresence.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDataPresence.Location = new System.Drawing.Point(245, 262);
            this._lblDataPresence.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblDataPresence.Name = "_lblDataPresence";
            this._lblDataPresence.Size = new System.Drawing.Size(75, 34);
            this._lblDataPresence.TabIndex = 196;
            this._lblDataPresence.Text = "Status:";
			this._lblDataPresence.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _cbDataPresence
			// 
			this._cbDataPresence.AllowFocus = true;
            this._cbDataPresence.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbDataPresence.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbDataPresence.Codes = null;
            this._cbDataPresence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbDataPresence.DropDownWidth = 125;
            this._cbDataPresence.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbDataPresence.HotKeyMap = null;
            this._cbDataPresence.IsBound = false;
            this._cbDataPresence.Items.AddRange(new object[] {
            "FULL",
            "HALF",
            "QTR"});
            this._cbDataPresence.Location = new System.Drawing.Point(207, 302);
            this._cbDataPresence.LookupCodes = null;
            this._cbDataPresence.Margin = new System.Windows.Forms.Padding(4);
            this._cbDataPresence.Name = "_cbDataPresence";
            this._cbDataPresence.Size = new System.Drawing.Size(131, 28);
            this._cbDataPresence.TabIndex = 7;
            this._cbDataPresence.UseCodeDescriptionForDisplay = false;
            // 
            // _tbAuxPlotSpacing
            // 
            this._tbAuxPlotSpacing.AllowFocus = true;
            this._tbAuxPlotSpacing.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbAuxPlotSpacing.Location = new System.Drawing.Point(524, 162);
            this._tbAuxPlotSpacing.Margin = new System.Windows.Forms.Padding(4);
            this._tbAuxPlotSpacing.Name = "_tbAuxPlotSpacing";
            this._tbAuxPlotSpacing.Size = new System.Drawing.Size(83, 27);
            this._tbAuxPlotSpacing.TabIndex = 4;
            // 
            // _chkDeadFallenAuxPlot
            // 
            this._chkDeadFallenAuxPlot.AllowFocus = true;
            this._chkDeadFallenAuxPlot.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkDeadFallenAuxPlot.Location = new System.Drawing.Point(67, 162);
            this._chkDeadFallenAuxPlot.Margin = new System.Windows.Forms.Padding(4);
            this._chkDeadFallenAuxPlot.Name = "_chkDeadFallenAuxPlot";
            this._chkDeadFallenAuxPlot.Size = new System.Drawing.Size(264, 26);
            this._chkDeadFallenAuxPlot.TabIndex = 3;
            this._chkDeadFallenAuxPlot.Text = "Use dead/fallen in aux plots";
            // 
            // _lblPrff
            // 
            this._lblPrff.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPrff.Location = new System.Drawing.Point(487, 91);
            this._lblPrff.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPrff.Name = "_lblPrff";
            this._lblPrff.Size = new System.Drawing.Size(67, 26);
            this._lblPrff.TabIndex = 6;
            this._lblPrff.Text = "0.0000";
            // 
            // _lblPrff2
            // 
            this._lblPrff2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPrff2.Location = new System.Drawing.Point(491, 49);
            this._lblPrff2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPrff2.Name = "_lblPrff2";
            this._lblPrff2.Size = new System.Drawing.Size(52, 26);
            this._lblPrff2.TabIndex = 190;
            this._lblPrff2.Text = "PRFf";
			this._lblPrff2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblPrfc
			// 
			this._lblPrfc.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPrfc.Location = new System.Drawing.Point(401, 90);
            this._lblPrfc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPrfc.Name = "_lblPrfc";
            this._lblPrfc.Size = new System.Drawing.Size(65, 26);
            this._lblPrfc.TabIndex = 5;
            this._lblPrfc.Text = "0.0000";
            // 
            // _lblPrfc2
            // 
            this._lblPrfc2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPrfc2.Location = new System.Drawing.Point(405, 49);
            this._lblPrfc2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPrfc2.Name = "_lblPrfc2";
            this._lblPrfc2.Size = new System.Drawing.Size(52, 26);
            this._lblPrfc2.TabIndex = 18;
            this._lblPrfc2.Text = "PRFc";
			this._lblPrfc2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblPlot
			// 
			this._lblPlot.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlot.Location = new System.Drawing.Point(24, 210);
            this._lblPlot.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPlot.Name = "_lblPlot";
            this._lblPlot.Size = new System.Drawing.Size(185, 28);
            this._lblPlot.TabIndex = 22;
            this._lblPlot.Text = "IPC Plot";
			this._lblPlot.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _panel1
			// 
			this._panel1.BackColor = System.Drawing.Color.Black;
            this._panel1.Location = new System.Drawing.Point(16, 225);
            this._panel1.Margin = new System.Windows.Forms.Padding(4);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new System.Drawing.Size(787, 2);
            this._panel1.TabIndex = 23;
            // 
            // _btnW
            // 
            this._btnW.AllowFocus = true;
            this._btnW.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnW.Location = new System.Drawing.Point(632, 443);
            this._btnW.Margin = new System.Windows.Forms.Padding(4);
            this._btnW.Name = "_btnW";
            this._btnW.Size = new System.Drawing.Size(123, 74);
            this._btnW.TabIndex = 19;
            this._btnW.Text = "W Plot";
            // 
            // _btnS
            // 
            this._btnS.AllowFocus = true;
            this._btnS.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnS.Location = new System.Drawing.Point(491, 443);
            this._btnS.Margin = new System.Windows.Forms.Padding(4);
            this._btnS.Name = "_btnS";
            this._btnS.Size = new System.Drawing.Size(123, 74);
            this._btnS.TabIndex = 18;
            this._btnS.Text = "S Plot";
            // 
            // _btnE
            // 
            this._btnE.AllowFocus = true;
            this._btnE.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnE.Location = new System.Drawing.Point(349, 443);
            this._btnE.Margin = new System.Windows.Forms.Padding(4);
            this._btnE.Name = "_btnE";
            this._btnE.Size = new System.Drawing.Size(123, 74);
            this._btnE.TabIndex = 17;
            this._btnE.Text = "E Plot\r\n";
            // 
            // _btnN
            // 
            this._btnN.AllowFocus = true;
            this._btnN.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnN.Location = new System.Drawing.Point(208, 443);
            this._btnN.Margin = new System.Windows.Forms.Padding(4);
            this._btnN.Name = "_btnN";
            this._btnN.Size = new System.Drawing.Size(123, 74);
            this._btnN.TabIndex = 16;
            this._btnN.Text = "N Plot\r\n";
            // 
            // _btnIpc
            // 
            this._btnIpc.AllowFocus = true;
            this._btnIpc.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnIpc.Location = new System.Drawing.Point(67, 443);
            this._btnIpc.Margin = new System.Windows.Forms.Padding(4);
            this._btnIpc.Name = "_btnIpc";
            this._btnIpc.Size = new System.Drawing.Size(123, 74);
            this._btnIpc.TabIndex = 15;
            this._btnIpc.Text = "IPC Plot\r\n";
            // 
            // _tbPinDist
            // 
            this._tbPinDist.AllowFocus = true;
            this._tbPinDist.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbPinDist.Location = new System.Drawing.Point(611, 404);
            this._tbPinDist.Margin = new System.Windows.Forms.Padding(4);
            this._tbPinDist.Name = "_tbPinDist";
            this._tbPinDist.Size = new System.Drawing.Size(75, 27);
            this._tbPinDist.TabIndex = 14;
            // 
            // _tbGrid
            // 
            this._tbGrid.AllowFocus = true;
            this._tbGrid.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbGrid.Location = new System.Drawing.Point(119, 302);
            this._tbGrid.Margin = new System.Windows.Forms.Padding(4);
            this._tbGrid.Name = "_tbGrid";
            this._tbGrid.Size = new System.Drawing.Size(75, 27);
            this._tbGrid.TabIndex = 6;
            // 
            // _tbPinAzim
            // 
            this._tbPinAzim.AllowFocus = true;
            this._tbPinAzim.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbPinAzim.Location = new System.Drawing.Point(492, 404);
            this._tbPinAzim.Margin = new System.Windows.Forms.Padding(4);
            this._tbPinAzim.Name = "_tbPinAzim";
            this._tbPinAzim.Size = new System.Drawing.Size(75, 27);
            this._tbPinAzim.TabIndex = 13;
            // 
            // _tbBdrSplitAzim
            // 
            this._tbBdrSplitAzim.AllowFocus = true;
            this._tbBdrSplitAzim.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbBdrSplitAzim.Location = new System.Drawing.Point(617, 302);
            this._tbBdrSplitAzim.Margin = new System.Windows.Forms.Padding(4);
            this._tbBdrSplitAzim.Name = "_tbBdrSplitAzim";
            this._tbBdrSplitAzim.Size = new System.Drawing.Size(75, 27);
            this._tbBdrSplitAzim.TabIndex = 10;
            // 
            // _cbPartialPlotReason
            // 
            this._cbPartialPlotReason.AllowFocus = true;
            this._cbPartialPlotReason.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbPartialPlotReason.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbPartialPlotReason.Codes = null;
            this._cbPartialPlotReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbPartialPlotReason.DropDownWidth = 150;
            this._cbPartialPlotReason.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbPartialPlotReason.HotKeyMap = null;
            this._cbPartialPlotReason.IsBound = false;
            this._cbPartialPlotReason.Location = new System.Drawing.Point(455, 302);
            this._cbPartialPlotReason.LookupCodes = null;
            this._cbPartialPlotReason.Margin = new System.Windows.Forms.Padding(4);
            this._cbPartialPlotReason.Name = "_cbPartialPlotReason";
            this._cbPartialPlotReason.Size = new System.Drawing.Size(135, 28);
            this._cbPartialPlotReason.TabIndex = 9;
            this._cbPartialPlotReason.UseCodeDescriptionForDisplay = false;
            // 
            // _cbPlotSegment
            // 
            this._cbPlotSegment.AllowFocus = true;
            this._cbPlotSegment.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbPlotSegment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbPlotSegment.Codes = null;
            this._cbPlotSegment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbPlotSegment.DropDownWidth = 125;
            this._cbPlotSegment.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbPlotSegment.HotKeyMap = null;
            this._cbPlotSegment.IsBound = false;
            this._cbPlotSegment.Location = new System.Drawing.Point(349, 302);
            this._cbPlotSegment.LookupCodes = null;
            this._cbPlotSegment.Margin = new System.Windows.Forms.Padding(4);
            this._cbPlotSegment.Name = "_cbPlotSegment";
            this._cbPlotSegment.Size = new System.Drawing.Size(84, 28);
            this._cbPlotSegment.TabIndex = 8;
            this._cbPlotSegment.UseCodeDescriptionForDisplay = false;
            // 
            // _lblAux
            // 
            this._lblAux.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAux.Location = new System.Drawing.Point(359, 164);
            this._lblAux.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblAux.Name = "_lblAux";
            this._lblAux.Size = new System.Drawing.Size(157, 25);
            this._lblAux.TabIndex = 8;
            this._lblAux.Text = "Aux Plot Spacing:";
			this._lblAux.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _lblOffsetPin
			// 
			this._lblOffsetPin.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblOffsetPin.Location = new System.Drawing.Point(492, 342);
            this._lblOffsetPin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblOffsetPin.Name = "_lblOffsetPin";
            this._lblOffsetPin.Size = new System.Drawing.Size(192, 22);
            this._lblOffsetPin.TabIndex = 29;
            this._lblOffsetPin.Text = "Pin Offset";
			this._lblOffsetPin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblDist
			// 
			this._lblDist.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDist.Location = new System.Drawing.Point(611, 366);
            this._lblDist.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblDist.Name = "_lblDist";
            this._lblDist.Size = new System.Drawing.Size(73, 28);
            this._lblDist.TabIndex = 30;
            this._lblDist.Text = "Dist.";
			this._lblDist.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblAzim
			// 
			this._lblAzim.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAzim.Location = new System.Drawing.Point(492, 366);
            this._lblAzim.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblAzim.Name = "_lblAzim";
            this._lblAzim.Size = new System.Drawing.Size(76, 28);
            this._lblAzim.TabIndex = 28;
            this._lblAzim.Text = "Azim.";
			this._lblAzim.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblBdrSplitAzim
			// 
			this._lblBdrSplitAzim.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBdrSplitAzim.Location = new System.Drawing.Point(609, 242);
            this._lblBdrSplitAzim.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBdrSplitAzim.Name = "_lblBdrSplitAzim";
            this._lblBdrSplitAzim.Size = new System.Drawing.Size(95, 54);
            this._lblBdrSplitAzim.TabIndex = 27;
            this._lblBdrSplitAzim.Text = "Bdr/Split Azimuth";
			this._lblBdrSplitAzim.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblType
			// 
			this._lblType.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblType.Location = new System.Drawing.Point(472, 263);
            this._lblType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblType.Name = "_lblType";
            this._lblType.Size = new System.Drawing.Size(107, 31);
            this._lblType.TabIndex = 26;
            this._lblType.Text = "Plot Type";
			this._lblType.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblSize
			// 
			this._lblSize.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSize.Location = new System.Drawing.Point(345, 263);
            this._lblSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblSize.Name = "_lblSize";
            this._lblSize.Size = new System.Drawing.Size(103, 34);
            this._lblSize.TabIndex = 25;
            this._lblSize.Text = "Plot Size";
			this._lblSize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblGrid
			// 
			this._lblGrid.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblGrid.Location = new System.Drawing.Point(125, 263);
            this._lblGrid.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblGrid.Name = "_lblGrid";
            this._lblGrid.Size = new System.Drawing.Size(64, 34);
            this._lblGrid.TabIndex = 24;
            this._lblGrid.Text = "Grid";
			this._lblGrid.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _cbBand
			// 
			this._cbBand.AllowFocus = true;
            this._cbBand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbBand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbBand.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbBand.IsBound = false;
            this._cbBand.Items.AddRange(new object[] {
            "3.464"});
            this._cbBand.Location = new System.Drawing.Point(581, 90);
            this._cbBand.Margin = new System.Windows.Forms.Padding(4);
            this._cbBand.Name = "_cbBand";
            this._cbBand.Size = new System.Drawing.Size(120, 28);
            this._cbBand.TabIndex = 2;
            // 
            // _lblPlotType
            // 
            this._lblPlotType.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlotType.Location = new System.Drawing.Point(67, 49);
            this._lblPlotType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblPlotType.Name = "_lblPlotType";
            this._lblPlotType.Size = new System.Drawing.Size(176, 23);
            this._lblPlotType.TabIndex = 16;
            this._lblPlotType.Text = "Plot TrackingType";
			this._lblPlotType.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _lblBands
			// 
			this._lblBands.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBands.Location = new System.Drawing.Point(581, 49);
            this._lblBands.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBands.Name = "_lblBands";
            this._lblBands.Size = new System.Drawing.Size(119, 34);
            this._lblBands.TabIndex = 19;
            this._lblBands.Text = "Bands";
			this._lblBands.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _btnPlotType
			// 
			this._btnPlotType.AllowFocus = true;
            this._btnPlotType.Font = new System.Drawing.Font("Tahoma", 10F);
            this._btnPlotType.Location = new System.Drawing.Point(67, 80);
            this._btnPlotType.Margin = new System.Windows.Forms.Padding(4);
            this._btnPlotType.Name = "_btnPlotType";
            this._btnPlotType.Size = new System.Drawing.Size(176, 42);
            this._btnPlotType.TabIndex = 0;
            this._btnPlotType.Text = "Variable Radius";
            // 
            // _lblBaf
            // 
            this._lblBaf.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBaf.Location = new System.Drawing.Point(261, 49);
            this._lblBaf.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBaf.Name = "_lblBaf";
            this._lblBaf.Size = new System.Drawing.Size(124, 26);
            this._lblBaf.TabIndex = 17;
            this._lblBaf.Text = "BAF/Radius";
			this._lblBaf.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// _tbRadius
			// 
			this._tbRadius.AllowFocus = true;
            this._tbRadius.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbRadius.Location = new System.Drawing.Point(275, 90);
            this._tbRadius.Margin = new System.Windows.Forms.Padding(4);
            this._tbRadius.Name = "_tbRadius";
            this._tbRadius.Size = new System.Drawing.Size(83, 27);
            this._tbRadius.TabIndex = 1;
            // 
            // _cbBasalAreaFactor
            // 
            this._cbBasalAreaFactor.AllowFocus = true;
            this._cbBasalAreaFactor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbBasalAreaFactor.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbBasalAreaFactor.DropDownHeight = 150;
            this._cbBasalAreaFactor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbBasalAreaFactor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbBasalAreaFactor.IntegralHeight = false;
            this._cbBasalAreaFactor.IsBound = false;
            this._cbBasalAreaFactor.Items.AddRange(new object[] {
            "3.00"});
            this._cbBasalAreaFactor.Location = new System.Drawing.Point(275, 90);
            this._cbBasalAreaFactor.Margin = new System.Windows.Forms.Padding(4);
            this._cbBasalAreaFactor.Name = "_cbBasalAreaFactor";
            this._cbBasalAreaFactor.Size = new System.Drawing.Size(85, 28);
            this._cbBasalAreaFactor.TabIndex = 1;
            // 
            // lblNoData
            // 
            this.lblNoData.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoData.Location = new System.Drawing.Point(643, 454);
            this.lblNoData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNoData.Name = "lblNoData";
            this.lblNoData.Size = new System.Drawing.Size(95, 53);
            this.lblNoData.TabIndex = 206;
            this.lblNoData.Text = "West Not Collected";
            this.lblNoData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // metadataLabel1
            // 
            this.metadataLabel1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.metadataLabel1.Location = new System.Drawing.Point(220, 454);
            this.metadataLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metadataLabel1.Name = "metadataLabel1";
            this.metadataLabel1.Size = new System.Drawing.Size(100, 53);
            this.metadataLabel1.TabIndex = 207;
            this.metadataLabel1.Text = "North Not Collected";
            this.metadataLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // metadataLabel2
            // 
            this.metadataLabel2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.metadataLabel2.Location = new System.Drawing.Point(365, 454);
            this.metadataLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metadataLabel2.Name = "metadataLabel2";
            this.metadataLabel2.Size = new System.Drawing.Size(95, 53);
            this.metadataLabel2.TabIndex = 208;
            this.metadataLabel2.Text = "East Not Collected";
            this.metadataLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // metadataLabel3
            // 
            this.metadataLabel3.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.metadataLabel3.Location = new System.Drawing.Point(500, 454);
            this.metadataLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metadataLabel3.Name = "metadataLabel3";
            this.metadataLabel3.Size = new System.Drawing.Size(105, 53);
            this.metadataLabel3.TabIndex = 209;
            this.metadataLabel3.Text = "Sourth Not Collected";
            this.metadataLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CtrlPlotClusterVri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._tbPlotAspect);
            this.Controls.Add(this._tbPlotSlope);
            this.Controls.Add(this._lblPlotAspect);
            this.Controls.Add(this._lblPlotSlope);
            this.Controls.Add(this._lblRadius);
            this.Controls.Add(this._lblDataPresence);
            this.Controls.Add(this._cbDataPresence);
            this.Controls.Add(this._tbAuxPlotSpacing);
            this.Controls.Add(this._chkDeadFallenAuxPlot);
            this.Controls.Add(this._lblPrff);
            this.Controls.Add(this._lblPrff2);
            this.Controls.Add(this._lblPrfc);
            this.Controls.Add(this._lblPrfc2);
            this.Controls.Add(this._lblPlot);
            this.Controls.Add(this._panel1);
            this.Controls.Add(this._btnIpc);
            this.Controls.Add(this._tbPinDist);
            this.Controls.Add(this._tbGrid);
            this.Controls.Add(this._tbPinAzim);
            this.Controls.Add(this._tbBdrSplitAzim);
            this.Controls.Add(this._cbPartialPlotReason);
            this.Controls.Add(this._cbPlotSegment);
            this.Controls.Add(this._lblAux);
            this.Controls.Add(this._lblOffsetPin);
            this.Controls.Add(this._lblDist);
            this.Controls.Add(this._lblAzim);
            this.Controls.Add(this._lblBdrSplitAzim);
            this.Controls.Add(this._lblType);
            this.Controls.Add(this._lblSize);
            this.Controls.Add(this._lblGrid);
            this.Controls.Add(this._cbBand);
            this.Controls.Add(this._lblPlotType);
            this.Controls.Add(this._lblBands);
            this.Controls.Add(this._btnPlotType);
            this.Controls.Add(this._lblBaf);
            this.Controls.Add(this._tbRadius);
            this.Controls.Add(this._cbBasalAreaFactor);
            this.Controls.Add(this._btnW);
            this.Controls.Add(this._btnS);
            this.Controls.Add(this._btnE);
            this.Controls.Add(this._btnN);
            this.Controls.Add(this.metadataLabel1);
            this.Controls.Add(this.metadataLabel2);
            this.Controls.Add(this.metadataLabel3);
            this.Controls.Add(this.lblNoData);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlPlotClusterVri";
            this.Size = new System.Drawing.Size(821, 565);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnE;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnIpc;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnN;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnPlotType;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnS;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnW;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbBand;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbBasalAreaFactor;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbPartialPlotReason;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbPlotSegment;
        private SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox _chkDeadFallenAuxPlot;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAux;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAzim;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBaf;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBands;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBdrSplitAzim;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDist;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblGrid;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblOffsetPin;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlot;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotType;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPrfc;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPrfc2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPrff;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPrff2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSize;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblType;
        private SYDAFEN.Common.UI.Panels.BasePanel _panel1;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbAuxPlotSpacing;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbBdrSplitAzim;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbGrid;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPinAzim;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPinDist;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbRadius;
        private SYDAFEN.Common.UI.ComboBoxes.CodeComboBox _cbDataPresence;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDataPresence;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblRadius;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPlotAspect;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPlotSlope;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotAspect;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotSlope;
        private SYDAFEN.Common.UI.Labels.MetadataLabel lblNoData;
        private SYDAFEN.Common.UI.Labels.MetadataLabel metadataLabel1;
        private SYDAFEN.Common.UI.Labels.MetadataLabel metadataLabel2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel metadataLabel3;
    }
}
