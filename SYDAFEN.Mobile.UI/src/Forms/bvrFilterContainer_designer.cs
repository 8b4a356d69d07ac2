/*
 * Lays out a borderless 640x480 form with a tooltip strip at the top and a panel holding a filter
 * text box, a caption and an apply button. No event handlers are attached here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYDAFEN.Mobile.UI.Forms
{
    public class bvrFilterContainer_designer : Form
    {
        private IContainer components = null;
        private Label lbTooltip;
        private TextBox _tbBvrFilter;
        private Label _lblFilter;
        private Button _btnApplyBvrFilter;
        private Panel _pnlFilter;

        public bvrFilterContainer_designer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        // Component Designer generated code
        private void InitializeComponent()
        {
            this.lbTooltip = new System.Windows.Forms.Label();
            this._tbBvrFilter = new System.Windows.Forms.TextBox();
            this._lblFilter = new System.Windows.Forms.Label();
            this._btnApplyBvrFilter = new System.Windows.Forms.Button();
            this._pnlFilter = new System.Windows.Forms.Panel();
            this._pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTooltip
            // 
            this.lbTooltip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbTooltip.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(640, 31);
            this.lbTooltip.Text = "tooltip";
            // 
            // _tbBvrFilter
            // 
            this._tbBvrFilter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbBvrFilter.Location = new System.Drawing.Point(9, 38);
            this._tbBvrFilter.Name = "_tbBvrFilter";
            this._tbBvrFilter.Size = new System.Drawing.Size(595, 38);
            this._tbBvrFilter.TabIndex = 0;
            this._tbBvrFilter.Text = "comma delimited list of BVRs to hide";
            // 
            // _lblFilter
            // 
            this._lblFilter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblFilter.Location = new System.Drawing.Point(8, 5);
            this._lblFilter.Name = "_lblFilter";
            this._lblFilter.Size = new System.Drawing.Size(611, 29);
            this._lblFilter.Text = "BVR Ignore List                                      (F1 to close/cancel)";
            // 
            // _btnApplyBvrFilter
            // 
            this._btnApplyBvrFilter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnApplyBvrFilter.Location = new System.Drawing.Point(9, 87);
            this._btnApplyBvrFilter.Name = "_btnApplyBvrFilter";
            this._btnApplyBvrFilter.Size = new System.Drawing.Size(595, 68);
            this._btnApplyBvrFilter.TabIndex = 1;
            this._btnApplyBvrFilter.TabStop = false;
            this._btnApplyBvrFilter.Text = "Apply F2";
            // 
            // _pnlFilter
            // 
            this._pnlFilter.Controls.Add(this._tbBvrFilter);
            this._pnlFilter.Controls.Add(this._lblFilter);
            this._pnlFilter.Controls.Add(this._btnApplyBvrFilter);
            this._pnlFilter.Location = new System.Drawing.Point(10, 176);
            this._pnlFilter.Name = "_pnlFilter";
            this._pnlFilter.Size = new System.Drawing.Size(622, 180);
            // 
            // bvrFilterContainer_designer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this._pnlFilter);
            this.Controls.Add(this.lbTooltip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "bvrFilterContainer_designer";
            this.Text = "layout for the BVR filter container";
            this._pnlFilter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
