using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Panels;
using System.Drawing.Drawing2D;
using SYDAFEN.Common.UI.Dialogs;

namespace SYDAFEN.Mobile.UI.Forms.Tool
{
    public partial class FormStemMap : SYDAFEN.Common.UI.Forms.MetadataForm
    {
        #region Private Methods

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblCommand;
        private BasePanel panel;
        private MetadataLabel lblEscape;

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
            this.lblCommand = new System.Windows.Forms.Label();
            this.panel = new SYDAFEN.Common.UI.Panels.BasePanel();
            this.lblEscape = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.SuspendLayout();
            // 
            // lblCommand
            // 
            this.lblCommand.Location = new System.Drawing.Point(0, 0);
            this.lblCommand.Name = "lblCommand";
            this.lblCommand.Size = new System.Drawing.Size(100, 20);
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BackColor = System.Drawing.SystemColors.Control;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(240, 277);
            this.panel.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
            // 
            // lblEscape
            // 
            this.lblEscape.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEscape.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.lblEscape.Location = new System.Drawing.Point(0, 278);
            this.lblEscape.Name = "lblEscape";
            this.lblEscape.Size = new System.Drawing.Size(240, 18);
            this.lblEscape.Text = "1=Zoom In, 0=Zoom Out, 2=Home, 3=Center, Arrows to Pan";
            this.lblEscape.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FormStemMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.lblEscape);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormStemMap";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StemMap_KeyUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
