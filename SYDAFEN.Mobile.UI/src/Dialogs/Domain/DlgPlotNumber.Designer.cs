using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Buttons;
namespace SYDAFEN.Mobile.UI.Dialogs.Domain
{
    partial class DlgPlotNumber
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
            this._btnOk = new MetadataButton();
            this._lblToolTip = new ToolTipLabel();
            this._btnCancel = new MetadataButton();
            this._lblPlotNumber = new MetadataLabel();
            this._cbPlotNumber = new SYDAFEN.Common.UI.ListBoxes.BaseListBox();
            this.SuspendLayout();
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(50, 149);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 30);
            this._btnOk.TabIndex = 5;
            this._btnOk.Text = "OK";
            // 
            // _lblToolTip
            // 
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblToolTip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(220, 15);
            this._lblToolTip.Text = "ToolTip";
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(155, 149);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 30);
            this._btnCancel.TabIndex = 6;
            this._btnCancel.Text = "Cancel";
            // 
            // _lblPlotNumber
            // 
            this._lblPlotNumber.Location = new System.Drawing.Point(16, 23);
            this._lblPlotNumber.Name = "_lblPlotNumber";
            this._lblPlotNumber.Size = new System.Drawing.Size(89, 20);
            this._lblPlotNumber.Text = "Plot Number:";
            this._lblPlotNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _cbPlotNumber
            // 
            this._cbPlotNumber.Location = new System.Drawing.Point(111, 23);
            this._cbPlotNumber.Name = "_cbPlotNumber";
            this._cbPlotNumber.Size = new System.Drawing.Size(60, 105);
            this._cbPlotNumber.TabIndex = 1;
            // 
            // DlgPlotNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(220, 179);
            this.Controls.Add(this._cbPlotNumber);
            this.Controls.Add(this._lblPlotNumber);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._btnOk);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DlgPlotNumber";
            this.Text = "Select Plot Number";
            this.ResumeLayout(false);

        }

        #endregion

        private MetadataButton _btnOk;
        private ToolTipLabel _lblToolTip;
        private MetadataButton _btnCancel;
        private MetadataLabel _lblPlotNumber;
        private SYDAFEN.Common.UI.ListBoxes.BaseListBox _cbPlotNumber;
    }
}
