using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Dialogs.Core;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    /// <summary>
    /// The butt rot guide table: the length deducted for butt rot by the share of the stump
    /// diameter the rot takes, the same quarters the defect calculator applies to a Butt Rot
    /// Guide deduction.
    /// </summary>
    public class ButtRottGuide : MetadataDialog
    {
        public ButtRottGuide()
        {
            Text = "Butt Rot Guide Table";
            ClientSize = new Size(360, 170);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            var table = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };
            table.Columns.Add("Rot diameter / stump diameter", 200);
            table.Columns.Add("Length deducted (m)", 140);
            table.Items.Add(new ListViewItem(new[] { "up to 1/4", "0.2" }));
            table.Items.Add(new ListViewItem(new[] { "over 1/4 to 1/2", "0.4" }));
            table.Items.Add(new ListViewItem(new[] { "over 1/2 to 3/4", "1.2" }));
            table.Items.Add(new ListViewItem(new[] { "over 3/4 to 1", "2.4" }));

            var close = new Button { Text = "Close (Esc)", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.Add(table);
            Controls.Add(close);
            CancelButton = close;
        }
    }
}
