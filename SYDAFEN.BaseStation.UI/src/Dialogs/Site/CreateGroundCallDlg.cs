/*
 * Creates a new ground call site database and can make it current. The injected constructor opens
 * the ground call project and metadata repositories on databases named in settings. OnLoad binds
 * the projects to a read-only grid and wires the controls. Choosing a row and a call type and
 * typing a numeric call number drives EnableControls, which enables the action buttons only when
 * that number is not yet taken for the project and type. The buttons then call CreateSite alone,
 * or OpenSite, which creates the site, finds its metadata by file path, stores its site and visit
 * ids in the globals and closes the dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Grid.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.BaseStation.UI.Dialogs.Site
{
    /// <summary>
    /// Creates a ground call site (XGO observation or XGV vegetation call) under a ground call
    /// project, then opens it for data entry, goes home, or stays to create another.
    /// </summary>
    public class CreateGroundCallDlg : MetadataDialog
    {
        private readonly IDomainMetadataRepository _domainMetadataRepository;
        private readonly IGroundCallProjectRepository _groundCallProjectRepository;
        private readonly IViewManager _viewManager;
        private GroundCallProject _groundCallProject;
        private SitePurpose? _sitePurpose;

        private MetadataLabel _lblGroundCallProjects;
        private GroundCallProjectsGrid _dgvGroundCallProjects;
        private Label _lblSitePurpose;
        private MetadataRadioButton _rbXgo;
        private MetadataRadioButton _rbXg;
        private MetadataLabel _lblSiteName;
        private MetadataTextBox _tbSiteName;
        private MetadataButton _btnBeginDataEntry;
        private MetadataButton _btnExitToHome;
        private MetadataButton _btnCreateAnother;
        private MetadataButton _btnCancel;

        public CreateGroundCallDlg()
        {
            // Builds only the controls; the repositories and the view manager stay unset.
            InitializeComponent();
        }

        public CreateGroundCallDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
                                   IWaitCursor waitCursor, IToolTipChange toolTipChange, ILookupCache lookupCache,
                                   IViewMetadataProvider viewMetadataProvider, IActiveView activeView, ISettings settings,
                                   IGroundCallProjectRepository groundCallProjectRepository,
                                   IDomainMetadataRepository domainMetadataRepository, IViewManager viewManager)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            ControlBox = true;
            _groundCallProjectRepository = groundCallProjectRepository;
            // Both repositories are opened here, before OnLoad reads Projects and EnableControls
            // reads Metadata.
            _groundCallProjectRepository.Open(settings.GroundCallProjectsDatabase);
            _domainMetadataRepository = domainMetadataRepository;
            _domainMetadataRepository.Open(settings.MetadataDatabase);
            _viewManager = viewManager;
        }

        public override string View => "Create Ground Call";

        /// <summary>
        /// A call number already used by the chosen project and call type is not valid.
        /// </summary>
        private bool ValidSiteName
        {
            get
            {
                var siteName = _tbSiteName.Text == null ? string.Empty : _tbSiteName.Text.Trim();
                // Empty text, no chosen project or no call type count as valid here, because
                // EnableControls rejects those cases itself. Otherwise the name is invalid when
                // any metadata row with the same purpose and project already has this identifier.
                // If project P holds an XGO site 12, typing 12 with XGO checked fails and with XGV
                // checked passes. int.Parse needs numeric text, which EnableControls checks first.
                var valid = siteName.IsNullOrWhiteSpace() || _groundCallProject == null || !_sitePurpose.HasValue ||
                            _domainMetadataRepository.Metadata
                                .Where(metadata => metadata.SitePurpose == _sitePurpose && metadata.ProjectName == _groundCallProject.ProjectName)
                                .All(metadata => metadata.SiteIdentifier != int.Parse(siteName));
                if (!valid)
                {
                    // Reading this property also reports the clash in the tooltip, so any
                    // EnableControls call can set it.
                    _ToolTip.Set($"The site name, {siteName}, already exists for project {_groundCallProject.ProjectName}!", ErrorType.Error);
                }

                return valid;
            }
        }

        private void InitializeComponent()
        {
            _lblGroundCallProjects = new MetadataLabel { Location = new Point(12, 12), Size = new Size(240, 16), Name = "_lblGroundCallProjects", Text = "Ground Call Projects" };
            _dgvGroundCallProjects = new GroundCallProjectsGrid { Location = new Point(12, 30), Size = new Size(240, 180), Name = "_dgvGroundCallProjects", TabIndex = 1 };
            _lblSitePurpose = new Label { Location = new Point(270, 12), Size = new Size(100, 16), Text = "Call Type" };
            _rbXgo = new MetadataRadioButton { Location = new Point(270, 32), Size = new Size(80, 20), Name = "_rbXgo", Text = "XGO", TabIndex = 2 };
            _rbXg = new MetadataRadioButton { Location = new Point(270, 56), Size = new Size(80, 20), Name = "_rbXg", Text = "XGV", TabIndex = 3 };
            _lblSiteName = new MetadataLabel { Location = new Point(270, 88), Size = new Size(130, 16), Name = "_lblSiteName", Text = "Call Number" };
            _tbSiteName = new MetadataTextBox { Location = new Point(270, 106), Size = new Size(130, 21), Name = "_tbSiteName", TabIndex = 4 };
            _btnBeginDataEntry = new MetadataButton { Location = new Point(12, 224), Size = new Size(130, 30), Name = "_btnBeginDataEntry", Text = "Begin Data Entry", TabIndex = 5 };
            _btnExitToHome = new MetadataButton { Location = new Point(150, 224), Size = new Size(110, 30), Name = "_btnExitToHome", Text = "Exit to Home", TabIndex = 6 };
            _btnCreateAnother = new MetadataButton { Location = new Point(12, 260), Size = new Size(130, 30), Name = "_btnCreateAnother", Text = "Create Another", TabIndex = 7 };
            _btnCancel = new MetadataButton { Location = new Point(150, 260), Size = new Size(110, 30), Name = "_btnCancel", Text = "Cancel", TabIndex = 8 };

            SuspendLayout();
            Controls.AddRange(new Control[]
            {
                _lblGroundCallProjects, _dgvGroundCallProjects, _lblSitePurpose, _rbXgo, _rbXg, _lblSiteName, _tbSiteName,
                _btnBeginDataEntry, _btnExitToHome, _btnCreateAnother, _btnCancel
            });
            ClientSize = new Size(420, 304);
            Name = "CreateGroundCallDlg";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Create Ground Call";
            ResumeLayout(false);
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
            // XGO is the default, matching the radio button that OnLoad checks.
            _sitePurpose = SitePurpose.XGO;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The view metadata must be a CreateGroundCallViewMetadata or this cast throws; the
            // call number label and textbox share its SiteIdentifier entry.
            var metadata = (CreateGroundCallViewMetadata)_Metadata;
            _lblGroundCallProjects.SetMetadata(metadata.GroundCallProjectGrid);
            _dgvGroundCallProjects.SetMetadata(metadata.GroundCallProjectGrid);
            _rbXgo.SetMetadata(metadata.SitePurposeXgo);
            _rbXg.SetMetadata(metadata.SitePurposeXg);
            _btnBeginDataEntry.SetMetadata(metadata.BtnBeginDataEntry);
            _btnExitToHome.SetMetadata(metadata.BtnExitToHome);
            _btnCreateAnother.SetMetadata(metadata.BtnCreateAnother);
            _btnCancel.SetMetadata(metadata.BtnCancel);
            _lblSiteName.SetMetadata(metadata.SiteIdentifier);
            _tbSiteName.SetMetadata(metadata.SiteIdentifier);
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            _dgvGroundCallProjects.OnLoad();

            var groundCallProjects = new NotifiableCollection<GroundCallProject>();
            _groundCallProjectRepository.Projects.ForEach(groundCallProjects.Add);
            _dgvGroundCallProjects.BindSource(groundCallProjects);
            _dgvGroundCallProjects.ReadOnly = true;

            _rbXgo.Checked = true;
            // Checked is set before any CheckedChanged handler is attached, so the purpose is
            // synced by an explicit call.
            SetSitePurpose();

            // OpenSite always returns true and closes the dialog before the new view is shown.
            _btnBeginDataEntry.Click += (s, args) => { if (OpenSite()) _viewManager.SwitchToView<CtrlPlotClusterGroundCall>(); };
            _btnExitToHome.Click += (s, args) => { if (OpenSite()) _viewManager.ShowHomeView(); };
            // Create Another leaves the dialog open and re-evaluates the buttons for the current
            // entries.
            _btnCreateAnother.Click += (s, args) => { CreateSite(); EnableControls(); };
            _btnCancel.Click += (s, args) => Close();
            _tbSiteName.TextChanged += (s, args) => EnableControls();
            // Both handlers keep exactly one button checked. When the other button is found in the
            // same state, it is flipped, and its own handler then sees different states and stops.
            // Unchecking XGO while XGV is also unchecked checks XGV, so the purpose becomes XGV.
            _rbXgo.CheckedChanged += (s, args) => { if (_rbXgo.Checked == _rbXg.Checked) _rbXg.Checked = !_rbXgo.Checked; SetSitePurpose(); EnableControls(); };
            _rbXg.CheckedChanged += (s, args) => { if (_rbXgo.Checked == _rbXg.Checked) _rbXgo.Checked = !_rbXg.Checked; SetSitePurpose(); EnableControls(); };
            _dgvGroundCallProjects.CellEnter += (s, args) =>
            {
                // The project follows whichever row the cell cursor enters.
                _groundCallProject = (GroundCallProject)_dgvGroundCallProjects.Rows[args.RowIndex].DataBoundItem;
                EnableControls();
            };

            // The row made current while binding, before CellEnter was attached (the only row when one project is listed).
            _groundCallProject = _dgvGroundCallProjects.CurrentRow?.DataBoundItem as GroundCallProject;
            _dgvGroundCallProjects.Focus();
            EnableControls();
        }

        private void SetSitePurpose()
        {
            _sitePurpose = _rbXgo.Checked ? SitePurpose.XGO : SitePurpose.XGV;
        }

        private void EnableControls()
        {
            // The three actions share one condition. TryParse comes before ValidSiteName, so its
            // int.Parse never sees text like "abc"; such text just disables the buttons without a
            // tooltip.
            _btnBeginDataEntry.Enabled =
            _btnExitToHome.Enabled =
            _btnCreateAnother.Enabled = _sitePurpose.HasValue && _groundCallProject != null &&
                                        int.TryParse(_tbSiteName.Text, out _) && ValidSiteName;
        }

        private string CreateSite()
        {
            _ToolTip.Set($"Creating Ground Call Project {_groundCallProject.ProjectName}, Call Number {_tbSiteName.Text}...");
            _WaitCursor.Wait();
            // Only the first value that Create returns is kept, as the new site's file name.
            var fileName = _groundCallProjectRepository.Create(_groundCallProject, _sitePurpose.Value, int.Parse(_tbSiteName.Text)).First();
            _ToolTip.Set($"Ground Call Project {_groundCallProject.ProjectName}, Call Number {_tbSiteName.Text} Created!");
            _WaitCursor.Default();
            return fileName;
        }

        /// <summary>
        /// Creates the site and makes its visit the current one.
        /// </summary>
        private bool OpenSite()
        {
            var fileName = CreateSite();
            _WaitCursor.Wait();
            // Both ids are cleared before the lookup, so if Single throws because no row or
            // several rows have this path, no previous site stays current.
            _DataGlobal.SiteId = null;
            _Global.SiteVisitId = null;
            var domainMetadata = _domainMetadataRepository.Metadata.Single(meta => meta.Path == fileName);
            _DataGlobal.SiteId = domainMetadata.SiteId;
            _Global.SiteVisitId = domainMetadata.SiteVisitId;
            // The dialog closes before the caller switches view, and the wait cursor is reset
            // afterwards.
            Close();
            _WaitCursor.Default();
            return true;
        }
    }
}
