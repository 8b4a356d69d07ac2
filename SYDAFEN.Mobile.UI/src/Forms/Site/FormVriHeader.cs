/*
 * Edits the header record of one site visit for one sequence, working on the VriHeaderVm that
 * _Global holds for that sequence. Initialize builds the controls before the base runs.
 * SetMetadata attaches one metadata entry to each label and control pair. OnLoad then defaults the
 * end date, fills the crew combo boxes through CrewUiHandler, binds the remaining inputs through a
 * single BindingSource and registers the comment source. Esc validates the whole header, saves the
 * results and leaves for the home or validation-results view, while F1 and F12 are gated by visit
 * type and sequence. Save and validate are passed on to _Global.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Checkboxes;
using SYDAFEN.Common.UI.DateTimePickers;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Mobile.Utility;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using System.Drawing;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.ViewModel.Model.Lookup;

#endregion Using Directives

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    /// <summary>
    /// Header screen for one site visit. Every read goes through Header, so the form always
    /// reflects the VriHeaderVm that _Global holds for this form's SiteVisitSequence.
    /// </summary>
    public class FormVriHeader : ToggleForm
    {
        /// <summary>
        /// Set only by the parameterized constructor. OnLoad uses it to fill the six crew combo
        /// boxes and to receive helper names, so an instance built with the parameterless
        /// constructor has no crew handler.
        /// </summary>
        private readonly CrewUiHandler _CrewUi;
        private IContainer components;

        private MetadataLabel _lblStartDate;
        /// <summary>
        /// Disabled in the designer. SetupBinding makes it visible and binds it only when the site
        /// purpose is CMI.
        /// </summary>
        private MetadataCheckBox _chkStemMap;
        private MetadataLabel _lblDisturbance;
        private CodeComboBox _cbDisturbance;
        private MetadataComboBox _cbCrewTreeData;
        private MetadataLabel _lblCrewTreeData;
        private MetadataLabel _lblCrewCWData;
        private MetadataComboBox _cbCrewCWData;
        private MetadataLabel _lblCrewEcoData;
        private MetadataComboBox _cbCrewEcoData;
        private MetadataLabel _lblCrewIntData;
        private MetadataComboBox _cbCrewIntData;
        private MetadataComboBox _cbCrewHelper2;
        private MetadataLabel _lblCrewHelper2;
        private MetadataLabel _lblCrewHelper1;
        private MetadataComboBox _cbCrewHelper1;
        private MetadataLabel _lblNotesToCrew;
        /// <summary>
        /// This label is not bound. Its text comes only from SetBgcInfoText, so later edits to the
        /// BEC fields do not refresh it.
        /// </summary>
        private MetadataLabel _lblBgcInfo;
        private MetadataLabel _lblBgc;
        /// <summary>
        /// Holds the F10 toggle hint, or an empty string when no hint applies.
        /// </summary>
        private MetadataLabel lbToggleStatus;
        private ToolTipLabel _lblToolTip;
        private MetadataLabel _lblEndDate;
        private MetadataLabel _lblSiteAccess;
        /// <summary>
        /// Its caption lists the site access codes on two lines. A click opens SiteAccessDlg on the
        /// same header.
        /// </summary>
        private MetadataButton _btnSiteAcess;
        private MetadataLabel metadataLabel1;
        /// <summary>
        /// A plain Label that receives no metadata. OnLoad replaces its designer text with the site
        /// identifier.
        /// </summary>
        private Label lblSampleNumber;
        private MetadataDateTimePicker _dtStartDate;
        private MetadataDateTimePicker _dtEndDate;
        /// <summary>
        /// Bound to the header in SetupBinding. The designer's sample notes remain visible only
        /// when no header exists to bind.
        /// </summary>
        private MetadataTextBox _txtNotesToCrew;

        #region Public Constructors

        /// <summary>
        /// Builds the designer controls only. _CrewUi is left unset, so OnLoad's crew setup depends
        /// on the other constructor.
        /// </summary>
        public FormVriHeader()
        {
            InitializeComponent();
        }

        public FormVriHeader(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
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
                              ValidationResult validationResult, SiteVisitSequence? siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor,
                   toolTip, validator, lookupCache, viewMetadataProvider,
                   activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
            // The crew handler needs a concrete sequence, so a null sequence falls back to Initial
            // here. The base class still receives the value unchanged, null included.
            _CrewUi = new CrewUiHandler(global, siteVisitSequence ?? SiteVisitSequence.Current);
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Always true, so the comments feature is offered for this view, fed by the single source
        /// that SetupComments registers.
        /// </summary>
        public override bool CanShowComments
        {
            get { return true; }
        }

        public override string CommentsTitleText
        {
            get { return "Site Visit Comments"; }
        }

        #endregion Public Properties

        #region Private Properties

        /// <summary>
        /// Looked up again on every access, so it follows whatever header _Global currently holds.
        /// It may be null.
        /// </summary>
        private VriHeaderVm Header
        {
            get { return _Global.VriHeaderVm(SiteVisitSequence); }
        }

        protected override bool IsDirty
        {
            // A missing header counts as not dirty, so no save is attempted.
            get { return Header != null && Header.MustSave; }
        }

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// Controls must exist before base.Initialize runs, because the base may set metadata on
        /// them.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        public override IEnumerable<Guid> InstanceIds
        {
            // This dereferences Header without a null check, so it expects a header to exist.
            get { return new[] { Header.Id }; }
        }

        /// <summary>
        /// Attached in OnLoad. The header is passed to the dialog as the parameter named "header",
        /// so the dialog edits the same instance the button caption reads from.
        /// </summary>
        private void OnBtnSiteAccessClick(object sender, EventArgs e)
        {
            // The button text is refreshed once the dialog returns, so it shows any codes changed
            // there.
            Show<SiteAccessDlg>(Injector.IsParameter(Header, "header"));
            SetSiteAccessBtnText();
        }

        /// <summary>
        /// Enter on either date picker opens its calendar. Any other focus falls through to the
        /// base handling.
        /// </summary>
        protected override bool OnEnterKey()
        {
            // Focus is checked on the start date first, then the end date. Only a focused picker
            // opens its calendar.
            if (_dtStartDate.Focused)
            {
                return _dtStartDate.DisplayCalendar();
            }
            else if (_dtEndDate.Focused)
            {
                return _dtEndDate.DisplayCalendar();
            }
            return base.OnEnterKey();
        }

        /// <summary>
        /// Order matters: validate, save results, run the base Esc, then navigate. The method
        /// returns true whatever the base returns.
        /// </summary>
        protected override bool OnEsc()
        {
            // Full validation is switched on only for this one call and switched off again, so
            // other validations through the shared validator stay partial.
            _Validator.ValidateAll = true;
            _Validator.Validate(Header);
            _Validator.ValidateAll = false;

            // Results are saved before leaving, so the home or validation-results view that
            // follows can show them.
            _Global.SaveValidationResults();

            // The base's return value is discarded here.
            base.OnEsc();
            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        protected override bool OnF1()
        {
            // On QA or remeasurement visits, while showing a non-Initial sequence, F1 is reported
            // as handled and never reaches the base. Otherwise the base decides.
            var isValid = (_Global.IsCurrentSiteVisitQualityAssurance || _Global.IsCurrentSiteVisitRemeasurement) && SiteVisitSequence != SiteVisitSequence.Current;
            // Example: on a QA visit showing Previous the guard is true and true is returned
            // without calling the base. On the same visit showing Current it is false, so the
            // base's answer is returned.
            if (!isValid)
            {
                isValid = base.OnF1();
            }
            return isValid;
        }

        protected override bool OnF12()
        {
            // Same rule as OnF1. F12 is swallowed on QA or remeasurement visits unless this form
            // shows the Initial sequence.
            var isValid = (_Global.IsCurrentSiteVisitQualityAssurance || _Global.IsCurrentSiteVisitRemeasurement) && SiteVisitSequence != SiteVisitSequence.Current;
            if (!isValid)
            {
                isValid = base.OnF12();
            }
            return isValid;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // PreOnLoad runs first and PostOnLoad last, bracketing every load step. Header is used
            // here without a null check, so loading expects a header to exist.
            PreOnLoad();

            // Defaulting the end date happens before base.OnLoad and SetupBinding, so the bound
            // picker shows today instead of an empty value. An existing end date is never
            // overwritten.
            if (Header.EndDate == null)
                Header.EndDate = DateTime.Today;


            // The base load runs after the end date is defaulted and before the crew boxes are
            // filled and the controls bound.
            base.OnLoad(sender, e);

            // Every crew combo box is filled from the same crew member lookup list.
            _CrewUi.InitializeCrewComboBoxes(_DomainProcessor.CrewMemberLookup.ToList(), _cbCrewTreeData, _cbCrewCWData, _cbCrewEcoData, _cbCrewIntData, _cbCrewHelper1, _cbCrewHelper2);

           

            _ToolTip.Set("Header");

            // Set from the header's current codes before any click, then refreshed again after the
            // access dialog closes.
            SetSiteAccessBtnText();

            _btnSiteAcess.Click += OnBtnSiteAccessClick;

            // SetupBinding covers the notes, the dates, the disturbance combo and possibly the
            // stem map. The crew combo boxes are never bound here; _CrewUi handles them.
            SetupBinding();
            // Runs after binding. It fetches both headers from _Global itself rather than using
            // this form's Header.
            SetupComments();


            // Starting focus on the start date means the first Enter opens its calendar through
            // OnEnterKey.
            _dtStartDate.Focus();

            // The empty default clears any previous hint, for example when an instance id was
            // given.
            var toggleText = string.Empty;
            // The toggle hint appears only when no instance id was given. On QA or remeasurement
            // visits it names the sequence F10 switches to, e.g. "Previous" while showing Initial.
            if (!_InstanceId.HasValue) // Only show during session creation...
            {
                if (_Global.IsCurrentSiteVisitQualityAssurance || _Global.IsCurrentSiteVisitRemeasurement)
                {
                    toggleText = "F10-Toggle : " + (SiteVisitSequence == SiteVisitSequence.Current ? "Previous" : "Current");
                }
            }
            lbToggleStatus.Text = toggleText;

            // Each helper combo forwards its typed or chosen text under a fixed key, "HELPER1" or
            // "HELPER2". These handlers are attached after the combo boxes are filled.
            _cbCrewHelper1.TextChanged += (s, ev) => _CrewUi.UpdateHelperCrewName(_cbCrewHelper1.Text, "HELPER1");
            // Because these handlers are subscribed after the boxes are filled, any text change
            // raised during filling reaches no handler. Only later edits are forwarded.
            _cbCrewHelper2.TextChanged += (s, ev) => _CrewUi.UpdateHelperCrewName(_cbCrewHelper2.Text, "HELPER2");

            // Shows the site identifier from the domain metadata, e.g. "S#:1234".
            lblSampleNumber.Text = string.Format("S#:{0}", _DataGlobal.DomainMetadata.SiteIdentifier);

            // Set in code after the base load, overriding the designer's default alignment for the
            // tool tip label.
            _lblToolTip.TextAlign = ContentAlignment.TopLeft;
            PostOnLoad();
        }

        protected override bool OnSave()
        {
            // The header lives in _Global, so saving goes through it. Its result is returned
            // unchanged.
            var success = _Global.SaveVriHeaderVm();
            return success;
        }

        protected override bool OnValidate()
        {
            // Also passed to _Global. This differs from OnEsc, which runs the shared validator
            // directly on Header with ValidateAll switched on.
            var isValid = _Global.ValidateVriHeaderVm();
            return isValid;
        }

        /// <summary>
        /// Called only from SetupBinding after its null check, so Header is present whenever this
        /// runs.
        /// </summary>
        private void SetBgcInfoText()
        {
            // Joins the four BEC parts with single spaces, e.g. zone "CDF", subzone "mm", variant
            // "1", phase "a" gives "CDF mm 1 a". A null part becomes an empty string, which leaves
            // a doubled space.
            _lblBgcInfo.Text = string.Format("{0} {1} {2} {3}",
                                              Header.BgcZone, Header.BgcSubzone, Header.BgcVariant,
                                              Header.BgcPhase);
        }

        protected override void SetMetadata()
        {
            // The base runs before the cast below reads _Metadata.
            base.SetMetadata();

            // This cast requires the view metadata for this view to be a VriHeaderVmViewMetadata.
            // The sequence is set on it before any control reads its entries.
            var viewMetadata = (VriHeaderVmViewMetadata)_Metadata;

            viewMetadata.SiteVisitSequence = SiteVisitSequence;

            // Each label shares its control's metadata entry, so both follow the same settings.
            // _lblBgcInfo alone receives Bgc. _lblBgc, lbToggleStatus, metadataLabel1 and
            // lblSampleNumber receive none.
            _lblSiteAccess.SetMetadata(viewMetadata.BtnSiteAccess);
            _btnSiteAcess.SetMetadata(viewMetadata.BtnSiteAccess);

            _lblDisturbance.SetMetadata(viewMetadata.StandDisturbance);
            _cbDisturbance.SetMetadata(viewMetadata.StandDisturbance);

            _lblNotesToCrew.SetMetadata(viewMetadata.NotesToCrew);
            _txtNotesToCrew.SetMetadata(viewMetadata.NotesToCrew);

            _lblBgcInfo.SetMetadata(viewMetadata.Bgc);

            _lblStartDate.SetMetadata(viewMetadata.StartDate);
            _dtStartDate.SetMetadata(viewMetadata.StartDate);

            _lblEndDate.SetMetadata(viewMetadata.EndDate);
            _dtEndDate.SetMetadata(viewMetadata.EndDate);


            _lblCrewHelper1.SetMetadata(viewMetadata.FirstCrewMemberHelperResponsibility);
            _cbCrewHelper1.SetMetadata(viewMetadata.FirstCrewMemberHelperResponsibility);

            _lblCrewHelper2.SetMetadata(viewMetadata.SecondCrewMemberHelperResponsibility);
            _cbCrewHelper2.SetMetadata(viewMetadata.SecondCrewMemberHelperResponsibility);


            _lblCrewIntData.SetMetadata(viewMetadata.CrewMemberSuccessionInterpretationResponsibility);
            _cbCrewIntData.SetMetadata(viewMetadata.CrewMemberSuccessionInterpretationResponsibility);


            _lblCrewEcoData.SetMetadata(viewMetadata.CrewMemberEcologyResponsibility);
            _cbCrewEcoData.SetMetadata(viewMetadata.CrewMemberEcologyResponsibility);


            _lblCrewCWData.SetMetadata(viewMetadata.CrewMemberCoarseWoodyDebrisResponsibility);
            _cbCrewCWData.SetMetadata(viewMetadata.CrewMemberCoarseWoodyDebrisResponsibility);


            _lblCrewTreeData.SetMetadata(viewMetadata.CrewMemberTreeResponsibility);
            _cbCrewTreeData.SetMetadata(viewMetadata.CrewMemberTreeResponsibility);

            // The checkbox receives metadata in every case, even though it is shown and bound only
            // for CMI site purposes.
            _chkStemMap.SetMetadata(viewMetadata.IsStemMapRequired);
        }

        /// <summary>
        /// Header is used without a null check. If both code values are null, the caption reads
        /// "Types:" and "Issues:" with nothing after them.
        /// </summary>
        private void SetSiteAccessBtnText()
        {
            // Two-line button caption, e.g. "Types:AB" on the first line and "Issues:C" on the
            // second.
            _btnSiteAcess.Text = string.Format("Types:{0}\r\nIssues:{1}", Header.SiteAccessCodes, Header.SiteAccessIssueCodes);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Called once from OnLoad. Only the notes box, the two date pickers, the disturbance combo
        /// and, for CMI purposes, the stem-map checkbox are bound.
        /// </summary>
        public void SetupBinding()
        {
            // Binding is skipped when no header exists, which leaves the controls unbound.
            if (Header != null) // if you can see it, it should not be null
            {
                SetBgcInfoText();

                // One binding source is shared by all bound controls, so they edit the same header
                // instance.
                var vriHeaderVmBindingSource = new BindingSource { DataSource = Header };

                _txtNotesToCrew.Bind(vriHeaderVmBindingSource);

                _dtStartDate.Bind(vriHeaderVmBindingSource);
                _dtEndDate.Bind(vriHeaderVmBindingSource);


                _cbDisturbance.Bind(vriHeaderVmBindingSource);

                // The stem-map checkbox is shown and bound only for CMI site purposes. For any
                // other purpose it stays unbound, with its designer state left as is.
                if (Header.SitePurpose.IsCmi())
                {
                    // The checkbox is made visible before binding, so it appears only alongside a
                    // live binding.
                    _chkStemMap.Visible = true;
                    _chkStemMap.Bind(vriHeaderVmBindingSource);
                }
            }
        }

        /// <summary>
        /// The source is rebuilt on each call. Clearing the list first keeps exactly one registered
        /// source across repeated loads.
        /// </summary>
        private void SetupComments()
        {
            // The comment source always receives both the Initial and the Final headers, whichever
            // sequence this form shows. The current sequence is passed separately.
            var commentSource = new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL,
                                                  _Global.VriHeaderVm(SiteVisitSequence.Current),
                                                  _Global.VriHeaderVm(SiteVisitSequence.Previous), string.Empty, 0, SiteVisitSequence);
            CommentSources.Clear();
            CommentSources.Add(commentSource);
        }

        #endregion Private Methods

        public override string View
        {
            get { return "Vri Header"; }
        }


        /// <summary>
        /// Passed as both label arguments of CommentSource. The dialog title comes separately from
        /// CommentsTitleText.
        /// </summary>
        private const string _COMMENTS_LABEL = "Site Visit";


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dispose runs in every case, whether or not disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblStartDate = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._chkStemMap = new SYDAFEN.Common.UI.Checkboxes.MetadataCheckBox();
            this._lblDisturbance = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbDisturbance = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._cbCrewTreeData = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblCrewTreeData = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrewCWData = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbCrewCWData = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblCrewEcoData = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbCrewEcoData = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblCrewIntData = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbCrewIntData = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._cbCrewHelper2 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblCrewHelper2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrewHelper1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbCrewHelper1 = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            this._lblNotesToCrew = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._txtNotesToCrew = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblBgcInfo = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dtStartDate = new SYDAFEN.Common.UI.DateTimePickers.MetadataDateTimePicker();
            this._lblBgc = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this.lbToggleStatus = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblEndDate = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dtEndDate = new SYDAFEN.Common.UI.DateTimePickers.MetadataDateTimePicker();
            this._lblSiteAccess = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnSiteAcess = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this.metadataLabel1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lblSampleNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _lblStartDate
            // 
            this._lblStartDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblStartDate.Location = new System.Drawing.Point(6, 33);
            this._lblStartDate.Name = "_lblStartDate";
            this._lblStartDate.Size = new System.Drawing.Size(134, 28);
            this._lblStartDate.Text = "Survey Date:";
            // 
            // _chkStemMap
            // 
            this._chkStemMap.AllowFocus = true;
            this._chkStemMap.Enabled = false;
            this._chkStemMap.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._chkStemMap.Location = new System.Drawing.Point(6, 235);
            this._chkStemMap.Name = "_chkStemMap";
            this._chkStemMap.Size = new System.Drawing.Size(211, 30);
            this._chkStemMap.TabIndex = 9;
            this._chkStemMap.Text = "Stem Map Req.";
            // 
            // _lblDisturbance
            // 
            this._lblDisturbance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblDisturbance.Location = new System.Drawing.Point(6, 271);
            this._lblDisturbance.Name = "_lblDisturbance";
            this._lblDisturbance.Size = new System.Drawing.Size(131, 48);
            this._lblDisturbance.Text = "Stand Disturbance:";
            this._lblDisturbance.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbDisturbance
            // 
            this._cbDisturbance.AllowFocus = true;
            this._cbDisturbance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._cbDisturbance.IsBound = false;
            this._cbDisturbance.Location = new System.Drawing.Point(139, 281);
            this._cbDisturbance.Name = "_cbDisturbance";
            this._cbDisturbance.Size = new System.Drawing.Size(205, 28);
            this._cbDisturbance.TabIndex = 10;
            this._cbDisturbance.Tag = "Stand Disturbance";
            // 
            // _cbCrewTreeData
            // 
            this._cbCrewTreeData.AllowFocus = true;
            this._cbCrewTreeData.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbCrewTreeData.IsBound = false;
            this._cbCrewTreeData.Location = new System.Drawing.Point(445, 70);
            this._cbCrewTreeData.Name = "_cbCrewTreeData";
            this._cbCrewTreeData.Size = new System.Drawing.Size(190, 31);
            this._cbCrewTreeData.TabIndex = 2;
            this._cbCrewTreeData.Tag = "";
            // 
            // _lblCrewTreeData
            // 
            this._lblCrewTreeData.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCrewTreeData.Location = new System.Drawing.Point(363, 72);
            this._lblCrewTreeData.Name = "_lblCrewTreeData";
            this._lblCrewTreeData.Size = new System.Drawing.Size(74, 28);
            this._lblCrewTreeData.Text = "Tree:";
            this._lblCrewTreeData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCrewCWData
            // 
            this._lblCrewCWData.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCrewCWData.Location = new System.Drawing.Point(332, 118);
            this._lblCrewCWData.Name = "_lblCrewCWData";
            this._lblCrewCWData.Size = new System.Drawing.Size(107, 28);
            this._lblCrewCWData.Text = "CW Debris:";
            this._lblCrewCWData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbCrewCWData
            // 
            this._cbCrewCWData.AllowFocus = true;
            this._cbCrewCWData.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbCrewCWData.IsBound = false;
            this._cbCrewCWData.Location = new System.Drawing.Point(445, 113);
            this._cbCrewCWData.Name = "_cbCrewCWData";
            this._cbCrewCWData.Size = new System.Drawing.Size(190, 31);
            this._cbCrewCWData.TabIndex = 3;
            this._cbCrewCWData.Tag = "";
            // 
            // _lblCrewEcoData
            // 
            this._lblCrewEcoData.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCrewEcoData.Location = new System.Drawing.Point(356, 159);
            this._lblCrewEcoData.Name = "_lblCrewEcoData";
            this._lblCrewEcoData.Size = new System.Drawing.Size(83, 28);
            this._lblCrewEcoData.Text = "Ecology:";
            this._lblCrewEcoData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbCrewEcoData
            // 
            this._cbCrewEcoData.AllowFocus = true;
            this._cbCrewEcoData.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbCrewEcoData.IsBound = false;
            this._cbCrewEcoData.Location = new System.Drawing.Point(445, 157);
            this._cbCrewEcoData.Name = "_cbCrewEcoData";
            this._cbCrewEcoData.Size = new System.Drawing.Size(190, 31);
            this._cbCrewEcoData.TabIndex = 4;
            this._cbCrewEcoData.Tag = "";
            // 
            // _lblCrewIntData
            // 
            this._lblCrewIntData.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCrewIntData.Location = new System.Drawing.Point(335, 206);
            this._lblCrewIntData.Name = "_lblCrewIntData";
            this._lblCrewIntData.Size = new System.Drawing.Size(104, 28);
            this._lblCrewIntData.Text = "Succ. Int.:";
            this._lblCrewIntData.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbCrewIntData
            // 
            this._cbCrewIntData.AllowFocus = true;
            this._cbCrewIntData.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbCrewIntData.IsBound = false;
            this._cbCrewIntData.Location = new System.Drawing.Point(445, 202);
            this._cbCrewIntData.Name = "_cbCrewIntData";
            this._cbCrewIntData.Size = new System.Drawing.Size(190, 31);
            this._cbCrewIntData.TabIndex = 5;
            this._cbCrewIntData.Tag = "";
            // 
            // _cbCrewHelper2
            // 
            this._cbCrewHelper2.AllowFocus = true;
            this._cbCrewHelper2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this._cbCrewHelper2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbCrewHelper2.IsBound = false;
            this._cbCrewHelper2.Location = new System.Drawing.Point(442, 293);
            this._cbCrewHelper2.Name = "_cbCrewHelper2";
            this._cbCrewHelper2.Size = new System.Drawing.Size(192, 31);
            this._cbCrewHelper2.TabIndex = 7;
            this._cbCrewHelper2.Tag = "crewlist";
            // 
            // _lblCrewHelper2
            // 
            this._lblCrewHelper2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCrewHelper2.Location = new System.Drawing.Point(364, 299);
            this._lblCrewHelper2.Name = "_lblCrewHelper2";
            this._lblCrewHelper2.Size = new System.Drawing.Size(74, 28);
            this._lblCrewHelper2.Text = "Helper:";
            this._lblCrewHelper2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCrewHelper1
            // 
            this._lblCrewHelper1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCrewHelper1.Location = new System.Drawing.Point(364, 252);
            this._lblCrewHelper1.Name = "_lblCrewHelper1";
            this._lblCrewHelper1.Size = new System.Drawing.Size(76, 28);
            this._lblCrewHelper1.Text = "Helper:";
            this._lblCrewHelper1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _cbCrewHelper1
            // 
            this._cbCrewHelper1.AllowFocus = true;
            this._cbCrewHelper1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this._cbCrewHelper1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbCrewHelper1.IsBound = false;
            this._cbCrewHelper1.Location = new System.Drawing.Point(444, 248);
            this._cbCrewHelper1.Name = "_cbCrewHelper1";
            this._cbCrewHelper1.Size = new System.Drawing.Size(192, 31);
            this._cbCrewHelper1.TabIndex = 6;
            this._cbCrewHelper1.Tag = "crewlist";
            // 
            // _lblNotesToCrew
            // 
            this._lblNotesToCrew.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblNotesToCrew.Location = new System.Drawing.Point(6, 338);
            this._lblNotesToCrew.Name = "_lblNotesToCrew";
            this._lblNotesToCrew.Size = new System.Drawing.Size(85, 84);
            this._lblNotesToCrew.Text = "Notes to Crew:";
            this._lblNotesToCrew.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _txtNotesToCrew
            // 
            this._txtNotesToCrew.AllowFocus = true;
            this._txtNotesToCrew.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._txtNotesToCrew.Location = new System.Drawing.Point(97, 338);
            this._txtNotesToCrew.Multiline = true;
            this._txtNotesToCrew.Name = "_txtNotesToCrew";
            this._txtNotesToCrew.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtNotesToCrew.Size = new System.Drawing.Size(537, 113);
            this._txtNotesToCrew.TabIndex = 11;
            this._txtNotesToCrew.Text = "- Check tree #12 for species identification\r\n- N Aux plot split in 2005 due to pol" +
    "ygon boundary; reestablish as full.\r\n- Considerable suppression in IPC plot";
            // 
            // _lblBgcInfo
            // 
            this._lblBgcInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblBgcInfo.Location = new System.Drawing.Point(67, 99);
            this._lblBgcInfo.Name = "_lblBgcInfo";
            this._lblBgcInfo.Size = new System.Drawing.Size(142, 27);
            this._lblBgcInfo.Text = "CDF mm 0 0";
            // 
            // _dtStartDate
            // 
            this._dtStartDate.AllowFocus = true;
            this._dtStartDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtStartDate.Location = new System.Drawing.Point(143, 29);
            this._dtStartDate.Name = "_dtStartDate";
            this._dtStartDate.Size = new System.Drawing.Size(139, 33);
            this._dtStartDate.TabIndex = 0;
            this._dtStartDate.Tag = "Survey Date";
            // 
            // _lblBgc
            // 
            this._lblBgc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblBgc.Location = new System.Drawing.Point(6, 99);
            this._lblBgc.Name = "_lblBgc";
            this._lblBgc.Size = new System.Drawing.Size(58, 27);
            this._lblBgc.Text = "BEC:";
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(198, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(442, 29);
            this._lblToolTip.Text = "This is the toolTip";
            // 
            // lbToggleStatus
            // 
            this.lbToggleStatus.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.lbToggleStatus.Location = new System.Drawing.Point(0, 457);
            this.lbToggleStatus.Name = "lbToggleStatus";
            this.lbToggleStatus.Size = new System.Drawing.Size(640, 23);
            this.lbToggleStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblEndDate
            // 
            this._lblEndDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblEndDate.Location = new System.Drawing.Point(6, 67);
            this._lblEndDate.Name = "_lblEndDate";
            this._lblEndDate.Size = new System.Drawing.Size(134, 28);
            this._lblEndDate.Text = "End Date:";
            // 
            // _dtEndDate
            // 
            this._dtEndDate.AllowFocus = true;
            this._dtEndDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtEndDate.Location = new System.Drawing.Point(143, 62);
            this._dtEndDate.Name = "_dtEndDate";
            this._dtEndDate.Size = new System.Drawing.Size(139, 33);
            this._dtEndDate.TabIndex = 1;
            this._dtEndDate.Tag = "End Date";
            // 
            // _lblSiteAccess
            // 
            this._lblSiteAccess.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblSiteAccess.Location = new System.Drawing.Point(123, 131);
            this._lblSiteAccess.Name = "_lblSiteAccess";
            this._lblSiteAccess.Size = new System.Drawing.Size(102, 23);
            this._lblSiteAccess.Text = "Site Access";
            // 
            // _btnSiteAcess
            // 
            this._btnSiteAcess.AllowFocus = true;
            this._btnSiteAcess.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._btnSiteAcess.Location = new System.Drawing.Point(6, 154);
            this._btnSiteAcess.Name = "_btnSiteAcess";
            this._btnSiteAcess.Size = new System.Drawing.Size(337, 69);
            this._btnSiteAcess.TabIndex = 8;
            this._btnSiteAcess.Text = "Types: Issues:";
            // 
            // metadataLabel1
            // 
            this.metadataLabel1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.metadataLabel1.Location = new System.Drawing.Point(445, 34);
            this.metadataLabel1.Name = "metadataLabel1";
            this.metadataLabel1.Size = new System.Drawing.Size(189, 28);
            this.metadataLabel1.Text = "Crew Leaders";
            this.metadataLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblSampleNumber
            // 
            this.lblSampleNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSampleNumber.BackColor = System.Drawing.Color.Black;
            this.lblSampleNumber.ForeColor = System.Drawing.Color.White;
            this.lblSampleNumber.Location = new System.Drawing.Point(0, 0);
            this.lblSampleNumber.Name = "lblSampleNumber";
            this.lblSampleNumber.Size = new System.Drawing.Size(196, 31);
            this.lblSampleNumber.Text = "Sample#";
            // 
            // FormVriHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.lblSampleNumber);
            this.Controls.Add(this.metadataLabel1);
            this.Controls.Add(this._btnSiteAcess);
            this.Controls.Add(this._lblSiteAccess);
            this.Controls.Add(this._dtEndDate);
            this.Controls.Add(this._lblEndDate);
            this.Controls.Add(this.lbToggleStatus);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._lblBgc);
            this.Controls.Add(this._dtStartDate);
            this.Controls.Add(this._lblBgcInfo);
            this.Controls.Add(this._lblNotesToCrew);
            this.Controls.Add(this._txtNotesToCrew);
            this.Controls.Add(this._cbCrewHelper1);
            this.Controls.Add(this._lblCrewHelper1);
            this.Controls.Add(this._lblCrewHelper2);
            this.Controls.Add(this._cbCrewHelper2);
            this.Controls.Add(this._lblCrewIntData);
            this.Controls.Add(this._cbCrewIntData);
            this.Controls.Add(this._lblCrewEcoData);
            this.Controls.Add(this._cbCrewEcoData);
            this.Controls.Add(this._lblCrewCWData);
            this.Controls.Add(this._cbCrewCWData);
            this.Controls.Add(this._lblCrewTreeData);
            this.Controls.Add(this._cbCrewTreeData);
            this.Controls.Add(this._cbDisturbance);
            this.Controls.Add(this._lblDisturbance);
            this.Controls.Add(this._chkStemMap);
            this.Controls.Add(this._lblStartDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "FormVriHeader";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
