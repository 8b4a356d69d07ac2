namespace SYDAFEN.BaseStation.UI.Dialogs.Domain
{
    public partial class PlotNumberDlg
    {
        private System.ComponentModel.IContainer components = null;



        private void InitializeComponent()
        {
            this._lblPlotNumber = new Common.UI.Labels.MetadataLabel();
            this._btnCancel = new Common.UI.Buttons.MetadataButton();
            this._btnOk = new Common.UI.Buttons.MetadataButton();
            this._cbPlotNumber = new Common.UI.ListBoxes.BaseListBox();
            this.SuspendLayout();
            // 
            // _lblPlotNumber
            // 
            this._lblPlotNumber.AutoSize = true;
            this._lblPlotNumber.Location = new System.Drawing.Point(17, 15);
            this._lblPlotNumber.Name = "_lblPlotNumber";
            this._lblPlotNumber.Size = new System.Drawing.Size(68, 13);
            this._lblPlotNumber.TabIndex = 3;
            this._lblPlotNumber.Text = "Plot Number:";
            // 
            // _btnCancel
            // 
            this._btnCancel.AllowFocus = true;
            this._btnCancel.Location = new System.Drawing.Point(100, 70);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(63, 23);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOk
            // 
            this._btnOk.AllowFocus = true;
            this._btnOk.Location = new System.Drawing.Point(13, 70);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(63, 23);
            this._btnOk.TabIndex = 1;
            this._btnOk.Text = "OK";
            this._btnOk.UseVisualStyleBackColor = true;
            // 
            // _cbPlotNumber
            // 
            this._cbPlotNumber.FormattingEnabled = true;
            this._cbPlotNumber.Location = new System.Drawing.Point(91, 12);
            this._cbPlotNumber.Name = "_cbPlotNumber";
            this._cbPlotNumber.Size = new System.Drawing.Size(63, 60);
            this._cbPlotNumber.TabIndex = 0;
            // 
            // PlotNumberDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(176, 106);
            this.ControlBox = false;
            this.Controls.Add(this._lblPlotNumber);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._cbPlotNumber);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlotNumberDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Plot Number";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Common.UI.ListBoxes.BaseListBox _cbPlotNumber;
        private Common.UI.Buttons.MetadataButton _btnOk;
        private Common.UI.Buttons.MetadataButton _btnCancel;
        private Common.UI.Labels.MetadataLabel _lblPlotNumber;
    }
}
