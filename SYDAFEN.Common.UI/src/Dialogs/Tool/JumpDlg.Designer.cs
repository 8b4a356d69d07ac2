using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    partial class JumpDlg
    {
        private readonly System.ComponentModel.IContainer components = null;

        private ToolTipLabel lbTooltip;

        private MetadataTextBox _tbJumpTarget;
        private MetadataLabel metadataLabel1;
        private MetadataTextBox _tbSectorTarget;
        private MetadataLabel metadataLabel2;
        private MetadataLabel metadataLabel3;
        private MetadataLabel metadataLabel4;
        public System.Windows.Forms.Panel panel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._tbJumpTarget = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.metadataLabel1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbSectorTarget = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.metadataLabel2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.metadataLabel3 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.metadataLabel4 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTooltip
            // 
            this.lbTooltip.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbTooltip.ForeColor = System.Drawing.Color.White;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(347, 18);
            this.lbTooltip.TabIndex = 14;
            this.lbTooltip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbJumpTarget
            // 
            this._tbJumpTarget.Location = new System.Drawing.Point(133, 20);
            this._tbJumpTarget.Name = "_tbJumpTarget";
            this._tbJumpTarget.Size = new System.Drawing.Size(42, 20);
            this._tbJumpTarget.Text = "999";
            this._tbJumpTarget.TabIndex = 15;
            // 
            // metadataLabel1
            // 
            this.metadataLabel1.AutoSize = true;
            this.metadataLabel1.Location = new System.Drawing.Point(38, 23);
            this.metadataLabel1.Name = "metadataLabel1";
            this.metadataLabel1.Size = new System.Drawing.Size(75, 13);
            this.metadataLabel1.TabIndex = 16;
            this.metadataLabel1.Text = "Tree Number :";
            // 
            // _tbSectorTarget
            // 
            this._tbSectorTarget.Location = new System.Drawing.Point(133, 71);
            this._tbSectorTarget.Name = "_tbSectorTarget";
            this._tbSectorTarget.Size = new System.Drawing.Size(42, 20);
            this._tbSectorTarget.TabIndex = 17;
            this._tbSectorTarget.Text = "999";
            this._tbSectorTarget.Multiline = true;
            // 
            // metadataLabel2
            // 
            this.metadataLabel2.AutoSize = true;
            this.metadataLabel2.Location = new System.Drawing.Point(29, 74);
            this.metadataLabel2.Name = "metadataLabel2";
            this.metadataLabel2.Size = new System.Drawing.Size(84, 13);
            this.metadataLabel2.TabIndex = 18;
            this.metadataLabel2.Text = "Sector Number :";
            // 
            // metadataLabel3
            // 
            this.metadataLabel3.AutoSize = true;
            this.metadataLabel3.Location = new System.Drawing.Point(54, 50);
            this.metadataLabel3.Name = "metadataLabel3";
            this.metadataLabel3.Size = new System.Drawing.Size(23, 13);
            this.metadataLabel3.TabIndex = 19;
            this.metadataLabel3.Text = "OR";
            // 
            // metadataLabel4
            // 
            this.metadataLabel4.AutoSize = true;
            this.metadataLabel4.Location = new System.Drawing.Point(32, 102);
            this.metadataLabel4.Name = "metadataLabel4";
            this.metadataLabel4.Size = new System.Drawing.Size(125, 13);
            this.metadataLabel4.TabIndex = 20;
            this.metadataLabel4.Text = "and then press Enter";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.metadataLabel4);
            this.panel1.Controls.Add(this.metadataLabel3);
            this.panel1.Controls.Add(this.metadataLabel2);
            this.panel1.Controls.Add(this.metadataLabel1);
            this.panel1.Controls.Add(this._tbSectorTarget);
            this.panel1.Controls.Add(this._tbJumpTarget);
            this.panel1.Location = new System.Drawing.Point(61, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 158);
            this.panel1.TabIndex = 21;
            // 
            // JumpDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(329, 292);
            this.ControlBox = false;
            this.Controls.Add(this.lbTooltip);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "JumpDlg";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
