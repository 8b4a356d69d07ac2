namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    partial class CtrlVriHeader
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
            if (disposing && (components != null))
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
            this._cbDisturbance = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._txtNotesToCrew = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblBgcInfo = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbCrewIntData = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbCrewEcoData = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbCrewCWData = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbCrewTreeData = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._dtStartDate = new SYDAFEN.Common.UI.DateTimePickers.MetadataDateTimePicker();
            this._lblNotesToCrew = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrewHelper1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrewHelper2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrewIntData = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrewEcoData = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrewCWData = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrewTreeData = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDisturbance = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblStartDate = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._chkStemMap = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lblBgc = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._txtComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblToggleStatus = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblEndDate = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dtEndDate = new SYDAFEN.Common.UI.DateTimePickers.MetadataDateTimePicker();
            this._cbCrewHelper1 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbCrewHelper2 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._btnSiteAcess = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._lblSiteAccess = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.metadataLabel1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.SuspendLayout();
            // 
            // _cbDisturbance
            // 
            this._cbDisturbance.AllowFocus = true;
            this._cbDisturbance.Codes = null;
            this._cbDisturbance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbDisturbance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbDisturbance.FormattingEnabled = true;
            this._cbDisturbance.HotKeyMap = null;
            this._cbDisturbance.IsBound = false;
            this._cbDisturbance.Location = new System.Drawing.Point(120, 244);
            this._cbDisturbance.LookupCodes = null;
            this._cbDisturbance.Margin = new System.Windows.Forms.Padding(4);
            this._cbDisturbance.Name = "_cbDisturbance";
            this._cbDisturbance.Size = new System.Drawing.Size(374, 28);
            this._cbDisturbance.TabIndex = 9;
            this._cbDisturbance.Tag = "Stand Disturbance";
            this._cbDisturbance.UseCodeDescriptionForDisplay = false;
            // 
            // _txtNotesToCrew
            // 
            this._txtNotesToCrew.AllowFocus = true;
            this._txtNotesToCrew.BackColor = System.Drawing.Color.Orange;
            this._txtNotesToCrew.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtNotesToCrew.Location = new System.Drawing.Point(116, 340);
            this._txtNotesToCrew.Margin = new System.Windows.Forms.Padding(4);
            this._txtNotesToCrew.Multiline = true;
            this._txtNotesToCrew.Name = "_txtNotesToCrew";
            this._txtNotesToCrew.ReadOnly = true;
            this._txtNotesToCrew.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtNotesToCrew.Size = new System.Drawing.Size(672, 75);
            this._txtNotesToCrew.TabIndex = 11;
            this._txtNotesToCrew.Tag = "NotesToCrew";
            this._txtNotesToCrew.Text = "---";
            // 
            // _lblBgcInfo
            // 
            this._lblBgcInfo.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBgcInfo.Location = new System.Drawing.Point(120, 91);
            this._lblBgcInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBgcInfo.Name = "_lblBgcInfo";
            this._lblBgcInfo.Size = new System.Drawing.Size(180, 36);
            this._lblBgcInfo.TabIndex = 8;
            this._lblBgcInfo.Text = "CDF mm 0 0";
            // 
            // _cbCrewIntData
            // 
            this._cbCrewIntData.AllowFocus = true;
            this._cbCrewIntData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbCrewIntData.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbCrewIntData.IsBound = false;
            this._cbCrewIntData.Location = new System.Drawing.Point(592, 188);
            this._cbCrewIntData.Margin = new System.Windows.Forms.Padding(4);
            this._cbCrewIntData.Name = "_cbCrewIntData";
            this._cbCrewIntData.Size = new System.Drawing.Size(196, 28);
            this._cbCrewIntData.TabIndex = 5;
            this._cbCrewIntData.Tag = "SI";
            // 
            // _cbCrewEcoData
            // 
            this._cbCrewEcoData.AllowFocus = true;
            this._cbCrewEcoData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbCrewEcoData.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbCrewEcoData.IsBound = false;
            this._cbCrewEcoData.Location = new System.Drawing.Point(592, 142);
            this._cbCrewEcoData.Margin = new System.Windows.Forms.Padding(4);
            this._cbCrewEcoData.Name = "_cbCrewEcoData";
            this._cbCrewEcoData.Size = new System.Drawing.Size(196, 28);
            this._cbCrewEcoData.TabIndex = 4;
            this._cbCrewEcoData.Tag = "ECO";
            // 
            // _cbCrewCWData
            // 
            this._cbCrewCWData.AllowFocus = true;
            this._cbCrewCWData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbCrewCWData.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbCrewCWData.IsBound = false;
            this._cbCrewCWData.Location = new System.Drawing.Point(592, 96);
            this._cbCrewCWData.Margin = new System.Windows.Forms.Padding(4);
            this._cbCrewCWData.Name = "_cbCrewCWData";
            this._cbCrewCWData.Size = new System.Drawing.Size(196, 28);
            this._cbCrewCWData.TabIndex = 3;
            this._cbCrewCWData.Tag = "CWD";
            // 
            // _cbCrewTreeData
            // 
            this._cbCrewTreeData.AllowFocus = true;
            this._cbCrewTreeData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbCrewTreeData.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbCrewTreeData.IsBound = false;
            this._cbCrewTreeData.Location = new System.Drawing.Point(592, 52);
            this._cbCrewTreeData.Margin = new System.Windows.Forms.Padding(4);
            this._cbCrewTreeData.Name = "_cbCrewTreeData";
            this._cbCrewTreeData.Size = new System.Drawing.Size(196, 28);
            this._cbCrewTreeData.TabIndex = 2;
            this._cbCrewTreeData.Tag = "TREE";
            // 
            // _dtStartDate
            // 
            this._dtStartDate.AllowFocus = true;
            this._dtStartDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtStartDate.Location = new System.Drawing.Point(125, 25);
            this._dtStartDate.Margin = new System.Windows.Forms.Padding(4);
            this._dtStartDate.Name = "_dtStartDate";
            this._dtStartDate.Size = new System.Drawing.Size(169, 27);
            this._dtStartDate.TabIndex = 0;
            this._dtStartDate.Tag = "Survey Date";
            // 
            // _lblNotesToCrew
            // 
            this._lblNotesToCrew.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblNotesToCrew.Location = new System.Drawing.Point(25, 340);
            this._lblNotesToCrew.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblNotesToCrew.Name = "_lblNotesToCrew";
            this._lblNotesToCrew.Size = new System.Drawing.Size(83, 57);
            this._lblNotesToCrew.TabIndex = 33;
            this._lblNotesToCrew.Text = "Notes:";
            this._lblNotesToCrew.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCrewHelper1
            // 
            this._lblCrewHelper1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCrewHelper1.Location = new System.Drawing.Point(471, 232);
            this._lblCrewHelper1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCrewHelper1.Name = "_lblCrewHelper1";
            this._lblCrewHelper1.Size = new System.Drawing.Size(111, 20);
            this._lblCrewHelper1.TabIndex = 34;
            this._lblCrewHelper1.Text = "Helper:";
            this._lblCrewHelper1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCrewHelper2
            // 
            this._lblCrewHelper2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCrewHelper2.Location = new System.Drawing.Point(467, 276);
            this._lblCrewHelper2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCrewHelper2.Name = "_lblCrewHelper2";
            this._lblCrewHelper2.Size = new System.Drawing.Size(115, 20);
            this._lblCrewHelper2.TabIndex = 35;
            this._lblCrewHelper2.Text = "Helper:";
            this._lblCrewHelper2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCrewIntData
            // 
            this._lblCrewIntData.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCrewIntData.Location = new System.Drawing.Point(467, 190);
            this._lblCrewIntData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCrewIntData.Name = "_lblCrewIntData";
            this._lblCrewIntData.Size = new System.Drawing.Size(115, 20);
            this._lblCrewIntData.TabIndex = 36;
            this._lblCrewIntData.Text = "Succ. Int.:";
            this._lblCrewIntData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCrewEcoData
            // 
            this._lblCrewEcoData.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCrewEcoData.Location = new System.Drawing.Point(467, 144);
            this._lblCrewEcoData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCrewEcoData.Name = "_lblCrewEcoData";
            this._lblCrewEcoData.Size = new System.Drawing.Size(115, 27);
            this._lblCrewEcoData.TabIndex = 38;
            this._lblCrewEcoData.Text = "Ecology:";
            this._lblCrewEcoData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCrewCWData
            // 
            this._lblCrewCWData.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCrewCWData.Location = new System.Drawing.Point(467, 98);
            this._lblCrewCWData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCrewCWData.Name = "_lblCrewCWData";
            this._lblCrewCWData.Size = new System.Drawing.Size(115, 20);
            this._lblCrewCWData.TabIndex = 39;
            this._lblCrewCWData.Text = "CW Debris:";
            this._lblCrewCWData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCrewTreeData
            // 
            this._lblCrewTreeData.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCrewTreeData.Location = new System.Drawing.Point(467, 52);
            this._lblCrewTreeData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblCrewTreeData.Name = "_lblCrewTreeData";
            this._lblCrewTreeData.Size = new System.Drawing.Size(115, 20);
            this._lblCrewTreeData.TabIndex = 40;
            this._lblCrewTreeData.Text = "Tree:";
            this._lblCrewTreeData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblDisturbance
            // 
            this._lblDisturbance.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDisturbance.Location = new System.Drawing.Point(-1, 231);
            this._lblDisturbance.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblDisturbance.Name = "_lblDisturbance";
            this._lblDisturbance.Size = new System.Drawing.Size(113, 50);
            this._lblDisturbance.TabIndex = 41;
            this._lblDisturbance.Text = "Stand Disturbance:";
            this._lblDisturbance.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblStartDate
            // 
            this._lblStartDate.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStartDate.Location = new System.Drawing.Point(7, 5);
            this._lblStartDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblStartDate.Name = "_lblStartDate";
            this._lblStartDate.Size = new System.Drawing.Size(104, 47);
            this._lblStartDate.TabIndex = 46;
            this._lblStartDate.Tag = "Survey Start Date";
            this._lblStartDate.Text = "Survey Date:";
            this._lblStartDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _chkStemMap
            // 
            this._chkStemMap.AllowFocus = true;
            this._chkStemMap.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._chkStemMap.Enabled = false;
            this._chkStemMap.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._chkStemMap.Location = new System.Drawing.Point(-3, 286);
            this._chkStemMap.Margin = new System.Windows.Forms.Padding(4);
            this._chkStemMap.Name = "_chkStemMap";
            this._chkStemMap.Size = new System.Drawing.Size(141, 48);
            this._chkStemMap.TabIndex = 10;
            this._chkStemMap.Tag = "";
            this._chkStemMap.Text = "Stem Map Req.:";
            this._chkStemMap.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._chkStemMap.UseVisualStyleBackColor = true;
            this._chkStemMap.Visible = false;
            // 
            // _lblBgc
            // 
            this._lblBgc.AutoSize = true;
            this._lblBgc.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblBgc.Location = new System.Drawing.Point(67, 91);
            this._lblBgc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBgc.Name = "_lblBgc";
            this._lblBgc.Size = new System.Drawing.Size(44, 23);
            this._lblBgc.TabIndex = 50;
            this._lblBgc.Text = "BEC:";
            this._lblBgc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _txtComments
            // 
            this._txtComments.AllowFocus = true;
            this._txtComments.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtComments.Location = new System.Drawing.Point(116, 423);
            this._txtComments.Margin = new System.Windows.Forms.Padding(4);
            this._txtComments.Multiline = true;
            this._txtComments.Name = "_txtComments";
            this._txtComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtComments.Size = new System.Drawing.Size(672, 78);
            this._txtComments.TabIndex = 12;
            this._txtComments.Tag = "Comments";
            this._txtComments.Text = "---";
            // 
            // _lblComments
            // 
            this._lblComments.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblComments.Location = new System.Drawing.Point(4, 423);
            this._lblComments.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(104, 27);
            this._lblComments.TabIndex = 52;
            this._lblComments.Text = "Comments:";
            this._lblComments.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblToggleStatus
            // 
            this._lblToggleStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblToggleStatus.Location = new System.Drawing.Point(-3, 506);
            this._lblToggleStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new System.Drawing.Size(799, 37);
            this._lblToggleStatus.TabIndex = 55;
            this._lblToggleStatus.Tag = "Toggle Status";
            this._lblToggleStatus.Text = "Toggle Status";
            this._lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblEndDate
            // 
            this._lblEndDate.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblEndDate.Location = new System.Drawing.Point(5, 52);
            this._lblEndDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblEndDate.Name = "_lblEndDate";
            this._lblEndDate.Size = new System.Drawing.Size(104, 39);
            this._lblEndDate.TabIndex = 58;
            this._lblEndDate.Tag = "Survey End Date";
            this._lblEndDate.Text = "End Date:";
            this._lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _dtEndDate
            // 
            this._dtEndDate.AllowFocus = true;
            this._dtEndDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtEndDate.Location = new System.Drawing.Point(124, 59);
            this._dtEndDate.Margin = new System.Windows.Forms.Padding(4);
            this._dtEndDate.Name = "_dtEndDate";
            this._dtEndDate.Size = new System.Drawing.Size(169, 27);
            this._dtEndDate.TabIndex = 1;
            this._dtEndDate.Tag = "End Date";
            // 
            // _cbCrewHelper1
            // 
            this._cbCrewHelper1.AllowFocus = true;
            this._cbCrewHelper1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbCrewHelper1.IsBound = false;
            this._cbCrewHelper1.Location = new System.Drawing.Point(592, 231);
            this._cbCrewHelper1.Margin = new System.Windows.Forms.Padding(4);
            this._cbCrewHelper1.Name = "_cbCrewHelper1";
            this._cbCrewHelper1.Size = new System.Drawing.Size(196, 28);
            this._cbCrewHelper1.TabIndex = 6;
            this._cbCrewHelper1.Tag = "HELPER1";
            // 
            // _cbCrewHelper2
            // 
            this._cbCrewHelper2.AllowFocus = true;
            this._cbCrewHelper2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbCrewHelper2.IsBound = false;
            this._cbCrewHelper2.Location = new System.Drawing.Point(592, 276);
            this._cbCrewHelper2.Margin = new System.Windows.Forms.Padding(4);
            this._cbCrewHelper2.Name = "_cbCrewHelper2";
            this._cbCrewHelper2.Size = new System.Drawing.Size(196, 28);
            this._cbCrewHelper2.TabIndex = 7;
            this._cbCrewHelper2.Tag = "HELPER2";
            // 
            // _btnSiteAcess
            // 
            this._btnSiteAcess.AllowFocus = true;
            this._btnSiteAcess.Location = new System.Drawing.Point(9, 151);
            this._btnSiteAcess.Margin = new System.Windows.Forms.Padding(4);
            this._btnSiteAcess.Name = "_btnSiteAcess";
            this._btnSiteAcess.Size = new System.Drawing.Size(485, 76);
            this._btnSiteAcess.TabIndex = 8;
            this._btnSiteAcess.Text = "Types:TRUCK,ATV,HIKE Issues:OPL,OFL";
            this._btnSiteAcess.UseVisualStyleBackColor = true;
            // 
            // _lblSiteAccess
            // 
            this._lblSiteAccess.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSiteAccess.Location = new System.Drawing.Point(195, 127);
            this._lblSiteAccess.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblSiteAccess.Name = "_lblSiteAccess";
            this._lblSiteAccess.Size = new System.Drawing.Size(115, 20);
            this._lblSiteAccess.TabIndex = 60;
            this._lblSiteAccess.Text = "Site Access";
            this._lblSiteAccess.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // metadataLabel1
            // 
            this.metadataLabel1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.metadataLabel1.Location = new System.Drawing.Point(613, 17);
            this.metadataLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metadataLabel1.Name = "metadataLabel1";
            this.metadataLabel1.Size = new System.Drawing.Size(147, 20);
            this.metadataLabel1.TabIndex = 61;
            this.metadataLabel1.Text = "Crew Leaders";
            this.metadataLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CtrlVriHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.metadataLabel1);
            this.Controls.Add(this._lblSiteAccess);
            this.Controls.Add(this._btnSiteAcess);
            this.Controls.Add(this._cbCrewHelper2);
            this.Controls.Add(this._cbCrewHelper1);
            this.Controls.Add(this._dtEndDate);
            this.Controls.Add(this._lblEndDate);
            this.Controls.Add(this._lblToggleStatus);
            this.Controls.Add(this._txtComments);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._lblBgc);
            this.Controls.Add(this._chkStemMap);
            this.Controls.Add(this._cbDisturbance);
            this.Controls.Add(this._txtNotesToCrew);
            this.Controls.Add(this._lblBgcInfo);
            this.Controls.Add(this._cbCrewIntData);
            this.Controls.Add(this._cbCrewEcoData);
            this.Controls.Add(this._cbCrewCWData);
            this.Controls.Add(this._cbCrewTreeData);
            this.Controls.Add(this._dtStartDate);
            this.Controls.Add(this._lblNotesToCrew);
            this.Controls.Add(this._lblCrewHelper1);
            this.Controls.Add(this._lblCrewHelper2);
            this.Controls.Add(this._lblCrewIntData);
            this.Controls.Add(this._lblCrewEcoData);
            this.Controls.Add(this._lblCrewCWData);
            this.Controls.Add(this._lblCrewTreeData);
            this.Controls.Add(this._lblDisturbance);
            this.Controls.Add(this._lblStartDate);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CtrlVriHeader";
            this.Size = new System.Drawing.Size(800, 550);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Common.UI.ComboBoxes.MetadataComboBox _cbCrewCWData;
        private Common.UI.ComboBoxes.MetadataComboBox _cbCrewEcoData;
        private Common.UI.ComboBoxes.MetadataComboBox _cbCrewIntData;
        private Common.UI.ComboBoxes.MetadataComboBox _cbCrewTreeData;
        private Common.UI.ComboBoxes.CodeComboBox _cbDisturbance;
        private Common.UI.Checkboxes.MetadataCheckBox _chkStemMap;
        private Common.UI.DateTimePickers.MetadataDateTimePicker _dtStartDate;
        private Common.UI.Labels.MetadataLabel _lblBgc;
        private Common.UI.Labels.MetadataLabel _lblBgcInfo;
        private Common.UI.Labels.MetadataLabel _lblComments;
        private Common.UI.Labels.MetadataLabel _lblCrewCWData;
        private Common.UI.Labels.MetadataLabel _lblCrewEcoData;
        private Common.UI.Labels.MetadataLabel _lblCrewHelper1;
        private Common.UI.Labels.MetadataLabel _lblCrewHelper2;
        private Common.UI.Labels.MetadataLabel _lblCrewIntData;
        private Common.UI.Labels.MetadataLabel _lblCrewTreeData;
        private Common.UI.Labels.MetadataLabel _lblDisturbance;
        private Common.UI.Labels.MetadataLabel _lblNotesToCrew;
        private Common.UI.Labels.MetadataLabel _lblStartDate;
        private Common.UI.Labels.MetadataLabel _lblToggleStatus;
        private Common.UI.Textboxes.MetadataTextBox _txtComments;
        private Common.UI.Textboxes.MetadataTextBox _txtNotesToCrew;
        private Common.UI.Labels.MetadataLabel _lblEndDate;
        private Common.UI.DateTimePickers.MetadataDateTimePicker _dtEndDate;
        private Common.UI.ComboBoxes.MetadataComboBox _cbCrewHelper1;
        private Common.UI.ComboBoxes.MetadataComboBox _cbCrewHelper2;
        private Common.UI.Buttons.MetadataButton _btnSiteAcess;
        private Common.UI.Labels.MetadataLabel _lblSiteAccess;
        private Common.UI.Labels.MetadataLabel metadataLabel1;
    }
}
