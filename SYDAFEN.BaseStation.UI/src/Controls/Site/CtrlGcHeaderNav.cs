/*
 * Edits a site visit's header and navigation data: project, call type, survey date, location,
 * crew, site access, tie point offset and GPS, and comments. Both constructors open the
 * ground-call project repository and resolve a crew handler. OnLoad fills the lookups, binds
 * controls to Header and SiteNav, and wires the event handlers. Header and SiteNav are fetched
 * again from _Global for the current site visit sequence on every access, so they are not cached.
 * Hiding the control validates both view models and saves the validation results.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.DateTimePickers;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Model.Lookup;

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    public partial class CtrlGcHeaderNav : EditMetadataControl
    {
        /// <summary>
        /// Passed as both of the first two CommentSource arguments in SetupComments.
        /// </summary>
        private const string _COMMENTS_LABEL = "Site Visit";
        /// <summary>
        /// Shown by the tie point GPS click handler when there is no SiteNavigationVm to edit.
        /// </summary>
        private const string _NO_DATA = "There is no navigation record for this site visit";

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlGcHeaderNav" /> class.
        /// </summary>
        public CtrlGcHeaderNav()
        {
            // Only lays out the designer controls; the repository, domain processor and crew
            // handler fields stay unset on this path.
            InitializeComponent();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlGcHeaderNav" /> class
        /// </summary>
        /// <param name="domainProcessor">The domain processor.</param>
        /// <param name="dataGlobal">The data global.</param>
        /// <param name="global">The global.</param>
        /// <param name="waitCursor">The wait cursor.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="validator">The validator.</param>
        /// <param name="lookupCache">The lookup cache.</param>
        /// <param name="viewMetadataProvider"> </param>
        /// <param name="activeView"> </param>
        /// <param name="undo"> </param>
        /// <param name="viewMappingProvider"> </param>
        /// <param name="groundCallProjectRepository"> </param>
        /// <param name="settings"> </param>
        public CtrlGcHeaderNav(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
            IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator,
            ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView,
            IUndo undo, IViewMappingProvider viewMappingProvider, ISettings settings, IGroundCallProjectRepository groundCallProjectRepository)
            : base(
                domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider,
                activeView, undo, viewMappingProvider)
        {
            // Site reads this field, while OnLoad reads the base class's _DomainProcessor for the
            // crew lookup.
            _domainProcessor = domainProcessor;
            _groundCallProjectRepository = groundCallProjectRepository;
            // The repository is opened at construction, so HasProjects and Projects in OnLoad read
            // from the configured ground-call projects database.
            _groundCallProjectRepository.Open(settings.GroundCallProjectsDatabase);
            // The crew handler is resolved with the current site visit sequence, passed as the
            // named parameter "siteVisitSequence".
            _CrewUi = Injector.Resolve<SYDAFEN.Common.UI.ComboBoxes.CrewUiHandler>(Injector.IsParameter(SiteVisitSequence.Current, "siteVisitSequence"));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlGcHeaderNav" /> class
        /// </summary>
        /// <param name="domainProcessor">The domain processor.</param>
        /// <param name="dataGlobal">The data global.</param>
        /// <param name="global">The global.</param>
        /// <param name="waitCursor">The wait cursor.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="validator">The validator.</param>
        /// <param name="lookupCache">The lookup cache.</param>
        /// <param name="viewMetadataProvider"> </param>
        /// <param name="activeView"> </param>
        /// <param name="undo"> </param>
        /// <param name="viewMappingProvider"> </param>
        /// <param name="groundCallProjectRepository"> </param>
        /// <param name="instanceId"></param>
        /// <param name="settings"> </param>
        /// <param name="instanceType"></param>
        public CtrlGcHeaderNav(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
            IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator,
            ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView,
            IUndo undo, IViewMappingProvider viewMappingProvider, ISettings settings, IGroundCallProjectRepository groundCallProjectRepository, Guid? instanceId, string instanceType)
            : base(
                domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider,
                activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
            // Same set-up as the other full constructor, except that instanceId and instanceType
            // are forwarded to the base.
            _domainProcessor = domainProcessor;
            _groundCallProjectRepository = groundCallProjectRepository;
            _groundCallProjectRepository.Open(settings.GroundCallProjectsDatabase);

            _CrewUi = Injector.Resolve<SYDAFEN.Common.UI.ComboBoxes.CrewUiHandler>(Injector.IsParameter(SiteVisitSequence.Current, "siteVisitSequence"));

        }

        /// <summary>
        /// Gets a value indicating whether this instance can show comments.
        /// </summary>
        public override bool CanShowComments => true;

        /// <summary>
        /// Gets the comments title text.
        /// </summary>
        public override string CommentsTitleText => "Site Visit Comments";

        /// <summary>
        /// Resolved from _Global on each access, so Header, SiteNav and InstanceIds follow whatever
        /// view model _Global holds for the current sequence at that moment.
        /// </summary>
        private GcHeaderNavVm GcHeaderNavVm =>
            _Global.GcHeaderVm(SYDAFEN.Common.Domain.Enum.SiteVisitSequence.Current);

        private Common.ViewModel.Model.Site.VriHeaderVm Header =>
            GcHeaderNavVm.VriHeaderVm;

        /// <summary>
        /// Gets the instance ids.
        /// </summary>
        /// <value>
        /// The instance ids.
        /// </value>
        public override IEnumerable<Guid> InstanceIds
        {
            // Ids are yielded in order: the GcHeaderNavVm's own, then SiteNav's, then Header's.
            get => GcHeaderNavVm.InstanceIds.Concat(SiteNav.InstanceIds).Concat(Header.InstanceIds);
        }
        private readonly SYDAFEN.Common.Processor.Core.IGroundCallProjectRepository _groundCallProjectRepository;

        /// <summary>
        /// Gets the site.
        /// </summary>
        protected Common.Domain.Data.Site Site =>
            _domainProcessor?.Site ?? new Common.Domain.Data.Site();

        private readonly SYDAFEN.Common.Processor.Core.IDomainProcessor _domainProcessor;
        private readonly SYDAFEN.Common.UI.ComboBoxes.CrewUiHandler _CrewUi;
        private SYDAFEN.Common.ViewModel.Model.Site.SiteNavigationVm SiteNav =>
            GcHeaderNavVm.SiteNavigationVm;

        /// <summary>
        /// Gets the selected view.
        /// </summary>
        public override string View => "Gc Header Nav";

        /// <summary>
        /// Opens the GPS dialog prefilled with the tie point values and writes the edited strings
        /// back into SiteNav only when the dialog returns OK.
        /// </summary>
        private void BtnTpGps_Click(object sender, EventArgs e)
        {
            if (SiteNav == null)
            {
                MessageBox.Show(_NO_DATA, @"No Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The title is fixed, update time, satellites and GPS start blank, the UTM zone,
            // northing, easting and elevation come from SiteNav, and readOnly false lets the user
            // edit them.
            var f = Show<GpsCoordinatesDlg>(
                Injector.IsParameter("Tie Point GPS Coordinates", "defaultTitle"),
                Injector.IsParameter(string.Empty, "defaultUpdateTime"),
                Injector.IsParameter(string.Empty, "defaultSatInView"),
                Injector.IsParameter(string.Empty, "defaultGps"),
                Injector.IsParameter(SiteNav.TiePointLocationUtmZone.ToString() ?? string.Empty, "defaultUtm"),
                Injector.IsParameter(SiteNav.TiePointLocationUtmNorthing.ToString() ?? string.Empty, "defaultNorthing"),
                Injector.IsParameter(SiteNav.TiePointLocationUtmEasting.ToString() ?? string.Empty, "defaultEasting"),
                Injector.IsParameter(SiteNav.TiePointLocationElevation.ToString() ?? string.Empty, "defaultElevation"),
                Injector.IsParameter(false, "readOnly"));

            // On any result other than OK, SiteNav keeps its previous values.
            if (f.DialogResult != System.Windows.Forms.DialogResult.OK)
                return;

            int n;
            // Zone and elevation parse as int, northing and easting as float; text that fails to
            // parse, including empty text, stores null. For example, a zone of "10" stores 10,
            // while "10.5" stores null.
            if (int.TryParse(f.ReturnUtm, out n))
                SiteNav.TiePointLocationUtmZone = n;
            else
                SiteNav.TiePointLocationUtmZone = null;

            float m;

            if (float.TryParse(f.ReturnNorthing, out m))
                SiteNav.TiePointLocationUtmNorthing = m;
            else
                SiteNav.TiePointLocationUtmNorthing = null;

            if (float.TryParse(f.ReturnEasting, out m))
                SiteNav.TiePointLocationUtmEasting = m;
            else
                SiteNav.TiePointLocationUtmEasting = null;

            if (int.TryParse(f.ReturnElevation, out n))
                SiteNav.TiePointLocationElevation = n;
            else
                SiteNav.TiePointLocationElevation = null;

            // The button text is refreshed from the view model's formatted TiePointLocationGps
            // after all four values are set.
            _btnTpGps.Text = SiteNav.TiePointLocationGps;
            f.Dispose();
        }

        private void CbCallType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ToUpper makes the match case-insensitive: "xgo" gives XGO, and any other text,
            // including empty text, gives XGV.
            Header.SitePurpose = _cbCallType.Text.ToUpper() == "XGO" ? SitePurpose.XGO : SitePurpose.XGV;
        }

        private void CbTiePointGpsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selected GPS type string as the tie point coordinate source.
            SiteNav.TiePointLocationCoordinateSource = _cbTiePointGpsType.SelectedValue.ToString();
        }

        private void InitGps()
        {
            // Only these two GPS types are offered in the list.
            var gpsTypes = new List<string> { "RGPS", "DGPS"};

            _cbTiePointGpsType.DataSource = gpsTypes;
            // Both handlers are attached after the data source and the initial text are set, so
            // filling the list here does not write back into SiteNav.
            _cbTiePointGpsType.Text = (GcHeaderNavVm.SiteNavigationVm?.TiePointLocationCoordinateSource ?? string.Empty);
            _cbTiePointGpsType.SelectedIndexChanged += CbTiePointGpsType_SelectedIndexChanged;
            // This is attached before OnLoad adds the call type items, so the initial Text
            // assignment in OnLoad runs the handler.
            _cbCallType.SelectedIndexChanged += CbCallType_SelectedIndexChanged;
        }

        /// <summary>
        /// Do the form initializing.
        /// </summary>
        protected override void Initialize()
        {
            // Creates the designer controls before base.Initialize runs.
            InitializeComponent();
            base.Initialize();
        }

        private void OnBtnSiteAccessClick(object sender, EventArgs e)
        {
            // The dialog edits Header directly, and the button text is rebuilt afterward however
            // the dialog was closed.
            this.Show<SiteAccessDlg>(Injector.IsParameter(Header, "header"));
            SetSiteAccessBtnText();
        }

        /// <summary>
        /// Handles the Load event of the contorl.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected override void OnLoad(object sender, EventArgs e)
        {
            // PreOnLoad and PostOnLoad bracket the whole load sequence.
            PreOnLoad();
            base.OnLoad(sender, e);
     
            InitGps();

            // Fills the tree, first helper and second helper combos, in that order, from the crew
            // member lookup.
            _CrewUi.InitializeCrewComboBoxes(
                                             _DomainProcessor.CrewMemberLookup.ToList(),
                                             _cbCrewTreeData,_cbCrewHelper1,
          
                                             _cbCrewHelper2);

            _ToolTip.Set("Header");

            _cbCallType.Items.AddRange(new[] { "XGO", "XGV" });
            // Selecting the text fires CbCallType_SelectedIndexChanged. XGV stays XGV, and any
            // other purpose is shown as XGO and then written back to Header as XGO.
            _cbCallType.Text = (Header.SitePurpose == SitePurpose.XGV ? "XGV" : "XGO");
            
            // The project combo is filled and the tie point button click is wired only when the
            // repository has projects; otherwise the button keeps its designer text "Not Set" and
            // clicking it does nothing.
            if (_groundCallProjectRepository.HasProjects)
            {
                //add projectRepository to the combo
                Collection<GroundCallProject> projectCollection = new Collection<GroundCallProject>();
                // Projects are copied into a Collection to serve as the BindingSource data source.
                _groundCallProjectRepository.Projects.ForEach(gcp => { projectCollection.Add(gcp); });
                var bndSource = new BindingSource
                {
                    DataSource = projectCollection
                };
                // The list shows ProjectName, and ProjectId is the selected value.
                _cbProject.DataSource = bndSource;
                _cbProject.DisplayMember = "ProjectName";
                _cbProject.ValueMember = "ProjectId";

                var siteBndSource = new BindingSource()
                {
                    DataSource =  Site
                };

                // A second binding source wraps Site, so the selected project is bound to the Site
                // object rather than to the project list.
                _cbProject.Bind(siteBndSource);

                _btnTpGps.Text = GcHeaderNavVm.SiteNavigationVm?.TiePointLocationGps;
                _btnTpGps.Click += BtnTpGps_Click;
            }

            // SetupBinding and SetupBinding2 each return early when their target view model is
            // null.
            BindUntracked(Header, SetupBinding);
            BindUntracked(SiteNav, SetupBinding2);
            SetupComments();

            // Sets the initial site access text before the click handler can open the dialog.
            SetSiteAccessBtnText();
            _btnSiteAcess.Click += OnBtnSiteAccessClick;
            // Helper text changes are pushed to the crew handler under the keys "HELPER1" and
            // "HELPER2", which match the combos' Tag values.
            _cbCrewHelper1.TextChanged += (s, ev) =>
            {
                _CrewUi.UpdateHelperCrewName(_cbCrewHelper1.Text, "HELPER1");
            };
            _cbCrewHelper2.TextChanged += (s, ev) =>
            {
                _CrewUi.UpdateHelperCrewName(_cbCrewHelper2.Text, "HELPER2");
            };

            // Gives the survey date picker initial focus.
            _dtStartDate.Select();
            PostOnLoad();
        }

        protected override void OnVisibleChanged(object sender, EventArgs e)
        {
            base.OnVisibleChanged(sender, e);
            // Runs only when the control becomes hidden: Header and SiteNav are validated in full
            // and the results are saved through _Global.
            if (!this.Visible)
            {
             // This flag stays set on the shared validator after the method returns.
             _Validator.ValidateAll = true;

                _Validator.Validate(Header);
                _Validator.Validate(SiteNav);

                _Global.SaveValidationResults();
            }
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast requires the metadata to be a GcHeaderNavVmViewMetadata; any other type
            // throws InvalidCastException.
            var m = (GcHeaderNavVmViewMetadata)_Metadata;

            // Each label gets the same metadata entry as its input control; the tie point controls
            // take theirs from the nested SiteNav metadata.
            _lblStartDate.SetMetadata(m.StartDate);
            _dtStartDate.SetMetadata(m.StartDate);
            _lblLocation.SetMetadata(m.SiCalcLocationCode);
            _btnLocation.SetMetadata(m.SiCalcLocationCode);
            _lblCrewHelper1.SetMetadata(m.FirstCrewMemberHelperResponsibility);
            _cbCrewHelper1.SetMetadata(m.FirstCrewMemberHelperResponsibility);
            _lblCrewHelper2.SetMetadata(m.SecondCrewMemberHelperResponsibility);
            _cbCrewHelper2.SetMetadata(m.SecondCrewMemberHelperResponsibility);
            _lblCrewTreeData.SetMetadata(m.CrewMemberTreeResponsibility);
            _cbCrewTreeData.SetMetadata(m.CrewMemberTreeResponsibility);
            _txtComments.SetMetadata(m.Comments);
            _lblComments.SetMetadata(m.Comments);
            _lblProject.SetMetadata(m.CbProject);
            _cbProject.SetMetadata(m.CbProject);
            _lblCallType.SetMetadata(m.CbCallType);
            _cbCallType.SetMetadata(m.CbCallType);
            _tbTiePointToIpcDistance.SetMetadata(m.SiteNav.TbTiePointToIpcDistance);
            _tbTiePointtoIpcAzimuth.SetMetadata(m.SiteNav.TbTiePointToIpcAzimuth);
            _lblAzimRefPt.SetMetadata(m.SiteNav.LblAzim2);
            _cbTiePointGpsType.SetMetadata(m.SiteNav.CbTiePointGpsType);
            _lblGpsType.SetMetadata(m.SiteNav.LblGpsType);
            _lblDist2.SetMetadata(m.SiteNav.LblDist2);
            _lblBearingDistToFirstPoint.SetMetadata(m.SiteNav.LblBearingDistToFirstPoint);
            _lblTiePointGpsCoord.SetMetadata(m.SiteNav.LblTiePointGps);
            _btnTpGps.SetMetadata(m.SiteNav.BtnTpGps);
        }

        private void SetSiteAccessBtnText()
        {
            // If SiteAccessCodes is "TRUCK" and SiteAccessIssueCodes is "OPL", the text becomes
            // "Types:TRUCK Issues:OPL".
            _btnSiteAcess.Text      = $"Types:{Header.SiteAccessCodes} Issues:{Header.SiteAccessIssueCodes}";
        }

        /// <summary>
        /// Setups the binding.
        /// </summary>
        public void SetupBinding()
        {
            if (Header == null)
                return;

            // Comments, survey date and location are bound to Header.
            _txtComments.Bind(Header);
            _dtStartDate.Bind(Header);
            _btnLocation.Bind(Header);

        }

        /// <summary>
        /// Setups the binding for SiteNavigation
        /// </summary>

        public void SetupBinding2()
        {
            if (SiteNav == null)
                return;

            // The tie point offset, GPS type and GPS button are bound to SiteNav, while the click
            // handler also sets the button text after an edit.
            _tbTiePointToIpcDistance.Bind(SiteNav);
            _tbTiePointtoIpcAzimuth.Bind(SiteNav);
            _cbTiePointGpsType.Bind(SiteNav);
            _btnTpGps.Bind(SiteNav);

        }

        /// <summary>
        /// Setups the comments.
        /// </summary>
        private void SetupComments()
        {
            // The commented object is taken from _Global.VriHeaderVm for the current sequence,
            // which is a separate lookup from the Header passed as the third argument.
            var cs = new CommentSource(
                _COMMENTS_LABEL,
                _COMMENTS_LABEL,
                Header,
                string.Empty,
                0)
                {Commented = _Global.VriHeaderVm(SYDAFEN.Common.Domain.Enum.SiteVisitSequence.Current)};

            // Clearing first leaves exactly one comment source, even if this method runs more than
            // once.
            CommentSources.Clear();
            CommentSources.Add(cs);
        }


    }
}
