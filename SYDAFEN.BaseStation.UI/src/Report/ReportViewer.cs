/*
 * Shows Crystal Reports for a list of report datasets through two linked drop-downs, one of site
 * visits and one of report titles. DisplayReportViewer fills the visit list from the generated
 * datasets. Choosing a visit fills the title list with that visit's distinct generated titles, and
 * choosing a title loads and shows its report file. The First, Last, Next and Prev buttons only
 * move SelectedIndex, so every load goes through the two change handlers. These share the static
 * dataset list and the current visit id, and the open ReportDocument is replaced on each report
 * and disposed on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using System.IO;
using SYDAFEN.Common.Utility;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Report
{
    public partial class ReportViewer : Form
    {
        public const string ReportViewerTitle = "SYDAFEN Report Viewer";
        /// <summary>
        /// Static, so every viewer instance shares whatever list was last passed to
        /// DisplayReportViewer, and both change handlers filter it.
        /// </summary>
        static IList<ReportManager.ReportDataset> _reportDatasets = new List<ReportManager.ReportDataset>();
        /// <summary>
        /// The report currently bound to the viewer; ShowReport disposes the one it replaces, and
        /// FormClosing disposes the last one.
        /// </summary>
        ReportDocument _cryRpt;
        ISettings _settings;

        Guid _currentVisitId;
        /// <summary>
        /// Visit whose titles are in cbSelectReport; a repeated selection of the same visit returns
        /// early. DisplayReportViewer resets it to Guid.Empty so the new data is always listed.
        /// </summary>
        Guid _lastReportSiteVisitId = Guid.Empty;

        private int CurrentReportIndex
        {
            get { return cbSelectReport.SelectedIndex; }
        }

        private int LastReportIndex
        {
            // Is -1 when the list is empty, and CurrentReportIndex is then also -1, so the Last
            // and Next buttons do nothing.
            get { return cbSelectReport.Items.Count - 1; }
        }

        public ReportViewer()
        {
            InitializeComponent();
            Text = ReportViewerTitle;
            btnNextReport.Click += btnNextReport_Click;
            btnPrevReport.Click += btnPrevReport_Click;
            btnPreviousSiteVisit.Click += btnPreviousSiteVisit_Click;
            btnNextSiteVisit.Click += btnNextSiteVisit_Click;
            btnFirstReport.Click += btnFirstReport_Click;
            btnLastReport.Click += btnLastReport_Click;
            btnFirstSite.Click += btnFirstSite_Click;
            btnLastSite.Click += btnLastSite_Click;
            FormClosing += ReportViewer_FormClosing;
        }

        /// <summary>
        /// Resolves ISettings from the injector on first access and caches it.
        /// </summary>
        ISettings Settings
        {
            get
            {
                return _settings ??
                       (_settings = Injector.Resolve<ISettings>());
            }
        }

        private void cbSiteVisits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSiteVisits.SelectedIndex < 0)
                return;

            // On a parse failure TryParse sets _currentVisitId to Guid.Empty and the handler
            // stops.
            if (!Guid.TryParse(cbSiteVisits.SelectedValue.ToString(), out _currentVisitId)) return;
            if (_lastReportSiteVisitId == _currentVisitId)
                return;

            // Detached so that clearing and refilling the titles does not load reports for
            // intermediate selections; it is attached again just before the final selection.
            cbSelectReport.SelectedValueChanged -= cbSelectReport_SelectedValueChanged;

            // Keeps the previous title so a visit change stays on the same report: if it sits at
            // index 2 in the new list, index 2 is chosen; if it is absent, IndexOf gives -1 and
            // index 0 is used.
            var selectedReport = cbSelectReport.SelectedItem;
            cbSelectReport.Items.Clear();
            _lastReportSiteVisitId = _currentVisitId;

            List<ReportManager.ReportDataset> dataSetsForCurrentVisit =
                _reportDatasets.Where(x =>
                                      x.SiteVisitId ==
                                      _currentVisitId &&
                                      x.IsGenerated).ToList();
            if (dataSetsForCurrentVisit.Any())
            {
                // A visit can have several datasets with one title, so each title is listed once.
                foreach (string title in dataSetsForCurrentVisit.Select(x => x.Title).Distinct())
                {
                    cbSelectReport.Items.Add(title);
                }

                int selectedIndex = selectedReport != null ? cbSelectReport.Items.IndexOf(selectedReport) : 0;
                if (selectedIndex < 0)
                    selectedIndex = 0;

                cbSelectReport.SelectedValueChanged += cbSelectReport_SelectedValueChanged;
                // Items were cleared, so the index moves from -1 and SelectedValueChanged loads
                // the report.
                cbSelectReport.SelectedIndex = selectedIndex;
            }           
        }

        private void btnFirstSite_Click(object sender, EventArgs e)
        {
            if (cbSiteVisits.SelectedIndex > 0)
                cbSiteVisits.SelectedIndex = 0;
        }

        /// <summary>
        /// With no visits, last is -1 and the index is left alone.
        /// </summary>
        private void btnLastSite_Click(object sender, EventArgs e)
        {
            var last = cbSiteVisits.Items.Count - 1;
            if (cbSiteVisits.SelectedIndex < last)
                cbSiteVisits.SelectedIndex = last;
        }

        private void btnNextSiteVisit_Click(object sender, EventArgs e)
        {
            if (cbSiteVisits.SelectedIndex < cbSiteVisits.Items.Count - 1)
                cbSiteVisits.SelectedIndex++;
        }

        private void btnPreviousSiteVisit_Click(object sender, EventArgs e)
        {
            if (cbSiteVisits.SelectedIndex > 0)
                cbSiteVisits.SelectedIndex--;
        }

        private void btnFirstReport_Click(object sender, EventArgs e)
        {
            if (CurrentReportIndex > 0)
                cbSelectReport.SelectedIndex = 0;
        }

        private void btnLastReport_Click(object sender, EventArgs e)
        {
            if (CurrentReportIndex != LastReportIndex)
                cbSelectReport.SelectedIndex = LastReportIndex;
        }

        private void btnNextReport_Click(object sender, EventArgs e)
        {
            if (CurrentReportIndex < LastReportIndex)
                cbSelectReport.SelectedIndex++;
        }

        private void btnPrevReport_Click(object sender, EventArgs e)
        {
            if (CurrentReportIndex > 0)
                cbSelectReport.SelectedIndex--;
        }

        /// <summary>
        /// Relies on _currentVisitId, which the visit handler sets before it fills this list.
        /// </summary>
        private void cbSelectReport_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cbSelectReport.SelectedIndex >= 0)
            {
                List<ReportManager.ReportDataset> dataSetsForCurrentVisit =
                    _reportDatasets.Where(x =>
                                          x.SiteVisitId ==
                                          _currentVisitId &&
                                          x.IsGenerated).ToList();

                // The selected title is looked up in this filtered list, and the first dataset with
                // that title is shown.
                var selectedDataset = dataSetsForCurrentVisit.FirstOrDefault(x => x.Title == cbSelectReport.SelectedItem as string);
                if (selectedDataset != null)
                {
                    ShowReport(selectedDataset);
                }
            }
        }

        /// <summary>
        /// Entry point that replaces the datasets and rebuilds the visit list, which in turn fills
        /// the report list.
        /// </summary>
        public void DisplayReportViewer(IList<ReportManager.ReportDataset> reportDatasets)
        {
            _reportDatasets = reportDatasets;
            cbSiteVisits.SelectedIndexChanged -= cbSiteVisits_SelectedIndexChanged;
            cbSiteVisits.DataSource = null;
            cbSiteVisits.Items.Clear();
            // The first visit's report list is built again from the new datasets.
            _lastReportSiteVisitId = Guid.Empty;
            // Site identifier, then measurement number, gives the visit list order.
            var distincted = _reportDatasets.Where(s => s.IsGenerated).OrderBy(x => x.SiteIdentifier).ThenBy(x => x.MeasurementNumber);
            var Cnt = distincted.Count();

            // A dataset for project P, site S1, measurement 3 is shown as "P S1 (3)"; Value
            // carries the visit id as text, which the visit handler parses back.
            List<ReportManager.ComboCodes> dcList = distincted.Select(a =>
                new ReportManager.ComboCodes()
                {
                    Description = a.ProjectName + " " + a.SiteIdentifier + " (" + a.MeasurementNumber + ")",
                    Value = a.SiteVisitId.ToString()
                }
            ).Distinct().ToList();
            // Attached before binding, so the first item that binding selects raises the handler
            // and lists that visit's reports.
            cbSiteVisits.SelectedIndexChanged += cbSiteVisits_SelectedIndexChanged;
            BindingSource siteVisit = new BindingSource { DataSource = dcList };
            cbSiteVisits.DisplayMember = "Description";
            cbSiteVisits.ValueMember = "Value";
            cbSiteVisits.DataSource = siteVisit.DataSource; 
        }

        void ReportViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the report document still bound when the form closes.
            if (_cryRpt != null)
            {
                _cryRpt.Close();
                _cryRpt.Dispose();
            }
        }

        /// <summary>
        /// Does nothing when the report file is missing. The new document is loaded, bound to data,
        /// given its GraphicsPath parameter and set as the viewer source before the previous one is
        /// closed, so the viewer never holds a disposed document.
        /// </summary>
        void ShowReport(ReportManager.ReportDataset data)
        {
            if (File.Exists(data.ReportFilename))
            {
                var previousReport = _cryRpt;
                _cryRpt = new ReportDocument();
                _cryRpt.Load(data.ReportFilename);
                _cryRpt.SetDataSource(data.Dataset);
                _cryRpt.SetParameterValue("GraphicsPath", data.GraphicsFolderName);
                crystalReportViewer1.ReportSource = _cryRpt;
                if (previousReport != null)
                {
                    previousReport.Close();
                    previousReport.Dispose();
                }
                crystalReportViewer1.Refresh();
                // Makes the form visible, so the first report shown also opens the viewer.
                Show();
            }
        }
    }
}
