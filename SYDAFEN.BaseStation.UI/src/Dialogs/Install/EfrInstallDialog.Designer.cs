using System.ComponentModel;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Dialogs.Install
{
  public partial class EfrInstallDialog
  {
    private System.Windows.Forms.Button _btnCancel;
    private System.Windows.Forms.Button _btnInstall;
    private System.Windows.Forms.CheckBox _checkBoxSydafen;
    private System.Windows.Forms.CheckBox _checkBoxSqlCe;
    private System.Windows.Forms.Label _lblSelectMessage;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private readonly IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      _checkBoxSqlCe = new System.Windows.Forms.CheckBox();
      _lblSelectMessage = new System.Windows.Forms.Label();
      _btnCancel = new System.Windows.Forms.Button();
      _btnInstall = new System.Windows.Forms.Button();
      _checkBoxSydafen = new System.Windows.Forms.CheckBox();
      SuspendLayout();
      //
      // _checkBoxSqlCe
      //
      _checkBoxSqlCe.AutoSize = true;
      _checkBoxSqlCe.Location = new System.Drawing.Point(68, 40);
      _checkBoxSqlCe.Name = "_checkBoxSqlCe";
      _checkBoxSqlCe.Size = new System.Drawing.Size(148, 17);
      _checkBoxSqlCe.TabIndex = 0;
      _checkBoxSqlCe.Text = "Sql Compact Environment";
      _checkBoxSqlCe.UseVisualStyleBackColor = true;
      //
      // _lblSelectMessage
      //
      _lblSelectMessage.AutoSize = true;
      _lblSelectMessage.Location = new System.Drawing.Point(1, 9);
      _lblSelectMessage.Name = "_lblSelectMessage";
      _lblSelectMessage.Size = new System.Drawing.Size(286, 13);
      _lblSelectMessage.TabIndex = 1;
      _lblSelectMessage.Text = "Please select the items you would like to install on the EFR.";
      //
      // _btnCancel
      //
      _btnCancel.Location = new System.Drawing.Point(157, 102);
      _btnCancel.Name = "_btnCancel";
      _btnCancel.Size = new System.Drawing.Size(75, 23);
      _btnCancel.TabIndex = 3;
      _btnCancel.Text = "Cancel";
      _btnCancel.UseVisualStyleBackColor = true;
      //
      // _btnInstall
      //
      _btnInstall.Location = new System.Drawing.Point(53, 102);
      _btnInstall.Name = "_btnInstall";
      _btnInstall.Size = new System.Drawing.Size(75, 23);
      _btnInstall.TabIndex = 4;
      _btnInstall.Text = "Install";
      _btnInstall.UseVisualStyleBackColor = true;
      //
      // _checkBoxSydafen
      //
      _checkBoxSydafen.AutoSize = true;
      _checkBoxSydafen.Location = new System.Drawing.Point(68, 63);
      _checkBoxSydafen.Name = "_checkBoxSydafen";
      _checkBoxSydafen.Size = new System.Drawing.Size(52, 17);
      _checkBoxSydafen.TabIndex = 5;
      _checkBoxSydafen.Text = "SYDAFEN";
      _checkBoxSydafen.UseVisualStyleBackColor = true;
      //
      // EfrInstallDialog
      //
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(284, 144);
      Controls.Add(_checkBoxSydafen);
      Controls.Add(_btnInstall);
      Controls.Add(_btnCancel);
      Controls.Add(_lblSelectMessage);
      Controls.Add(_checkBoxSqlCe);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "EfrInstallDialog";
      Text = "EFR Install";
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
