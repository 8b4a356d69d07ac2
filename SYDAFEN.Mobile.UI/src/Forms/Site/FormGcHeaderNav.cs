/*
 * Edits the header and navigation data of the current site visit: survey date, location, crew
 * roles, site access codes, tie-point bearing, distance, GPS position and GPS source, and
 * comments. Both view models are fetched from _Global by SiteVisitSequence.Current on every access
 * rather than cached. OnLoad fills the lookups, binds the controls through two BindingSources,
 * registers the comment source, and only then attaches change handlers, so the initial values it
 * sets do not write back. GPS and site-access edits go through modal dialogs resolved by Injector.
 * Save and validate delegate to _Global, while Esc validates both models itself before leaving the
 * view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.DateTimePickers;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.ViewModel.Model.Lookup;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    public class FormGcHeaderNav : EditMetadataForm
    {
        #region Contants

        /// <summary>
        /// Used both as the label and as the title of the single CommentSource that SetupComments
        /// registers.
        /// </summary>
        private const string _COMMENTS_LABEL = "Site Visit";
        private const string _NO_DATA = "There is no navigation record for this site visit";

        #endregion Contants



        #region "Control Handlers"

        /// <summary>
        /// Built once in the DI constructor from the visit sequence current at that moment. It
        /// fills the three crew combos and records helper names under the keys "HELPER1" and
        /// "HELPER2".
        /// </summary>
        private readonly CrewUiHandler _crewUi;

        #endregion "Control Handlers"

        #region Controls

        private IContainer components;
        private MetadataLabel _lblStartDate;
        private MetadataComboBox _cbCrewTreeData;
        private MetadataLabel _lblCrewTreeData;
        private MetadataComboBox _cbCrewHelper2;
        private MetadataLabel _lblCrewHelper2;
        private MetadataLabel _lblCrewHelper1;
        private MetadataComboBox _cbCrewHelper1;
        private MetadataDateTimePicker _dtStartDate;
        private ToolTipLabel _lblToolTip;
        private MetadataLabel _lblTiePointGpsCoord;
        private MetadataTextBox _tbTiePointToIpcDistance;
        private MetadataLabel _lblAzimRefPt;
        private MetadataButton _btnTiePointGps;
        private MetadataLabel _lblDist2;
        private MetadataTextBox _tbTiePointToIpcAzimuth;
        private MetadataLabel _lblBearingDistToFirstPoint;
        private MetadataComboBox _cbTiePointGpsType;
        private MetadataLabel _lblGpsType;
        private MetadataLabel _lblComments;
        private MetadataTextBox _txtComments;
        private MetadataLabel metadataLabel1;
        private LocationButton _btnLocation;
        private MetadataLabel _lblSiteAccess;
        private MetadataButton _btnSiteAcess;

        #endregion Controls

        #region Constructors
        
        /// <summary>
        /// Only this constructor calls InitializeComponent directly; the DI constructor leaves
        /// control creation to the Initialize override.
        /// </summary>
        public FormGcHeaderNav()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="domainProcessor">The domain processor</param>
        /// <param name="dataGlobal"></param>
        /// <param name="global">The global reference for common application properties</param>
        /// <param name="waitCursor"></param>
        /// <param name="toolTip"></param>
        /// <param name="validator">SYDAFENValidator</param>
        /// <param name="lookupCache"></param>
        /// <param name="viewMetadataProvider"></param>
        /// <param name="activeView"></param>
        /// <param name="undo"></param>
        /// <param name="viewMappingProvider"></param>
        /// <param name="viewInfo"></param>
        /// <param name="validationResult"></param>
        public FormGcHeaderNav(
			IDomainProcessor domainProcessor, 
			IDataGlobal dataGlobal, 
			IGlobal global, 
			IWaitCursor waitCursor, 
            IToolTipChange toolTip,
			IValidator validator, 
			ILookupCache lookupCache, 
			IViewMetadataProvider viewMetadataProvider, 
			IActiveView activeView,
			IUndo undo,
			IViewMappingProvider viewMappingProvider,
			ViewInfo viewInfo,
			ValidationResult validationResult) : base(
			    domainProcessor, 
			    dataGlobal, 
			    global,
			    waitCursor, 
			    toolTip,
			    validator, 
			    lookupCache, 
                viewMetadataProvider, 
			    activeView,
			    undo,
			    viewMappingProvider,
			    viewInfo,
			    validationResult)
        {
            // Unlike the GcHeaderNavVm property, which re-reads SiteVisitSequence.Current on each
            // access, the handler keeps the sequence value from construction time.
            _crewUi = new CrewUiHandler(global, SiteVisitSequence.Current);
        }
        #endregion

        #region Interfaces

        /// <summary>
        /// Gets whether the form can show comments for the View.
        /// </summary>
        public override bool CanShowComments
        {
            get { return true; }
        }

        /// <summary>
        /// Required for showing all comments related to the view.
        /// </summary>
        public override string CommentsTitleText
        {
            get { return "Site Visit Comments"; }
        }

        #endregion

        #region Properties
        private GcHeaderNavVm GcHeaderNavVm
        {
            // Can be null when _Global has no record for the current visit; InstanceIds and
            // IsDirty check for that before using it.
            get { return _Global.GcHeaderVm(SiteVisitSequence.Current); }
        }

        private VriHeaderVm Header
        {
            // Assumes GcHeaderNavVm is non-null; callers such as InstanceIds test it first.
            get { return GcHeaderNavVm.VriHeaderVm; }
        }

        /// <summary>
        /// Gets the view's ids.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // The navigation id is added before the header id, and each is added only if its
                // model exists.
                var ids = new List<Guid>();
                if (GcHeaderNavVm != null)
                {
                    if (SiteNav != null)
                    {
                        ids.Add(SiteNav.Id);
                    }
                    if (Header != null)
                    {
                        ids.Add(Header.Id);
                    }
                }

                // The result is never empty. For example, with no navigation model and no header,
                // one fresh Guid is returned, and it differs on every call.
                if (!ids.Any())
                    ids.Add(Guid.NewGuid());

                return ids;
            }
        }

        /// <summary>
        /// Gets whether the view must be saved.
        /// </summary>
        protected override bool IsDirty
        {
            // The view counts as dirty only when the combined view model exists and reports
            // MustSave.
            get { return GcHeaderNavVm != null && GcHeaderNavVm.MustSave; }
        }

        private SiteNavigationVm SiteNav
        {
            // Like Header, this dereferences GcHeaderNavVm without a null check.
            get { return GcHeaderNavVm.SiteNavigationVm; }
        }
        #endregion Properties


        #region Methods
        /// <summary>
        /// Handles the btnTiePointGps.Click event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments</param>
        private void BtnTiePointGps_Click(object sender, EventArgs e)
        {
            // EditGps blocks until the dialog closes. All four values are then read back and
            // stored, and no dialog result is checked here.
            var gpsDialog = EditGps(true, SiteNav.TiePointLocationUtmNorthing, SiteNav.TiePointLocationUtmEasting,
                            SiteNav.TiePointLocationElevation, SiteNav.TiePointLocationUtmZone);
            var northing = gpsDialog.DataNorthing;
            var easting = gpsDialog.DataEasting;
            var elevation = gpsDialog.DataElevation;
            var utmZone = gpsDialog.DataUtm;
            SiteNav.TiePointLocationUtmNorthing = northing;
            SiteNav.TiePointLocationUtmEasting = easting;
            SiteNav.TiePointLocationElevation = elevation;
            SiteNav.TiePointLocationUtmZone = utmZone;
            // The button shows the TiePointLocationGps text that the navigation model formats from
            // the values just stored.
            _btnTiePointGps.Text = SiteNav.TiePointLocationGps;
        }

        /// <summary>
        /// Handles the cbIpcGpsType.SelectedIndexChanged event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments</param>
        private void CbIpcGpsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selected lookup entry as a string. This handler is subscribed only after
            // InitGps has set the initial selection.
            SiteNav.TiePointLocationCoordinateSource = _cbTiePointGpsType.SelectedValue.ToString();
        }

        /// <summary>
        /// Launch the form to edit the GPS.
        /// </summary>
        /// <param name="enableGps">Whether to enable to GPS.</param>
        /// <param name="n">The northing</param>
        /// <param name="e">The easting</param>
        /// <param name="z">The elevation</param>
        /// <param name="u">The utm Zone</param>
        /// <returns>The GPS Dialog.</returns>
        private static DlgGps EditGps(bool enableGps, float? n, float? e, int? z, int? u)
        {
            // Arguments are matched by the names given to IsParameter, so these names must match
            // what the DlgGps resolution expects.
            var gpsDialog = Injector.Resolve<DlgGps>(
                Injector.IsParameter(enableGps, "enableGps"),
                Injector.IsParameter(u, "utm"),
                Injector.IsParameter(n, "northing"),
                Injector.IsParameter(e, "easting"),
                Injector.IsParameter(z, "elevation")
                );

            // Modal: the caller reads the Data properties only after the user closes the dialog.
            gpsDialog.ShowDialog();
            return gpsDialog;
        }

        /// <summary>
        /// Initialize Ipc tie point GPS Controls.
        /// </summary>
        private void InitGps()
        {
            // ToList gives a local list that serves as the combo's DataSource, so a stored source
            // missing from the lookup can be appended to that same list.
            var lookup = _LookupCache.NullableValues("CoordinateSource").ToList();
            _cbTiePointGpsType.DataSource = lookup;
            if (SiteNav != null && !string.IsNullOrEmpty(SiteNav.TiePointLocationCoordinateSource))
            {
                if (!lookup.Contains(SiteNav.TiePointLocationCoordinateSource))
                {
                    lookup.Add(SiteNav.TiePointLocationCoordinateSource);
                }

                _cbTiePointGpsType.Text = SiteNav.TiePointLocationCoordinateSource ?? string.Empty;
            }
            // Subscribed last, so setting DataSource and Text above does not write back into the
            // navigation model.
            _cbTiePointGpsType.SelectedIndexChanged += CbIpcGpsType_SelectedIndexChanged;
        }

        /// <summary>
        /// Initializes settings.
        /// </summary>
        protected override void Initialize()
        {
            // Controls are created here, before base.Initialize runs, when the form is built
            // through the DI constructor.
            InitializeComponent();
            base.Initialize();
        }

        private void OnBtnSiteAccessClick(object sender, EventArgs e)
        {
            // The dialog receives the header model; the button text is refreshed afterwards to
            // show any codes it changed.
            Show<SiteAccessDlg>(Injector.IsParameter(Header, "header"));
            SetSiteAccessBtnText();
        }

        /// <summary>
        /// Perform additional work after enter key is pressed.
        /// </summary>
        /// <returns>True if the key event was handled, otherwise false.</returns>
        protected override bool OnEnterKey()
        {
            // While the date picker has focus, Enter opens its calendar, and the picker's return
            // value is reported as the handled flag.
            if (_dtStartDate.Focused)
                return _dtStartDate.DisplayCalendar();

            return base.OnEnterKey();
        }

        /// <summary>
        /// Handles the view's processing when esc is pressed.
        /// </summary>
        protected override bool OnEsc()
        {
            // ValidateAll is switched on only around validating the header and the navigation
            // model, then reset before the results are saved.
            _Validator.ValidateAll = true;
            _Validator.Validate(Header);
            _Validator.Validate(SiteNav);
            _Validator.ValidateAll = false;
            _Global.SaveValidationResults();

            // The base result is ignored; Esc is always reported as handled once navigation to
            // home or the validation results has been requested.
            base.OnEsc();
            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        /// <summary>
        /// Handles the form's load event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments</param>
        protected override void OnLoad(object sender, EventArgs e)
        {
            this.PreOnLoad();
            base.OnLoad(sender, e);
             
            // The GPS type combo gets its DataSource here, before SetupBinding binds it to the
            // navigation model.
            InitGps();

            // Initialize the combo boxes.
            _crewUi.InitializeCrewComboBoxes(_DomainProcessor.CrewMemberLookup.ToList(),
                                             _cbCrewTreeData, _cbCrewHelper1, _cbCrewHelper2);

            _ToolTip.Set("Header");
            SetupBinding();
            SetupComments();
            _dtStartDate.Focus();
            // Needs a navigation model to exist, whereas SetupBinding checks only Header.
            _btnTiePointGps.Text = SiteNav.TiePointLocationGps;

            _btnTiePointGps.Click += BtnTiePointGps_Click;

            // Helper1
            _cbCrewHelper1.TextChanged +=
                (s, ev) => _crewUi.UpdateHelperCrewName(_cbCrewHelper1.Text, "HELPER1");
            _cbCrewHelper2.TextChanged +=
                (s, ev) => _crewUi.UpdateHelperCrewName(_cbCrewHelper2.Text, "HELPER2");

            SetSiteAccessBtnText();
            _btnSiteAcess.Click += OnBtnSiteAccessClick;
            this.PostOnLoad();
        }

        /// <summary>
        /// Handles the  save button click event.
        /// </summary>
        /// <returns>True if the button press was handled, otherwise false.</returns>
        protected override bool OnSave()
        {
            var saved = _Global.SaveGcHeaderNavVm();
            return saved;
        }

        /// <summary>
        /// Handles the  Validation button click event.
        /// </summary>
        /// <returns>True if the button press was handled, otherwise false.</returns>
        protected override bool OnValidate()
        {
            var valid = _Global.ValidateGcHeaderNavVm();
            return valid;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The cast requires the metadata provider to supply GcHeaderNavVmViewMetadata for this
            // view; any other type throws InvalidCastException.
            var m = (GcHeaderNavVmViewMetadata)_Metadata;

            _lblStartDate.SetMetadata(m.StartDate);
            _dtStartDate.SetMetadata(m.StartDate);

            _btnLocation.SetMetadata(m.SiCalcLocationCode);

            _lblCrewHelper1.SetMetadata(m.FirstCrewMemberHelperResponsibility);
            _cbCrewHelper1.SetMetadata(m.FirstCrewMemberHelperResponsibility);

            _lblCrewHelper2.SetMetadata(m.SecondCrewMemberHelperResponsibility);
            _cbCrewHelper2.SetMetadata(m.SecondCrewMemberHelperResponsibility);

            _lblCrewTreeData.SetMetadata(m.CrewMemberTreeResponsibility);
            _cbCrewTreeData.SetMetadata(m.CrewMemberTreeResponsibility);

            // Tie-point controls take their metadata from the nested SiteNav section, while date,
            // location, crew and comments use top-level entries.
            _tbTiePointToIpcAzimuth.SetMetadata(m.SiteNav.TbTiePointToIpcAzimuth);

            _tbTiePointToIpcDistance.SetMetadata(m.SiteNav.TbTiePointToIpcDistance);

            _lblAzimRefPt.SetMetadata(m.SiteNav.LblAzim2);

            _lblDist2.SetMetadata(m.SiteNav.LblDist2);

            _lblBearingDistToFirstPoint.SetMetadata(m.SiteNav.LblBearingDistToFirstPoint);

            _btnTiePointGps.SetMetadata(m.SiteNav.BtnTpGps);

            _lblTiePointGpsCoord.SetMetadata(m.SiteNav.LblTiePointGps);

            _cbTiePointGpsType.SetMetadata(m.SiteNav.CbTiePointGpsType);

            _lblGpsType.SetMetadata(m.SiteNav.LblGpsType);

            // The comments box and its label share one metadata entry.
            _txtComments.SetMetadata(m.Comments);

            _lblComments.SetMetadata(m.Comments);
        }

        private void SetSiteAccessBtnText()
        {
            // String.Format renders null as empty. For example, codes "A" and "B" give "Types:A
            // Issues:B", and two nulls give "Types: Issues:".
            _btnSiteAcess.Text = String.Format("Types:{0} Issues:{1}", Header.SiteAccessCodes, Header.SiteAccessIssueCodes);
        }

        public void SetupBinding()
        {
            if (Header != null)
            {
                // Header fields and navigation fields use separate BindingSources because they
                // belong to two different view models.
                var vriHdrBinding = new BindingSource { DataSource = Header };
                _txtComments.Bind(vriHdrBinding);
                _dtStartDate.Bind(vriHdrBinding);
                _btnLocation.Bind(vriHdrBinding);


                // Created only inside the Header check, so the navigation fields stay unbound when
                // there is no header, even if a navigation model exists.
                var bindingSrc = new BindingSource { DataSource = SiteNav };
                _tbTiePointToIpcDistance.Bind(bindingSrc);
                _tbTiePointToIpcAzimuth.Bind(bindingSrc);
                _cbTiePointGpsType.Bind(bindingSrc);
            }
        }

        private void SetupComments()
        {
            // The comment target comes from a separate _Global.VriHeaderVm lookup for the current
            // visit, not from the Header property.
            var commentSource = new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, Header)
                                    { Commented = _Global.VriHeaderVm(SiteVisitSequence.Current) };
            // Clearing first keeps a single source if the form is loaded again.
            CommentSources.Clear();
            CommentSources.Add(commentSource);
        }

        /// <summary>
        /// Gets the view's manage.
        /// </summary>
        public override string View
        {
            get { return "Gc Header Nav"; }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing managed resources and only
            // if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Tab order runs site access (0), date, location, tree, helper 1, helper 2, azimuth,
        /// distance, GPS type, GPS button, comments (10). The literal Text values set here are
        /// placeholders that binding and OnLoad replace. Coordinates are laid out for 192 DPI with
        /// DPI auto-scaling.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormGcHeaderNav));
            this._lblStartDate = new MetadataLabel();
            this._cbCrewTreeData = new MetadataComboBox();
            this._lblCrewTreeData = new MetadataLabel();
            this._cbCrewHelper2 = new MetadataComboBox();
            this._lblCrewHelper2 = new MetadataLabel();
            this._lblCrewHelper1 = new MetadataLabel();
            this._cbCrewHelper1 = new MetadataComboBox();
            this._dtStartDate = new MetadataDateTimePicker();
            this._lblToolTip = new ToolTipLabel();
            this._lblTiePointGpsCoord = new MetadataLabel();
            this._tbTiePointToIpcDistance = new MetadataTextBox();
            this._lblAzimRefPt = new MetadataLabel();
            this._btnTiePointGps = new MetadataButton();
            this._lblDist2 = new MetadataLabel();
            this._tbTiePointToIpcAzimuth = new MetadataTextBox();
            this._lblBearingDistToFirstPoint = new MetadataLabel();
            this._cbTiePointGpsType = new MetadataComboBox();
            this._lblGpsType = new MetadataLabel();
            this._lblComments = new MetadataLabel();
            this._txtComments = new MetadataTextBox();
            this.metadataLabel1 = new MetadataLabel();
            this._btnLocation = new LocationButton();
            this._lblSiteAccess = new MetadataLabel();
            this._btnSiteAcess = new MetadataButton();
            this.SuspendLayout();
            // 
            // _lblStartDate
            // 
            this._lblStartDate.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._lblStartDate.Location = new Point(6, 72);
            this._lblStartDate.Name = "_lblStartDate";
            this._lblStartDate.Size = new Size(134, 28);
            this._lblStartDate.Text = "Survey Date:";
            // 
            // _cbCrewTreeData
            // 
            this._cbCrewTreeData.AllowFocus = true;
            this._cbCrewTreeData.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._cbCrewTreeData.IsBound = false;
            this._cbCrewTreeData.Location = new Point(444, 70);
            this._cbCrewTreeData.Name = "_cbCrewTreeData";
            this._cbCrewTreeData.Size = new Size(192, 38);
            this._cbCrewTreeData.TabIndex = 3;
            this._cbCrewTreeData.Tag = "";
            // 
            // _lblCrewTreeData
            // 
            this._lblCrewTreeData.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblCrewTreeData.Location = new Point(364, 72);
            this._lblCrewTreeData.Name = "_lblCrewTreeData";
            this._lblCrewTreeData.Size = new Size(74, 33);
            this._lblCrewTreeData.Text = "Tree:";
            this._lblCrewTreeData.TextAlign = ContentAlignment.TopRight;
            // 
            // _cbCrewHelper2
            // 
            this._cbCrewHelper2.AllowFocus = true;
            this._cbCrewHelper2.DropDownStyle = ComboBoxStyle.DropDown;
            this._cbCrewHelper2.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._cbCrewHelper2.IsBound = false;
            this._cbCrewHelper2.Location = new Point(444, 167);
            this._cbCrewHelper2.Name = "_cbCrewHelper2";
            this._cbCrewHelper2.Size = new Size(192, 38);
            this._cbCrewHelper2.TabIndex = 5;
            this._cbCrewHelper2.Tag = "crewlist";
            // 
            // _lblCrewHelper2
            // 
            this._lblCrewHelper2.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblCrewHelper2.Location = new Point(364, 170);
            this._lblCrewHelper2.Name = "_lblCrewHelper2";
            this._lblCrewHelper2.Size = new Size(74, 32);
            this._lblCrewHelper2.Text = "Helper:";
            this._lblCrewHelper2.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblCrewHelper1
            // 
            this._lblCrewHelper1.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblCrewHelper1.Location = new Point(364, 118);
            this._lblCrewHelper1.Name = "_lblCrewHelper1";
            this._lblCrewHelper1.Size = new Size(76, 32);
            this._lblCrewHelper1.Text = "Helper:";
            this._lblCrewHelper1.TextAlign = ContentAlignment.TopRight;
            // 
            // _cbCrewHelper1
            // 
            this._cbCrewHelper1.AllowFocus = true;
            this._cbCrewHelper1.DropDownStyle = ComboBoxStyle.DropDown;
            this._cbCrewHelper1.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._cbCrewHelper1.IsBound = false;
            this._cbCrewHelper1.Location = new Point(444, 115);
            this._cbCrewHelper1.Name = "_cbCrewHelper1";
            this._cbCrewHelper1.Size = new Size(192, 38);
            this._cbCrewHelper1.TabIndex = 4;
            this._cbCrewHelper1.Tag = "crewlist";
            // 
            // _dtStartDate
            // 
            this._dtStartDate.AllowFocus = true;
            this._dtStartDate.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._dtStartDate.Format = DateTimePickerFormat.Short;
            this._dtStartDate.Location = new Point(143, 69);
            this._dtStartDate.Name = "_dtStartDate";
            this._dtStartDate.Size = new Size(206, 33);
            this._dtStartDate.TabIndex = 1;
            this._dtStartDate.Tag = "Survey Date";
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this._lblToolTip.BackColor = Color.Black;
            this._lblToolTip.ForeColor = Color.White;
            this._lblToolTip.Location = new Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new Size(640, 29);
            this._lblToolTip.Text = "This is the toolTip";
            this._lblToolTip.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblTiePointGpsCoord
            // 
            this._lblTiePointGpsCoord.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblTiePointGpsCoord.Location = new Point(6, 258);
            this._lblTiePointGpsCoord.Name = "_lblTiePointGpsCoord";
            this._lblTiePointGpsCoord.Size = new Size(285, 20);
            this._lblTiePointGpsCoord.Text = "Actual IPC GPS Coordinates:";
            this._lblTiePointGpsCoord.TextAlign = ContentAlignment.TopRight;
            // 
            // _tbTiePointToIpcDistance
            // 
            this._tbTiePointToIpcDistance.AllowFocus = true;
            this._tbTiePointToIpcDistance.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._tbTiePointToIpcDistance.Location = new Point(302, 211);
            this._tbTiePointToIpcDistance.Name = "_tbTiePointToIpcDistance";
            this._tbTiePointToIpcDistance.Size = new Size(56, 35);
            this._tbTiePointToIpcDistance.TabIndex = 7;
            this._tbTiePointToIpcDistance.Tag = "  Dist";
            this._tbTiePointToIpcDistance.Text = "189.5";
            // 
            // _lblAzimRefPt
            // 
            this._lblAzimRefPt.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblAzimRefPt.Location = new Point(243, 185);
            this._lblAzimRefPt.Name = "_lblAzimRefPt";
            this._lblAzimRefPt.Size = new Size(53, 23);
            this._lblAzimRefPt.Text = "Azim";
            this._lblAzimRefPt.TextAlign = ContentAlignment.TopCenter;
            // 
            // _btnTiePointGps
            // 
            this._btnTiePointGps.AllowFocus = true;
            this._btnTiePointGps.Font = new Font("Tahoma", 6F, FontStyle.Regular);
            this._btnTiePointGps.Location = new Point(317, 254);
            this._btnTiePointGps.Name = "_btnTiePointGps";
            this._btnTiePointGps.Size = new Size(320, 32);
            this._btnTiePointGps.TabIndex = 9;
            this._btnTiePointGps.Text = "N:4282182 E:0559741 e:2000";
            // 
            // _lblDist2
            // 
            this._lblDist2.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblDist2.Location = new Point(303, 185);
            this._lblDist2.Name = "_lblDist2";
            this._lblDist2.Size = new Size(56, 23);
            this._lblDist2.Text = "Dist.";
            this._lblDist2.TextAlign = ContentAlignment.TopCenter;
            // 
            // _tbTiePointToIpcAzimuth
            // 
            this._tbTiePointToIpcAzimuth.AllowFocus = true;
            this._tbTiePointToIpcAzimuth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._tbTiePointToIpcAzimuth.Location = new Point(243, 211);
            this._tbTiePointToIpcAzimuth.Name = "_tbTiePointToIpcAzimuth";
            this._tbTiePointToIpcAzimuth.Size = new Size(53, 35);
            this._tbTiePointToIpcAzimuth.TabIndex = 6;
            this._tbTiePointToIpcAzimuth.Tag = "Date";
            this._tbTiePointToIpcAzimuth.Text = "  360";
            // 
            // _lblBearingDistToFirstPoint
            // 
            this._lblBearingDistToFirstPoint.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblBearingDistToFirstPoint.Location = new Point(6, 211);
            this._lblBearingDistToFirstPoint.Name = "_lblBearingDistToFirstPoint";
            this._lblBearingDistToFirstPoint.Size = new Size(234, 27);
            this._lblBearingDistToFirstPoint.Text = "Bearing, Dist to First Point:";
            // 
            // _cbTiePointGpsType
            // 
            this._cbTiePointGpsType.AllowFocus = true;
            this._cbTiePointGpsType.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._cbTiePointGpsType.IsBound = false;
            this._cbTiePointGpsType.Location = new Point(470, 215);
            this._cbTiePointGpsType.Name = "_cbTiePointGpsType";
            this._cbTiePointGpsType.Size = new Size(166, 35);
            this._cbTiePointGpsType.TabIndex = 8;
            this._cbTiePointGpsType.Tag = "gpstype";
            // 
            // _lblGpsType
            // 
            this._lblGpsType.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblGpsType.Location = new Point(361, 217);
            this._lblGpsType.Name = "_lblGpsType";
            this._lblGpsType.Size = new Size(106, 24);
            this._lblGpsType.Text = "GPS Type:";
            this._lblGpsType.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblComments
            // 
            this._lblComments.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._lblComments.Location = new Point(4, 361);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new Size(112, 60);
            this._lblComments.Text = "Comments:";
            this._lblComments.TextAlign = ContentAlignment.TopRight;
            // 
            // _txtComments
            // 
            this._txtComments.AllowFocus = true;
            this._txtComments.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._txtComments.Location = new Point(119, 304);
            this._txtComments.Multiline = true;
            this._txtComments.Name = "_txtComments";
            this._txtComments.ScrollBars = ScrollBars.Vertical;
            this._txtComments.Size = new Size(517, 174);
            this._txtComments.TabIndex = 10;
            this._txtComments.Text = "- Check tree #12 for species identification\r\n- N Aux plot split in 2005 due to polygon boundary; reestablish as full.\r\n- Considerable suppression in IPC plot";
            // 
            // metadataLabel1
            // 
            this.metadataLabel1.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this.metadataLabel1.Location = new Point(13, 119);
            this.metadataLabel1.Name = "metadataLabel1";
            this.metadataLabel1.Size = new Size(120, 20);
            this.metadataLabel1.Text = "Location:";
            this.metadataLabel1.TextAlign = ContentAlignment.TopRight;
            // 
            // _btnLocation
            // 
            this._btnLocation.AllowFocus = true;
            this._btnLocation.Codes = ((List<Code>)(null));
            this._btnLocation.CodeText = null;
            this._btnLocation.Font = new Font("Tahoma", 6F, FontStyle.Regular);
            this._btnLocation.HotKeyMap = ((IDictionary<char, int>)(null));
            this._btnLocation.Location = new Point(143, 115);
            this._btnLocation.Name = "_btnLocation";
            this._btnLocation.Size = new Size(153, 32);
            this._btnLocation.TabIndex = 2;
            this._btnLocation.Text = "Location?";
            // 
            // _lblSiteAccess
            // 
            this._lblSiteAccess.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblSiteAccess.Location = new Point(6, 39);
            this._lblSiteAccess.Name = "_lblSiteAccess";
            this._lblSiteAccess.Size = new Size(102, 23);
            this._lblSiteAccess.Text = "Site Access";
            // 
            // _btnSiteAcess
            // 
            this._btnSiteAcess.AllowFocus = true;
            this._btnSiteAcess.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._btnSiteAcess.Location = new Point(107, 37);
            this._btnSiteAcess.Name = "_btnSiteAcess";
            this._btnSiteAcess.Size = new Size(529, 29);
            this._btnSiteAcess.TabIndex = 0;
            this._btnSiteAcess.Text = "Types: Issues:";
            // 
            // FormGcHeaderNav
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this._btnSiteAcess);
            this.Controls.Add(this._lblSiteAccess);
            this.Controls.Add(this.metadataLabel1);
            this.Controls.Add(this._btnLocation);
            this.Controls.Add(this._txtComments);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._cbTiePointGpsType);
            this.Controls.Add(this._lblGpsType);
            this.Controls.Add(this._lblTiePointGpsCoord);
            this.Controls.Add(this._tbTiePointToIpcDistance);
            this.Controls.Add(this._lblAzimRefPt);
            this.Controls.Add(this._btnTiePointGps);
            this.Controls.Add(this._lblDist2);
            this.Controls.Add(this._tbTiePointToIpcAzimuth);
            this.Controls.Add(this._lblBearingDistToFirstPoint);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._dtStartDate);
            this.Controls.Add(this._cbCrewHelper1);
            this.Controls.Add(this._lblCrewHelper1);
            this.Controls.Add(this._lblCrewHelper2);
            this.Controls.Add(this._cbCrewHelper2);
            this.Controls.Add(this._lblCrewTreeData);
            this.Controls.Add(this._cbCrewTreeData);
            this.Controls.Add(this._lblStartDate);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "FormGcHeaderNav";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
