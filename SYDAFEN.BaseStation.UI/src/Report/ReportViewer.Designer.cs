using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Report
{
    partial class ReportViewer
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNextReport = new System.Windows.Forms.Button();
            this.btnPrevReport = new System.Windows.Forms.Button();
            this.cbSelectReport = new System.Windows.Forms.ComboBox();
            this.crystalReportViewer1 = new CrystalReportViewer();
            this.btnPreviousSiteVisit = new System.Windows.Forms.Button();
            this.btnNextSiteVisit = new System.Windows.Forms.Button();
            this.cbSiteVisits = new System.Windows.Forms.ComboBox();
            this.btnFirstSite = new System.Windows.Forms.Button();
            this.btnFirstReport = new System.Windows.Forms.Button();
            this.btnLastSite = new System.Windows.Forms.Button();
            this.btnLastReport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnNextReport
            // 
            this.btnNextReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextReport.Location = new System.Drawing.Point(967, 38);
            this.btnNextReport.Margin = new System.Windows.Forms.Padding(4);
            this.btnNextReport.Name = "btnNextReport";
            this.btnNextReport.Size = new System.Drawing.Size(128, 28);
            this.btnNextReport.TabIndex = 9;
            this.btnNextReport.Text = "Next Report";
            this.btnNextReport.UseVisualStyleBackColor = true;
            // 
            // btnPrevReport
            // 
            this.btnPrevReport.Location = new System.Drawing.Point(5, 36);
            this.btnPrevReport.Margin = new System.Windows.Forms.Padding(4);
            this.btnPrevReport.Name = "btnPrevReport";
            this.btnPrevReport.Size = new System.Drawing.Size(128, 28);
            this.btnPrevReport.TabIndex = 5;
            this.btnPrevReport.Text = "Prev Report";
            this.btnPrevReport.UseVisualStyleBackColor = true;
            // 
            // cbSelectReport
            // 
            this.cbSelectReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSelectReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectReport.FormattingEnabled = true;
            this.cbSelectReport.Location = new System.Drawing.Point(196, 37);
            this.cbSelectReport.Margin = new System.Windows.Forms.Padding(4);
            this.cbSelectReport.Name = "cbSelectReport";
            this.cbSelectReport.Size = new System.Drawing.Size(707, 24);
            this.cbSelectReport.TabIndex = 7;
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 71);
            this.crystalReportViewer1.Margin = new System.Windows.Forms.Padding(4);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ShowGroupTreeButton = false;
            this.crystalReportViewer1.ShowLogo = false;
            this.crystalReportViewer1.ShowParameterPanelButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(1105, 683);
            this.crystalReportViewer1.TabIndex = 10;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // btnPreviousSiteVisit
            // 
            this.btnPreviousSiteVisit.Location = new System.Drawing.Point(5, 1);
            this.btnPreviousSiteVisit.Margin = new System.Windows.Forms.Padding(4);
            this.btnPreviousSiteVisit.Name = "btnPreviousSiteVisit";
            this.btnPreviousSiteVisit.Size = new System.Drawing.Size(128, 28);
            this.btnPreviousSiteVisit.TabIndex = 0;
            this.btnPreviousSiteVisit.Text = "Prev SiteVisit";
            this.btnPreviousSiteVisit.UseVisualStyleBackColor = true;
            // 
            // btnNextSiteVisit
            // 
            this.btnNextSiteVisit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextSiteVisit.Location = new System.Drawing.Point(967, 2);
            this.btnNextSiteVisit.Margin = new System.Windows.Forms.Padding(4);
            this.btnNextSiteVisit.Name = "btnNextSiteVisit";
            this.btnNextSiteVisit.Size = new System.Drawing.Size(128, 28);
            this.btnNextSiteVisit.TabIndex = 4;
            this.btnNextSiteVisit.Text = "Next SiteVisit";
            this.btnNextSiteVisit.UseVisualStyleBackColor = true;
            // 
            // cbSiteVisits
            // 
            this.cbSiteVisits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSiteVisits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSiteVisits.FormattingEnabled = true;
            this.cbSiteVisits.Location = new System.Drawing.Point(196, 2);
            this.cbSiteVisits.Margin = new System.Windows.Forms.Padding(4);
            this.cbSiteVisits.Name = "cbSiteVisits";
            this.cbSiteVisits.Size = new System.Drawing.Size(707, 24);
            this.cbSiteVisits.TabIndex = 2;
            // 
            // btnFirstSite
            // 
            this.btnFirstSite.Location = new System.Drawing.Point(141, 2);
            this.btnFirstSite.Margin = new System.Windows.Forms.Padding(4);
            this.btnFirstSite.Name = "btnFirstSite";
            this.btnFirstSite.Size = new System.Drawing.Size(47, 28);
            this.btnFirstSite.TabIndex = 1;
            this.btnFirstSite.Text = "First";
            this.btnFirstSite.UseVisualStyleBackColor = true;
            // 
            // btnFirstReport
            // 
            this.btnFirstReport.Location = new System.Drawing.Point(141, 36);
            this.btnFirstReport.Margin = new System.Windows.Forms.Padding(4);
            this.btnFirstReport.Name = "btnFirstReport";
            this.btnFirstReport.Size = new System.Drawing.Size(47, 28);
            this.btnFirstReport.TabIndex = 6;
            this.btnFirstReport.Text = "First";
            this.btnFirstReport.UseVisualStyleBackColor = true;
            // 
            // btnLastSite
            // 
            this.btnLastSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLastSite.Location = new System.Drawing.Point(912, 2);
            this.btnLastSite.Margin = new System.Windows.Forms.Padding(4);
            this.btnLastSite.Name = "btnLastSite";
            this.btnLastSite.Size = new System.Drawing.Size(47, 28);
            this.btnLastSite.TabIndex = 3;
            this.btnLastSite.Text = "Last";
            this.btnLastSite.UseVisualStyleBackColor = true;
            // 
            // btnLastReport
            // 
            this.btnLastReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLastReport.Location = new System.Drawing.Point(912, 37);
            this.btnLastReport.Margin = new System.Windows.Forms.Padding(4);
            this.btnLastReport.Name = "btnLastReport";
            this.btnLastReport.Size = new System.Drawing.Size(47, 28);
            this.btnLastReport.TabIndex = 8;
            this.btnLastReport.Text = "Last";
            this.btnLastReport.UseVisualStyleBackColor = true;
            // 
            // ReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1105, 754);
            this.Controls.Add(this.btnLastReport);
            this.Controls.Add(this.btnLastSite);
            this.Controls.Add(this.btnFirstReport);
            this.Controls.Add(this.btnFirstSite);
            this.Controls.Add(this.cbSiteVisits);
            this.Controls.Add(this.btnNextSiteVisit);
            this.Controls.Add(this.btnPreviousSiteVisit);
            this.Controls.Add(this.crystalReportViewer1);
            this.Controls.Add(this.btnPrevReport);
            this.Controls.Add(this.btnNextReport);
            this.Controls.Add(this.cbSelectReport);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ReportViewer";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report Viewer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion

        private Button btnNextReport;
        private Button btnPrevReport;
        private ComboBox cbSelectReport;
        private CrystalReportViewer crystalReportViewer1;
        private Button btnPreviousSiteVisit;
        private Button btnNextSiteVisit;
        private ComboBox cbSiteVisits;
        private Button btnFirstSite;
        private Button btnFirstReport;
        private Button btnLastSite;
        private Button btnLastReport;
    }
}
