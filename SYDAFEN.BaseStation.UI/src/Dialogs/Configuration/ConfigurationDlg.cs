/*
 * Shows a two-row settings form and writes it back on OK. The constructor fills a printer combo
 * with an empty entry plus every installed printer. It then loads the printer name from the
 * injected IUserSettings and the filter from Settings.Default. OnOkClick copies both fields back
 * and saves Settings.Default, and the OK button's DialogResult then closes the form. Cancel writes
 * nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Properties;

namespace SYDAFEN.BaseStation.UI.Dialogs.Configuration
{
    /// <summary>
    /// Edits the per-user settings: the report printer (picked from the installed printers or
    /// named) and the BVR exclusion filter (validation ids, separated by commas, left out of the
    /// results).
    /// </summary>
    public class ConfigurationDlg : Form
    {
        private readonly IUserSettings _settings;
        /// <summary>
        /// DropDown style lets the user type a printer name that is not in the list, not only pick
        /// one.
        /// </summary>
        private readonly ComboBox _cbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Width = 360 };
        private readonly TextBox _tbBvrFilter = new TextBox { Width = 360 };

        public ConfigurationDlg(IUserSettings settings)
        {
            _settings = settings;

            Text = "Configuration";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 130);

            // With two columns the table fills left to right, so each AddRow call puts its label
            // in the 130-pixel column and its control in the stretching one.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, "Printer", _cbPrinter);
            AddRow(table, "BVR exclusion filter", _tbBvrFilter);

            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOk.Click += OnOkClick;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Controls.Add(table);
            Controls.Add(buttons);

            // The leading empty item lets the user choose no printer.
            _cbPrinter.Items.Add(string.Empty);
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                _cbPrinter.Items.Add(printer);
            }

            _cbPrinter.Text = _settings.PrinterName ?? string.Empty;
            _tbBvrFilter.Text = Settings.Default.BvrExclusionfilter;
        }

        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Only the printer name is trimmed; clearing the combo stores an empty string, not
            // null.
            _settings.PrinterName = _cbPrinter.Text.Trim();
            Settings.Default.BvrExclusionfilter = _tbBvrFilter.Text;
            Settings.Default.Save();
        }
    }
}
