/*
 * A borderless dialog lets the user pick a ground call project in a grid, choose the XGO or XGV
 * call type with two radio buttons and type a numeric call number, then creates that site through
 * the project repository. The constructor opens both repositories from paths in settings. OnLoad
 * binds the grid and presets XGO before attaching any handlers. After that, each input change
 * reruns EnableControls, which gates the three action buttons. Begin Data Entry and Exit to Home
 * create the site, store its site and visit ids globally, close the dialog and change view, while
 * Create Another creates a site and leaves the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Mobile.UI.Forms.Site;

namespace SYDAFEN.Mobile.UI.Dialogs.Site
{
    public class DlgCreateGroundCall : MetadataDialog
    {
        private IContainer components;

        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbSiteName;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblSiteName;
        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblToolTip;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnBeginDataEntry;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnExitToHome;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnCreateAnother;
        private SYDAFEN.Common.UI.Buttons.MetadataButton _btnCancel;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblGroundCallProjects;
        private SYDAFEN.Common.Grid.Site.GroundCallProjectsGrid _dgvGroundCallProjects;
        private SYDAFEN.Common.UI.Buttons.MetadataRadioButton _rbXgo;
        private SYDAFEN.Common.UI.Buttons.MetadataRadioButton _rbXg;
        private Label _lblSitePurpose;

        private readonly IDomainMetadataRepository _domainMetadataRepository;
        private readonly IGroundCallProjectRepository _groundCallProjectRepository;
        private readonly ISettings _settings;

        /// <summary>
        /// Row bound to the grid cell last entered; null until the user enters a grid cell.
        /// </summary>
        private GroundCallProject _groundCallProject;
        /// <summary>
        /// Null until Initialize presets XGO; afterwards SetSitePurpose keeps it matched to the
        /// radio buttons.
        /// </summary>
        private SitePurpose? _sitePurpose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls only; event handlers are attached later by SetUpEvents,
        /// so setting values here fires none of them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgCreateGroundCall));
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._tbSiteName = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblSiteName = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnBeginDataEntry = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnCreateAnother = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnExitToHome = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._btnCancel = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._lblGroundCallProjects = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dgvGroundCallProjects = new SYDAFEN.Common.Grid.Site.GroundCallProjectsGrid();
            this._rbXgo = new SYDAFEN.Common.UI.Buttons.MetadataRadioButton();
            this._rbXg = new SYDAFEN.Common.UI.Buttons.MetadataRadioButton();
            this._lblSitePurpose = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._dgvGroundCallProjects)).BeginInit();
            this.SuspendLayout();
            // 
            // _tbSiteName
            // 
            this._tbSiteName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbSiteName.Location = new System.Drawing.Point(183, 120);
            this._tbSiteName.Name = "_tbSiteName";
            this._tbSiteName.Size = new System.Drawing.Size(125, 21);
            this._tbSiteName.TabIndex = 4;
            this._tbSiteName.Text = "";
            // 
            // _lblSiteName
            // 
            this._lblSiteName.Location = new System.Drawing.Point(160, 95);
            this._lblSiteName.Name = "_lblSiteName";
            this._lblSiteName.Size = new System.Drawing.Size(125, 16);
            this._lblSiteName.Text = "Cumul";
            // 
            // _lblToolTip
            // 
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblToolTip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(320, 15);
            this._lblToolTip.Text = "ToolTip";
            // 
            // _btnBeginDataEntry
            // 
            this._btnBeginDataEntry.Location = new System.Drawing.Point(30, 170);
            this._btnBeginDataEntry.Name = "_btnBeginDataEntry";
            this._btnBeginDataEntry.Size = new System.Drawing.Size(125, 30);
            this._btnBeginDataEntry.TabIndex = 5;
            this._btnBeginDataEntry.Text = "Begin Data Entry";
            // 
            // _btnExitToHome
            // 
            this._btnExitToHome.Location = new System.Drawing.Point(200, 170);
            this._btnExitToHome.Name = "_btnExitToHome";
            this._btnExitToHome.Size = new System.Drawing.Size(100, 30);
            this._btnExitToHome.TabIndex = 6;
            this._btnExitToHome.Text = "Exit to Home";
            // 
            // _btnCreateAnother
            // 
            this._btnCreateAnother.Location = new System.Drawing.Point(30, 205);
            this._btnCreateAnother.Name = "_btnCreateAnother";
            this._btnCreateAnother.Size = new System.Drawing.Size(125, 30);
            this._btnCreateAnother.TabIndex = 7;
            this._btnCreateAnother.Text = "Create Another";
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(200, 205);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(100, 30);
            this._btnCancel.TabIndex = 8;
            this._btnCancel.Text = "Cancel";
            // 
            // _lblGroundCallProjects
            // 
            this._lblGroundCallProjects.Location = new System.Drawing.Point(25, 19);
            this._lblGroundCallProjects.Name = "_lblGroundCallProjects";
            this._lblGroundCallProjects.Size = new System.Drawing.Size(200, 16);
            this._lblGroundCallProjects.Text = "Ground Call Projects";
            // 
            // _dgvGroundCallProjects
            // 
            this._dgvGroundCallProjects.BackColor = System.Drawing.Color.Black;
            this._dgvGroundCallProjects.ContextMenuShowing = false;
            this._dgvGroundCallProjects.Location = new System.Drawing.Point(36, 35);
            this._dgvGroundCallProjects.Name = "_dgvGroundCallProjects";
            this._dgvGroundCallProjects.Size = new System.Drawing.Size(200, 140);
            this._dgvGroundCallProjects.TabIndex = 1;
            // 
            // _rbXgo
            // 
            this._rbXgo.Location = new System.Drawing.Point(183, 41);
            this._rbXgo.Name = "_rbXgo";
            this._rbXgo.Size = new System.Drawing.Size(66, 20);
            this._rbXgo.TabIndex = 2;
            this._rbXgo.Text = "XGO";
            // 
            // _rbXg
            // 
            this._rbXg.Location = new System.Drawing.Point(183, 68);
            this._rbXg.Name = "_rbXg";
            this._rbXg.Size = new System.Drawing.Size(53, 20);
            this._rbXg.TabIndex = 3;
            this._rbXg.Text = "XGV";
            // 
            // _lblSitePurpose
            // 
            this._lblSitePurpose.Location = new System.Drawing.Point(183, 19);
            this._lblSitePurpose.Name = "_lblSitePurpose";
            this._lblSitePurpose.Size = new System.Drawing.Size(100, 20);
            this._lblSitePurpose.Text = "Call Type";
            // 
            // DlgCreateGroundCall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(320, 240);
            this.Controls.Add(this._lblSitePurpose);
            this.Controls.Add(this._rbXg);
            this.Controls.Add(this._rbXgo);
            this.Controls.Add(this._dgvGroundCallProjects);
            this.Controls.Add(this._lblGroundCallProjects);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._btnBeginDataEntry);
            this.Controls.Add(this._btnExitToHome);
            this.Controls.Add(this._btnCreateAnother);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._lblSiteName);
            this.Controls.Add(this._tbSiteName);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DlgCreateGroundCall";
            this.Text = "Create Ground Call";
            ((System.ComponentModel.ISupportInitialize)(this._dgvGroundCallProjects)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lays out the controls without repositories or settings, so the repository-backed members
        /// cannot run on an instance made this way.
        /// </summary>
        public DlgCreateGroundCall()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controls are built in Initialize, not here; this constructor only stores dependencies
        /// and opens the repositories.
        /// </summary>
        public DlgCreateGroundCall(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, 
                                   IWaitCursor waitCursor, IToolTipChange toolTipChange, ILookupCache lookupCache, 
                                   IViewMetadataProvider viewMetadataProvider, IActiveView activeView, ISettings settings, 
                                   IGroundCallProjectRepository groundCallProjectRepository, 
                                   IDomainMetadataRepository domainMetadataRepository, IViewManager viewManager)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, lookupCache, activeView, viewMetadataProvider)
        {
            _settings = settings;

            _groundCallProjectRepository = groundCallProjectRepository;
            // Opening must happen before BindSource reads Projects and before ValidSiteName or
            // OpenSite read Metadata.
            _groundCallProjectRepository.Open(_settings.GroundCallProjectsDatabase);

            _domainMetadataRepository = domainMetadataRepository;
            _domainMetadataRepository.Open(_settings.MetadataDatabase);

            ViewManager = viewManager;
        }

        /// <summary>
        /// False only when a metadata entry for the selected project and call type already has this
        /// number as its identifier; for example, with XGO entry 12 stored for the chosen project,
        /// typing "12" gives false and shows the error tooltip, while "13" gives true.
        /// </summary>
        private bool ValidSiteName
        {
            get
            {
                String siteName = _tbSiteName.Text == null ? String.Empty : _tbSiteName.Text.Trim();

                // The check passes while any input is missing, so an empty box, no selected
                // project or no call type never shows the duplicate error; EnableControls blocks
                // those cases separately. Int32.Parse runs only when the project has metadata for
                // this call type; EnableControls reads this only for text that is a valid Int32.
                var valid = siteName.IsNullOrWhiteSpace() || _groundCallProject == null || !_sitePurpose.HasValue ||
                            _domainMetadataRepository.Metadata.Where(
                                metadata => metadata.SitePurpose == _sitePurpose
                                    && metadata.ProjectName == _groundCallProject.ProjectName)
                                              .All(metadata => metadata.SiteIdentifier != Int32.Parse(siteName));

                if (!valid && _groundCallProject != null && !siteName.IsNullOrWhiteSpace())
                {
                    _ToolTip.Set(String.Format("The site name, {0}, already exists for project {1}!", siteName, _groundCallProject.ProjectName), ErrorType.Error);
                }

                return valid;
            }
        }

        public override string View
        {
            get { return "Create Ground Call"; }
        }

        /// <summary>
        /// Copies the repository's projects into a new NotifiableCollection and binds the grid to
        /// that copy.
        /// </summary>
        private void BindSource()
        {
             NotifiableCollection<GroundCallProject> groundCallProjects = new NotifiableCollection<GroundCallProject>();
            _groundCallProjectRepository.Projects.ForEach(groundCallProjects.Add);
            _dgvGroundCallProjects.BindSource(groundCallProjects);
        }

        /// <summary>
        /// Parses the text with Int32.Parse, so it must only run while EnableControls has the
        /// buttons enabled; returns the first file name the repository reports for the new site.
        /// </summary>
        private String CreateSite()
        {
            _ToolTip.Set(String.Format("Creating Ground Call Project {0}, Call Number {1}...", _groundCallProject.ProjectName, _tbSiteName.Text));
            _WaitCursor.Wait();

            // First throws if Create returns no file names.
            var fileName = _groundCallProjectRepository.Create(_groundCallProject, _sitePurpose.Value, Int32.Parse(_tbSiteName.Text)).First();

            _ToolTip.Set(String.Format("Ground Call Project {0}, Call Number {1} Created!", _groundCallProject.ProjectName, _tbSiteName.Text));
            _WaitCursor.Default();

            return fileName;
        }

        /// <summary>
        /// The TryParse test comes first and short-circuits, so for text such as "abc" all three
        /// buttons are disabled and ValidSiteName, whose Int32.Parse would throw, is never
        /// evaluated.
        /// </summary>
        private void EnableControls()
        {
            int siteNumber;
            _btnBeginDataEntry.Enabled =
            _btnExitToHome.Enabled =
            _btnCreateAnother.Enabled = Int32.TryParse(_tbSiteName.Text, out siteNumber) && ValidSiteName && _sitePurpose.HasValue && _groundCallProject != null 
                                            && !_tbSiteName.Text.IsNullOrWhiteSpace();
        }

        /// <summary>
        /// Presets XGO so a call type is set even before OnLoad checks the XGO radio button.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
            _sitePurpose = SitePurpose.XGO;
        }

        /// <summary>
        /// OpenSite has already closed the dialog before the view switches.
        /// </summary>
        private void OnBtnBeginDataEntryClick(object sender, EventArgs e)
        {
            OpenSite();
            ViewManager.SwitchToView<FormPlotClusterGroundCall>();
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keeps the dialog open and recomputes the button states after the new site is created.
        /// </summary>
        private void OnBtnCreateAnotherClick(object sender, EventArgs e)
        {
            CreateSite();
            EnableControls();
        }

        private void OnBtnExitToHomeClick(object sender, EventArgs e)
        {
            OpenSite();
            ViewManager.ShowHomeView();
        }

        private void OnDgvGroundCallProjectsCellEnter(object sender, SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs e)
        {
            _groundCallProject = (GroundCallProject)_dgvGroundCallProjects.Rows[e.RowIndex].DataBoundItem;
            EnableControls();
        }

        /// <summary>
        /// Handlers are attached only after the grid is bound and XGO is checked, so that setup
        /// fires none of them; SetSitePurpose is called directly for the same reason.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            BindSource();
            _dgvGroundCallProjects.ReadOnly = true;

             _rbXgo.Checked = true;
            SetSitePurpose();

            _dgvGroundCallProjects.Focus();

            SetUpEvents();
            EnableControls();
        }

        /// <summary>
        /// Keeps exactly one call type selected: if both buttons end up equal, the other one is set
        /// to the opposite, so checking XGV while XGO is still checked unchecks XGO.
        /// </summary>
        private void OnRbXgCheckChanged(object sender, EventArgs e)
        {
            if (_rbXgo.Checked == _rbXg.Checked)
            {
                _rbXgo.Checked = !_rbXg.Checked;
            }
            SetSitePurpose();

            EnableControls();
        }

        private void OnRbXgoCheckChanged(object sender, EventArgs e)
        {
            if (_rbXgo.Checked == _rbXg.Checked)
            {
                _rbXg.Checked = !_rbXgo.Checked;
            }
            SetSitePurpose();

            EnableControls();
        }

        /// <summary>
        /// KeyPress fires before the key changes the text, so BeginInvoke defers EnableControls
        /// until the new text is in place.
        /// </summary>
        private void OnTbSiteNameKeyPress(object sender, KeyPressEventArgs e)
        {
            BeginInvoke(new Action(EnableControls));
        }

        private void OnTbSiteNameTextChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// The global ids are cleared before the lookup; Single throws unless exactly one metadata
        /// entry has the created file's path, and in that case the ids stay null.
        /// </summary>
        private void OpenSite()
        {
            var fileName = CreateSite();
            _WaitCursor.Wait();
            _DataGlobal.SiteId = null;
            _Global.SiteVisitId = null;
            var domainMetadata = _domainMetadataRepository.Metadata.Single(meta => meta.Path == fileName);
            _DataGlobal.SiteId = domainMetadata.SiteId;
            _Global.SiteVisitId = domainMetadata.SiteVisitId;
            Close();
            _WaitCursor.Default();
        }

        /// <summary>
        /// The cast throws unless the view metadata is a CreateGroundCallViewMetadata; the site
        /// label and text box share the SiteIdentifier entry.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            var metadata = ((CreateGroundCallViewMetadata) _Metadata);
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
            // Set after the metadata is applied so that this size is the one that stands.
            _tbSiteName.Size = new Size(125, 36);
        }

        /// <summary>
        /// Any state other than XGO checked maps to XGV.
        /// </summary>
        private void SetSitePurpose()
        {
            _sitePurpose = _rbXgo.Checked ? SitePurpose.XGO : SitePurpose.XGV;
        }

        /// <summary>
        /// Must run only once, since each call adds every handler again; Validating reuses the
        /// TextChanged handler so leaving the box also rechecks the buttons.
        /// </summary>
        private void SetUpEvents()
        {
            _btnBeginDataEntry.Click += OnBtnBeginDataEntryClick;
            _btnExitToHome.Click += OnBtnExitToHomeClick;
            _btnCreateAnother.Click += OnBtnCreateAnotherClick;
            _btnCancel.Click += OnBtnCancelClick;
            _tbSiteName.TextChanged += OnTbSiteNameTextChanged;
            _tbSiteName.Validating += OnTbSiteNameTextChanged;
            _tbSiteName.KeyPress += OnTbSiteNameKeyPress;
            _rbXgo.CheckedChanged += OnRbXgoCheckChanged;
            _rbXg.CheckedChanged += OnRbXgCheckChanged;
            _dgvGroundCallProjects.CellEnter += OnDgvGroundCallProjectsCellEnter;
        }
    }
}
