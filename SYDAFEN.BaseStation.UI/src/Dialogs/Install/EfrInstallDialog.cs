/*
 * Shows install choices for the EFR: the two check boxes mirror their state into InstallSydafen
 * and InstallSqlCe, and the Install button sets Install before closing, so a caller reads the
 * three flags after the form closes.
 */
using System;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Dialogs.Install
{
  public partial class EfrInstallDialog : Form
  {
    public EfrInstallDialog()
    {
      InitializeComponent();

      _btnCancel.Click += OnBtnCancelClick;
      _btnInstall.Click += OnBtnInstallClick;
      _checkBoxSydafen.CheckStateChanged += OnIsmmCheckStateChanged;
      _checkBoxSqlCe.CheckStateChanged += OnSqlCeCheckStateChanged;
    }

    /// <summary>
    /// Stays false when the form is closed by Cancel or the title bar; only the Install button sets
    /// it.
    /// </summary>
    public bool Install { get; private set; }

    public bool InstallSydafen { get; private set; }

    public bool InstallSqlCe { get; private set; }

    private void OnBtnCancelClick(object sender, EventArgs e)
    {
      Close();
    }

    private void OnBtnInstallClick(object sender, EventArgs e)
    {
      Install = true;
      Close();
    }

    private void OnIsmmCheckStateChanged(object sender, EventArgs e)
    {
      InstallSydafen = _checkBoxSydafen.Checked;
    }

    private void OnSqlCeCheckStateChanged(object sender, EventArgs e)
    {
      InstallSqlCe = _checkBoxSqlCe.Checked;
    }

    #region IDisposable Implementation
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }
    #endregion
  }
}
