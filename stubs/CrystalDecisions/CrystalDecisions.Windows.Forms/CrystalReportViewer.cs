// Stands in for Crystal Reports' CrystalDecisions.Windows.Forms.CrystalReportViewer: shows the report
// set as ReportSource (a ReportDocument) as its title and parameters above one grid tab per table.
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    public class CrystalReportViewer : UserControl
    {
        private readonly Label _heading = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly TabControl _tables = new TabControl { Dock = DockStyle.Fill };

        public CrystalReportViewer()
        {
            Controls.Add(_tables);
            Controls.Add(_heading);
        }

        public object ReportSource { get; set; }

        public int ActiveViewIndex { get; set; }

        /// <summary>
        /// ShowGroupTreeButton, ShowLogo, ShowParameterPanelButton and ToolPanelView are only
        /// stored in this stub and change nothing on screen, while the real viewer uses them to
        /// shape its toolbar and side panel.
        /// </summary>
        public bool ShowGroupTreeButton { get; set; }

        public bool ShowLogo { get; set; }

        public bool ShowParameterPanelButton { get; set; }

        public ToolPanelViewType ToolPanelView { get; set; }

        /// <summary>Shows the current ReportSource again.</summary>
        public override void Refresh()
        {
            _tables.TabPages.Clear();
            var report = ReportSource as ReportDocument;
            _heading.Text = report == null ? string.Empty
                : string.Join("\n", new[] { report.Title }.Concat(report.Parameters.Select(p => p.Name + ": " + p.Value)));
            if (report?.Data != null)
            {
                foreach (DataTable table in report.Data.Tables)
                {
                    var page = new TabPage(table.TableName + " (" + table.Rows.Count + ")");
                    page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = table });
                    _tables.TabPages.Add(page);
                }
            }

            base.Refresh();
        }
    }
}
