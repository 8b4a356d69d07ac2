using System.Windows.Forms;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Panels;
using SYDAFEN.Common.UI.Textboxes;

namespace SYDAFEN.Common.UI.Dialogs.Domain
{
    partial class SiteEcosystemLocationDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ToolTipLabel lbTooltip;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this._lblMsg = new System.Windows.Forms.Label();
            this._tbSiteSeriesPercentage = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblSiteSeriesPercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLocation = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnCancel = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnOk = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._lblL5 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbL5 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblL4 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbL4 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblL3 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbL3 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblL2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbL2 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbL1 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbSNR = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbSMR = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblSMR = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSNR = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblL1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lbTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._lblMsg);
            this.panel1.Controls.Add(this._tbSiteSeriesPercentage);
            this.panel1.Controls.Add(this._lblSiteSeriesPercent);
            this.panel1.Controls.Add(this._lblLocation);
            this.panel1.Controls.Add(this._btnCancel);
            this.panel1.Controls.Add(this._btnOk);
            this.panel1.Controls.Add(this._lblL5);
            this.panel1.Controls.Add(this._cbL5);
            this.panel1.Controls.Add(this._lblL4);
            this.panel1.Controls.Add(this._cbL4);
            this.panel1.Controls.Add(this._lblL3);
            this.panel1.Controls.Add(this._cbL3);
            this.panel1.Controls.Add(this._lblL2);
            this.panel1.Controls.Add(this._cbL2);
            this.panel1.Controls.Add(this._cbL1);
            this.panel1.Controls.Add(this._cbSNR);
            this.panel1.Controls.Add(this._cbSMR);
            this.panel1.Controls.Add(this._lblSMR);
            this.panel1.Controls.Add(this._lblSNR);
            this.panel1.Controls.Add(this._lblL1);
            this.panel1.Location = new System.Drawing.Point(8, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 218);
            this.panel1.TabIndex = 2;
            // 
            // _lblMsg
            // 
            this._lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this._lblMsg.Location = new System.Drawing.Point(7, 159);
            this._lblMsg.Name = "_lblMsg";
            this._lblMsg.Size = new System.Drawing.Size(288, 23);
            this._lblMsg.TabIndex = 26;
            this._lblMsg.Text = "message";
            this._lblMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbSiteSeriesPercentage
            // 
            this._tbSiteSeriesPercentage.AllowFocus = true;
            this._tbSiteSeriesPercentage.Location = new System.Drawing.Point(34, 128);
            this._tbSiteSeriesPercentage.Name = "_tbSiteSeriesPercentage";
            this._tbSiteSeriesPercentage.Size = new System.Drawing.Size(92, 20);
            this._tbSiteSeriesPercentage.TabIndex = 2;
            // 
            // _lblSiteSeriesPercent
            // 
            this._lblSiteSeriesPercent.Location = new System.Drawing.Point(4, 131);
            this._lblSiteSeriesPercent.Name = "_lblSiteSeriesPercent";
            this._lblSiteSeriesPercent.Size = new System.Drawing.Size(25, 13);
            this._lblSiteSeriesPercent.TabIndex = 25;
            this._lblSiteSeriesPercent.Text = "%";
            this._lblSiteSeriesPercent.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblLocation
            // 
            this._lblLocation.Location = new System.Drawing.Point(43, 33);
            this._lblLocation.Name = "_lblLocation";
            this._lblLocation.Size = new System.Drawing.Size(73, 13);
            this._lblLocation.TabIndex = 24;
            this._lblLocation.Text = "Plot Centre";
            // 
            // _btnCancel
            // 
            this._btnCancel.AllowFocus = true;
            this._btnCancel.Location = new System.Drawing.Point(155, 188);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(79, 23);
            this._btnCancel.TabIndex = 9;
            this._btnCancel.Text = "Cancel";
            // 
            // _btnOk
            // 
            this._btnOk.AllowFocus = true;
            this._btnOk.Location = new System.Drawing.Point(30, 188);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(97, 23);
            this._btnOk.TabIndex = 8;
            this._btnOk.Text = "Ok (Esc)";
            // 
            // _lblL5
            // 
            this._lblL5.Location = new System.Drawing.Point(140, 133);
            this._lblL5.Name = "_lblL5";
            this._lblL5.Size = new System.Drawing.Size(19, 13);
            this._lblL5.TabIndex = 21;
            this._lblL5.Text = "L5";
            this._lblL5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbL5
            // 
            this._cbL5.AllowFocus = true;
            this._cbL5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbL5.IsBound = false;
            this._cbL5.Location = new System.Drawing.Point(167, 128);
            this._cbL5.Name = "_cbL5";
            this._cbL5.Size = new System.Drawing.Size(109, 21);
            this._cbL5.TabIndex = 7;
            // 
            // _lblL4
            // 
            this._lblL4.Location = new System.Drawing.Point(140, 103);
            this._lblL4.Name = "_lblL4";
            this._lblL4.Size = new System.Drawing.Size(19, 13);
            this._lblL4.TabIndex = 19;
            this._lblL4.Text = "L4";
            this._lblL4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbL4
            // 
            this._cbL4.AllowFocus = true;
            this._cbL4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbL4.IsBound = false;
            this._cbL4.Location = new System.Drawing.Point(167, 99);
            this._cbL4.Name = "_cbL4";
            this._cbL4.Size = new System.Drawing.Size(109, 21);
            this._cbL4.TabIndex = 6;
            // 
            // _lblL3
            // 
            this._lblL3.Location = new System.Drawing.Point(140, 74);
            this._lblL3.Name = "_lblL3";
            this._lblL3.Size = new System.Drawing.Size(19, 15);
            this._lblL3.TabIndex = 17;
            this._lblL3.Text = "L3";
            this._lblL3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbL3
            // 
            this._cbL3.AllowFocus = true;
            this._cbL3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbL3.IsBound = false;
            this._cbL3.Location = new System.Drawing.Point(167, 71);
            this._cbL3.Name = "_cbL3";
            this._cbL3.Size = new System.Drawing.Size(109, 21);
            this._cbL3.TabIndex = 5;
            // 
            // _lblL2
            // 
            this._lblL2.Location = new System.Drawing.Point(140, 47);
            this._lblL2.Name = "_lblL2";
            this._lblL2.Size = new System.Drawing.Size(19, 14);
            this._lblL2.TabIndex = 15;
            this._lblL2.Text = "L2";
            this._lblL2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbL2
            // 
            this._cbL2.AllowFocus = true;
            this._cbL2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbL2.IsBound = false;
            this._cbL2.Location = new System.Drawing.Point(167, 43);
            this._cbL2.Name = "_cbL2";
            this._cbL2.Size = new System.Drawing.Size(109, 21);
            this._cbL2.TabIndex = 4;
            // 
            // _cbL1
            // 
            this._cbL1.AllowFocus = true;
            this._cbL1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbL1.IsBound = false;
            this._cbL1.Location = new System.Drawing.Point(167, 15);
            this._cbL1.Name = "_cbL1";
            this._cbL1.Size = new System.Drawing.Size(109, 21);
            this._cbL1.TabIndex = 3;
            // 
            // _cbSNR
            // 
            this._cbSNR.AllowFocus = true;
            this._cbSNR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbSNR.IsBound = false;
            this._cbSNR.Location = new System.Drawing.Point(34, 99);
            this._cbSNR.Name = "_cbSNR";
            this._cbSNR.Size = new System.Drawing.Size(92, 21);
            this._cbSNR.TabIndex = 1;
            // 
            // _cbSMR
            // 
            this._cbSMR.AllowFocus = true;
            this._cbSMR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbSMR.IsBound = false;
            this._cbSMR.Location = new System.Drawing.Point(34, 71);
            this._cbSMR.Name = "_cbSMR";
            this._cbSMR.Size = new System.Drawing.Size(92, 21);
            this._cbSMR.TabIndex = 0;
            // 
            // _lblSMR
            // 
            this._lblSMR.Location = new System.Drawing.Point(-2, 76);
            this._lblSMR.Name = "_lblSMR";
            this._lblSMR.Size = new System.Drawing.Size(31, 13);
            this._lblSMR.TabIndex = 9;
            this._lblSMR.Text = "SMR";
            this._lblSMR.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblSNR
            // 
            this._lblSNR.Location = new System.Drawing.Point(-1, 102);
            this._lblSNR.Name = "_lblSNR";
            this._lblSNR.Size = new System.Drawing.Size(30, 13);
            this._lblSNR.TabIndex = 11;
            this._lblSNR.Text = "SNR";
            this._lblSNR.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblL1
            // 
            this._lblL1.Location = new System.Drawing.Point(140, 18);
            this._lblL1.Name = "_lblL1";
            this._lblL1.Size = new System.Drawing.Size(19, 13);
            this._lblL1.TabIndex = 13;
            this._lblL1.Text = "L1";
            this._lblL1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbTooltip
            // 
            this.lbTooltip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.ForeColor = System.Drawing.Color.White;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(314, 22);
            this.lbTooltip.TabIndex = 1;
            this.lbTooltip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SiteEcosystemLocationDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(315, 246);
            this.ControlBox = false;
            this.Controls.Add(this.lbTooltip);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SiteEcosystemLocationDlg";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.Panel panel1;
        private MetadataLabel _lblL5;
        private MetadataComboBox _cbL5;
        private MetadataLabel _lblL4;
        private MetadataComboBox _cbL4;
        private MetadataLabel _lblL3;
        private MetadataComboBox _cbL3;
        private MetadataLabel _lblL2;
        private MetadataComboBox _cbL2;
        private MetadataLabel _lblL1;
        private MetadataComboBox _cbL1;
        private MetadataLabel _lblSNR;
        private MetadataComboBox _cbSNR;
        private MetadataLabel _lblSMR;
        private MetadataComboBox _cbSMR;
        private MetadataButton _btnCancel;
        private MetadataButton _btnOk;
        private MetadataLabel _lblLocation;
        private MetadataTextBox _tbSiteSeriesPercentage;
        private MetadataLabel _lblSiteSeriesPercent;
        private System.Windows.Forms.Label _lblMsg;
    }
}
