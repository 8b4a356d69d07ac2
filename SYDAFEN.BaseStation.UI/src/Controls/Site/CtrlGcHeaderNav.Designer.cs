namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    partial class CtrlGcHeaderNav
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            _btnTpGps = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            _cbCrewTreeData = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _dtStartDate = new SYDAFEN.Common.UI.DateTimePickers.MetadataDateTimePicker();
            _lblCrewHelper1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblCrewHelper2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblCrewTreeData = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblStartDate = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _cbCrewHelper1 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _cbCrewHelper2 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _tbTiePointToIpcDistance = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            _tbTiePointtoIpcAzimuth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            _lblAzimRefPt = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _cbTiePointGpsType = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _lblGpsType = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblDist2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblBearingDistToFirstPoint = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblTiePointGpsCoord = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _cbCallType = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _cbProject = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _lblCallType = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblProject = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _txtComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            _lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _btnLocation = new SYDAFEN.Common.UI.Buttons.LocationButton();
            _lblLocation = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblSiteAccess = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _btnSiteAcess = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            SuspendLayout();
            // 
            // _btnTpGps
            // 
            _btnTpGps.AllowFocus = true;
            _btnTpGps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _btnTpGps.Location = new System.Drawing.Point(163, 209);
            _btnTpGps.Margin = new System.Windows.Forms.Padding(4);
            _btnTpGps.Name = "_btnTpGps";
            _btnTpGps.Size = new System.Drawing.Size(424, 43);
            _btnTpGps.TabIndex = 11;
            _btnTpGps.Text = "Not Set";
            // 
            // _cbCrewTreeData
            // 
            _cbCrewTreeData.AllowFocus = true;
            _cbCrewTreeData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cbCrewTreeData.Font = new System.Drawing.Font("Segoe UI", 9F);
            _cbCrewTreeData.IsBound = false;
            _cbCrewTreeData.Location = new System.Drawing.Point(444, 75);
            _cbCrewTreeData.Name = "_cbCrewTreeData";
            _cbCrewTreeData.Size = new System.Drawing.Size(148, 23);
            _cbCrewTreeData.TabIndex = 5;
            _cbCrewTreeData.Tag = "TREE";
            // 
            // _dtStartDate
            // 
            _dtStartDate.AllowFocus = true;
            _dtStartDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            _dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            _dtStartDate.Location = new System.Drawing.Point(106, 75);
            _dtStartDate.Name = "_dtStartDate";
            _dtStartDate.Size = new System.Drawing.Size(240, 23);
            _dtStartDate.TabIndex = 2;
            _dtStartDate.Tag = "Survey Date";
            // 
            // _lblCrewHelper1
            // 
            _lblCrewHelper1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblCrewHelper1.Location = new System.Drawing.Point(353, 105);
            _lblCrewHelper1.Name = "_lblCrewHelper1";
            _lblCrewHelper1.Size = new System.Drawing.Size(83, 16);
            _lblCrewHelper1.TabIndex = 34;
            _lblCrewHelper1.Text = "Helper:";
            _lblCrewHelper1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCrewHelper2
            // 
            _lblCrewHelper2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblCrewHelper2.Location = new System.Drawing.Point(350, 133);
            _lblCrewHelper2.Name = "_lblCrewHelper2";
            _lblCrewHelper2.Size = new System.Drawing.Size(86, 16);
            _lblCrewHelper2.TabIndex = 35;
            _lblCrewHelper2.Text = "Helper:";
            _lblCrewHelper2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCrewTreeData
            // 
            _lblCrewTreeData.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblCrewTreeData.Location = new System.Drawing.Point(350, 75);
            _lblCrewTreeData.Name = "_lblCrewTreeData";
            _lblCrewTreeData.Size = new System.Drawing.Size(86, 16);
            _lblCrewTreeData.TabIndex = 40;
            _lblCrewTreeData.Text = "Tree:";
            _lblCrewTreeData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblStartDate
            // 
            _lblStartDate.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblStartDate.Location = new System.Drawing.Point(5, 77);
            _lblStartDate.Name = "_lblStartDate";
            _lblStartDate.Size = new System.Drawing.Size(92, 21);
            _lblStartDate.TabIndex = 46;
            _lblStartDate.Tag = "Survey Start Date";
            _lblStartDate.Text = "Survey Date:";
            _lblStartDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbCrewHelper1
            // 
            _cbCrewHelper1.AllowFocus = true;
            _cbCrewHelper1.Font = new System.Drawing.Font("Segoe UI", 9F);
            _cbCrewHelper1.IsBound = false;
            _cbCrewHelper1.Location = new System.Drawing.Point(444, 104);
            _cbCrewHelper1.Name = "_cbCrewHelper1";
            _cbCrewHelper1.Size = new System.Drawing.Size(148, 23);
            _cbCrewHelper1.TabIndex = 6;
            _cbCrewHelper1.Tag = "HELPER1";
            // 
            // _cbCrewHelper2
            // 
            _cbCrewHelper2.AllowFocus = true;
            _cbCrewHelper2.Font = new System.Drawing.Font("Segoe UI", 9F);
            _cbCrewHelper2.IsBound = false;
            _cbCrewHelper2.Location = new System.Drawing.Point(444, 133);
            _cbCrewHelper2.Name = "_cbCrewHelper2";
            _cbCrewHelper2.Size = new System.Drawing.Size(148, 23);
            _cbCrewHelper2.TabIndex = 7;
            _cbCrewHelper2.Tag = "HELPER2";
            // 
            // _tbTiePointToIpcDistance
            // 
            _tbTiePointToIpcDistance.AllowFocus = true;
            _tbTiePointToIpcDistance.Font = new System.Drawing.Font("Segoe UI", 9F);
            _tbTiePointToIpcDistance.Location = new System.Drawing.Point(242, 168);
            _tbTiePointToIpcDistance.Name = "_tbTiePointToIpcDistance";
            _tbTiePointToIpcDistance.Size = new System.Drawing.Size(50, 23);
            _tbTiePointToIpcDistance.TabIndex = 9;
            _tbTiePointToIpcDistance.Tag = "Set Offset GPS Location Distance";
            // 
            // _tbTiePointtoIpcAzimuth
            // 
            _tbTiePointtoIpcAzimuth.AllowFocus = true;
            _tbTiePointtoIpcAzimuth.Font = new System.Drawing.Font("Segoe UI", 9F);
            _tbTiePointtoIpcAzimuth.Location = new System.Drawing.Point(186, 168);
            _tbTiePointtoIpcAzimuth.Name = "_tbTiePointtoIpcAzimuth";
            _tbTiePointtoIpcAzimuth.Size = new System.Drawing.Size(50, 23);
            _tbTiePointtoIpcAzimuth.TabIndex = 8;
            _tbTiePointtoIpcAzimuth.Tag = "Set Offset GPS Location Azimuth";
            // 
            // _lblAzimRefPt
            // 
            _lblAzimRefPt.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblAzimRefPt.Location = new System.Drawing.Point(186, 146);
            _lblAzimRefPt.Name = "_lblAzimRefPt";
            _lblAzimRefPt.Size = new System.Drawing.Size(50, 19);
            _lblAzimRefPt.TabIndex = 68;
            _lblAzimRefPt.Text = "Azim";
            _lblAzimRefPt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _cbTiePointGpsType
            // 
            _cbTiePointGpsType.AllowFocus = true;
            _cbTiePointGpsType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            _cbTiePointGpsType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            _cbTiePointGpsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cbTiePointGpsType.DropDownWidth = 225;
            _cbTiePointGpsType.Font = new System.Drawing.Font("Segoe UI", 9F);
            _cbTiePointGpsType.IsBound = false;
            _cbTiePointGpsType.ItemHeight = 15;
            _cbTiePointGpsType.Location = new System.Drawing.Point(378, 167);
            _cbTiePointGpsType.Name = "_cbTiePointGpsType";
            _cbTiePointGpsType.Size = new System.Drawing.Size(214, 23);
            _cbTiePointGpsType.TabIndex = 10;
            _cbTiePointGpsType.TabStop = false;
            _cbTiePointGpsType.Tag = "Set GPS TrackingType";
            // 
            // _lblGpsType
            // 
            _lblGpsType.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblGpsType.Location = new System.Drawing.Point(296, 168);
            _lblGpsType.Name = "_lblGpsType";
            _lblGpsType.Size = new System.Drawing.Size(71, 19);
            _lblGpsType.TabIndex = 65;
            _lblGpsType.Text = "GPS Type:";
            _lblGpsType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblDist2
            // 
            _lblDist2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblDist2.Location = new System.Drawing.Point(242, 149);
            _lblDist2.Name = "_lblDist2";
            _lblDist2.Size = new System.Drawing.Size(50, 19);
            _lblDist2.TabIndex = 69;
            _lblDist2.Text = "Dist.";
            _lblDist2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblBearingDistToFirstPoint
            // 
            _lblBearingDistToFirstPoint.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblBearingDistToFirstPoint.Location = new System.Drawing.Point(4, 169);
            _lblBearingDistToFirstPoint.Name = "_lblBearingDistToFirstPoint";
            _lblBearingDistToFirstPoint.Size = new System.Drawing.Size(174, 19);
            _lblBearingDistToFirstPoint.TabIndex = 67;
            _lblBearingDistToFirstPoint.Text = "Bearing && Dist to First Point:";
            _lblBearingDistToFirstPoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblTiePointGpsCoord
            // 
            _lblTiePointGpsCoord.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblTiePointGpsCoord.Location = new System.Drawing.Point(15, 221);
            _lblTiePointGpsCoord.Name = "_lblTiePointGpsCoord";
            _lblTiePointGpsCoord.Size = new System.Drawing.Size(141, 20);
            _lblTiePointGpsCoord.TabIndex = 71;
            _lblTiePointGpsCoord.Text = "Tie Point Coordinates:";
            _lblTiePointGpsCoord.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbCallType
            // 
            _cbCallType.AllowFocus = true;
            _cbCallType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cbCallType.Font = new System.Drawing.Font("Segoe UI", 9F);
            _cbCallType.IsBound = false;
            _cbCallType.Location = new System.Drawing.Point(444, 39);
            _cbCallType.Name = "_cbCallType";
            _cbCallType.Size = new System.Drawing.Size(148, 23);
            _cbCallType.TabIndex = 4;
            _cbCallType.Tag = "TREE";
            // 
            // _cbProject
            // 
            _cbProject.AllowFocus = true;
            _cbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cbProject.Font = new System.Drawing.Font("Segoe UI", 9F);
            _cbProject.IsBound = false;
            _cbProject.Location = new System.Drawing.Point(106, 39);
            _cbProject.Name = "_cbProject";
            _cbProject.Size = new System.Drawing.Size(240, 23);
            _cbProject.TabIndex = 1;
            _cbProject.Tag = "TREE";
            // 
            // _lblCallType
            // 
            _lblCallType.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblCallType.Location = new System.Drawing.Point(353, 38);
            _lblCallType.Name = "_lblCallType";
            _lblCallType.Size = new System.Drawing.Size(86, 23);
            _lblCallType.TabIndex = 74;
            _lblCallType.Tag = "Call Type";
            _lblCallType.Text = "Call Type:";
            _lblCallType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblProject
            // 
            _lblProject.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblProject.Location = new System.Drawing.Point(5, 39);
            _lblProject.Name = "_lblProject";
            _lblProject.Size = new System.Drawing.Size(86, 23);
            _lblProject.TabIndex = 75;
            _lblProject.Tag = "Project";
            _lblProject.Text = "Project:";
            _lblProject.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _txtComments
            // 
            _txtComments.AllowFocus = true;
            _txtComments.Font = new System.Drawing.Font("Segoe UI", 9F);
            _txtComments.Location = new System.Drawing.Point(88, 268);
            _txtComments.Multiline = true;
            _txtComments.Name = "_txtComments";
            _txtComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            _txtComments.Size = new System.Drawing.Size(505, 143);
            _txtComments.TabIndex = 12;
            _txtComments.Tag = "Comments";
            _txtComments.Text = "---";
            // 
            // _lblComments
            // 
            _lblComments.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblComments.Location = new System.Drawing.Point(-2, 306);
            _lblComments.Name = "_lblComments";
            _lblComments.Size = new System.Drawing.Size(78, 23);
            _lblComments.TabIndex = 77;
            _lblComments.Text = "Comments:";
            _lblComments.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _btnLocation
            // 
            _btnLocation.AllowFocus = true;
            _btnLocation.Codes = null;
            _btnLocation.Location = new System.Drawing.Point(106, 114);
            _btnLocation.Name = "_btnLocation";
            _btnLocation.Size = new System.Drawing.Size(118, 26);
            _btnLocation.TabIndex = 3;
            _btnLocation.Tag = "_btnTypeicalEco";
            _btnLocation.Text = "Location?";
            _btnLocation.UseVisualStyleBackColor = true;
            // 
            // _lblLocation
            // 
            _lblLocation.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblLocation.Location = new System.Drawing.Point(8, 118);
            _lblLocation.Name = "_lblLocation";
            _lblLocation.Size = new System.Drawing.Size(92, 21);
            _lblLocation.TabIndex = 78;
            _lblLocation.Tag = "Survey Start Date";
            _lblLocation.Text = "Survey Date:";
            _lblLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblSiteAccess
            // 
            _lblSiteAccess.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblSiteAccess.Location = new System.Drawing.Point(14, 12);
            _lblSiteAccess.Name = "_lblSiteAccess";
            _lblSiteAccess.Size = new System.Drawing.Size(86, 16);
            _lblSiteAccess.TabIndex = 79;
            _lblSiteAccess.Text = "Site Access";
            _lblSiteAccess.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _btnSiteAcess
            // 
            _btnSiteAcess.AllowFocus = true;
            _btnSiteAcess.Location = new System.Drawing.Point(106, 8);
            _btnSiteAcess.Name = "_btnSiteAcess";
            _btnSiteAcess.Size = new System.Drawing.Size(481, 25);
            _btnSiteAcess.TabIndex = 0;
            _btnSiteAcess.Text = "Types:TRUCK,ATV,HIKE Issues:OPL,OFL";
            _btnSiteAcess.UseVisualStyleBackColor = true;
            // 
            // CtrlGcHeaderNav
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(_btnSiteAcess);
            Controls.Add(_lblSiteAccess);
            Controls.Add(_lblLocation);
            Controls.Add(_btnLocation);
            Controls.Add(_txtComments);
            Controls.Add(_lblComments);
            Controls.Add(_lblProject);
            Controls.Add(_lblCallType);
            Controls.Add(_cbProject);
            Controls.Add(_cbCallType);
            Controls.Add(_lblTiePointGpsCoord);
            Controls.Add(_tbTiePointToIpcDistance);
            Controls.Add(_tbTiePointtoIpcAzimuth);
            Controls.Add(_lblAzimRefPt);
            Controls.Add(_cbTiePointGpsType);
            Controls.Add(_lblGpsType);
            Controls.Add(_lblDist2);
            Controls.Add(_lblBearingDistToFirstPoint);
            Controls.Add(_cbCrewHelper2);
            Controls.Add(_cbCrewHelper1);
            Controls.Add(_cbCrewTreeData);
            Controls.Add(_dtStartDate);
            Controls.Add(_lblCrewHelper1);
            Controls.Add(_lblCrewHelper2);
            Controls.Add(_lblCrewTreeData);
            Controls.Add(_lblStartDate);
            Controls.Add(_btnTpGps);
            Name = "CtrlGcHeaderNav";
            Size = new System.Drawing.Size(604, 447);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnTpGps;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbCrewTreeData;
        private SYDAFEN.Common.UI.DateTimePickers.MetadataDateTimePicker _dtStartDate;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCrewHelper1;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCrewHelper2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCrewTreeData;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblStartDate;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbCrewHelper1;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbCrewHelper2;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTiePointToIpcDistance;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTiePointtoIpcAzimuth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAzimRefPt;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbTiePointGpsType;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblGpsType;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDist2;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblBearingDistToFirstPoint;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTiePointGpsCoord;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbCallType;
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbProject;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblCallType;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblProject;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _txtComments;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblComments;
        private SYDAFEN.Common.UI.Buttons.LocationButton _btnLocation;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblLocation;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSiteAccess;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnSiteAcess;
    }
}
