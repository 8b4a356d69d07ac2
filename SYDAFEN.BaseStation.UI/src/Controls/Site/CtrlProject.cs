/*
 * Builds a read-only grid of site databases and opens one of them. On load, LoadSites asks the
 * domain processor for its database paths and reads each path's metadata through the metadata
 * repository. It fills both Sites and the grid in the same sorted order. OpenSelectedSite maps the
 * current grid row back to Sites by index, stores that site visit id in the global state and shows
 * the home view. The double click, the Open button, Enter and F2 all lead to OpenSelectedSite.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    /// <summary>
    /// The site list: one row per site database in the databases folder, described by its
    /// metadata. Enter, F2, a double click or Open makes the chosen site visit current and goes to
    /// the home screen.
    /// </summary>
    public class CtrlProject : BaseControl
    {
        private readonly IDomainMetadataRepository _metadataRepository;
        private DataGridView _dgvSites;
        private Button _btnOpen;

        public CtrlProject(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            ILookupCache lookupCache,
            IDomainMetadataRepository metadataRepository)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache)
        {
            _metadataRepository = metadataRepository;
        }

        /// <summary>
        /// The rows shown, in order: the metadata of each site database the processor holds.
        /// </summary>
        public DomainMetadata[] Sites { get; private set; } = new DomainMetadata[0];

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            _dgvSites = new DataGridView
            {
                Dock = DockStyle.Fill,
                Name = "_dgvSites",
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            _dgvSites.Columns.Add("Project", "Project");
            _dgvSites.Columns.Add("Sample", "Sample #");
            _dgvSites.Columns.Add("Type", "Type");
            _dgvSites.Columns.Add("Polygon", "Polygon");
            _dgvSites.Columns.Add("Measurement", "Msr.");
            _dgvSites.Columns.Add("Status", "Status");
            _dgvSites.Columns.Add("LastModified", "Last Modified");
            _dgvSites.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OpenSelectedSite(); };

            _btnOpen = new Button { Dock = DockStyle.Bottom, Height = 32, Name = "_btnOpen", Text = "Open (Enter/F2)" };
            _btnOpen.Click += (s, e) => OpenSelectedSite();

            Controls.Add(_dgvSites);
            Controls.Add(_btnOpen);
            Name = "CtrlProject";
            ResumeLayout(false);
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
            base.OnLoad(sender, e);
            LoadSites();
            // The tooltip depends on Sites, so it is set only after LoadSites has filled it.
            _ToolTip.Set(Sites.Any() ? "Select a sample" : "There are no samples in the databases folder.");
            PostOnLoad();
        }

        private void LoadSites()
        {
            // Paths whose metadata comes back null are dropped. The rest are sorted by project
            // name, then by site identifier, so sites of one project appear in identifier order.
            Sites = _DomainProcessor.DatabasePaths
                .Select(path => _metadataRepository.GetMetadataUsingPath(path))
                .Where(metadata => metadata != null)
                .OrderBy(metadata => metadata.ProjectName).ThenBy(metadata => metadata.SiteIdentifier)
                .ToArray();

            _dgvSites.Rows.Clear();
            foreach (var metadata in Sites)
            {
                // The Type cell joins the site purpose code and the visit purpose code with a
                // space, and adds the PSP purpose code only when PspSitePurpose is set; codes A
                // and B with no PSP purpose read "A B".
                _dgvSites.Rows.Add(
                    metadata.ProjectName,
                    metadata.SiteIdentifier,
                    metadata.SitePurposeCode + " " + metadata.SiteVisitPurposeCode +
                        (metadata.PspSitePurpose != null ? " " + metadata.PspSitePurposeCode : string.Empty),
                    metadata.SiteVisitPolygonNumber,
                    metadata.SiteVisitNumber,
                    metadata.MeasurementStatus,
                    metadata.LastModifiedTime);
            }

            // With no sites the Open button is disabled, but Enter and F2 still reach
            // OpenSelectedSite and stop at its guard.
            _btnOpen.Enabled = Sites.Any();
        }

        private void OpenSelectedSite()
        {
            var row = _dgvSites.CurrentRow;
            // The row index is used directly as the Sites index, which relies on rows having been
            // added in Sites order, so it must fall inside the array.
            if (row == null || row.Index < 0 || row.Index >= Sites.Length)
            {
                return;
            }

            var metadata = Sites[row.Index];
            _WaitCursor.Wait();
            _Global.SiteVisitId = metadata.SiteVisitId;
            Log.Debug($"Opened Sample {metadata.ProjectName}-{metadata.SiteIdentifier} {metadata.SitePurposeCode}");
            ViewManager.ShowHomeView();
        }

        protected override bool OnEnterKey()
        {
            OpenSelectedSite();
            return true;
        }

        protected override bool OnF2()
        {
            OpenSelectedSite();
            return true;
        }
    }
}
