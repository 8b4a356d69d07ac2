/*
 * Shows and edits the site visit header for one site visit sequence, current or previous, as a
 * toggleable control. Either injecting constructor creates a CrewUiHandler. OnLoad then fills in a
 * default end date, runs the base load, fills the crew combo boxes, binds the header fields,
 * registers the comment source, sets the toggle hint and wires the helper-name handlers.
 * SetMetadata gives each label and its input the same metadata entry. Hiding the control validates
 * the whole header and saves the results.
 */
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Lookup;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    public partial class CtrlVriHeader : ToggleControl
    {
        /// <summary>
        /// Passed as both label arguments of the single CommentSource built in SetupComments.
        /// </summary>
        private const string _COMMENTS_LABEL = "Site Visit";
        /// <summary>
        /// Only the two injecting constructors assign this. OnLoad and the helper TextChanged
        /// handlers rely on it.
        /// </summary>
        private readonly CrewUiHandler _CrewUi;

        /// <summary>
        /// Builds the designer layout directly, without any of the services the other constructors
        /// pass to the base class.
        /// </summary>
        public CtrlVriHeader()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets up the control for a given site visit sequence, with no instance id.
        /// </summary>
        public CtrlVriHeader(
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
            SiteVisitSequence siteVisitSequence)
            : base(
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
                  siteVisitSequence
                )
        {
            // Passes the base class's SiteVisitSequence property, not a constructor argument, so
            // the handler works on the sequence the base holds.
            _CrewUi = new CrewUiHandler(global, SiteVisitSequence);
        }

        /// <summary>
        /// Sets up the control for a specific instance id and type. In OnLoad, a non-null instance
        /// id leaves the F10 toggle hint empty.
        /// </summary>
        public CtrlVriHeader(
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
            Guid? instanceId,
            string instanceType)
            : base(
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
                  instanceId,
                  instanceType
                )
        {
            _CrewUi = new CrewUiHandler(global, SiteVisitSequence);
        }

        public override Boolean CanShowComments
        {
            get
            {
                return true;
            }
        }

        public override String CommentsTitleText
        {
            get
            {
                return "Site Visit Comments";
            }
        }

        /// <summary>
        /// Looked up from _Global on every access for this control's sequence, so each use in
        /// OnLoad and the binding methods reads the current view-model rather than a cached one.
        /// </summary>
        private VriHeaderVm Header
        {
            get
            {
                return _Global.VriHeaderVm(this.SiteVisitSequence);
            }
        }

        /// <summary>
        /// Always one id: the global current site visit id, whatever this control's
        /// SiteVisitSequence is.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                return new Guid[] { (Guid)_Global.SiteVisitId };
            }
        }

        public override String View
        {
            get
            {
                return "Vri Header";
            }
        }

        /// <summary>
        /// Builds the child controls before base initialization runs.
        /// </summary>
        protected override void Initialize()
        {
            this.InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Opens the site access dialog with the header injected under the parameter name "header".
        /// It then rebuilds the button text so any codes changed through the dialog are shown.
        /// </summary>
        void OnBtnSiteAccessClick(Object sender, EventArgs e)
        {
            this.Show<SiteAccessDlg>(Injector.IsParameter(Header, "header"));

            this.SetSiteAccessBtnText();
        }

        void OnDisturbanceSelectedIndexChanged(Object sender, EventArgs e)
        {

        }

        /// <summary>
        /// F1 is consumed without calling the base handler when the visit is not an establishment
        /// and this control is not showing the current sequence. For example, a remeasurement visit
        /// showing Previous yields isHandled true and skips base.OnF1.
        /// </summary>
        protected override Boolean OnF1()
        {
            Boolean isHandled = !_Global.IsCurrentSiteVisitEstablishment && SiteVisitSequence != SiteVisitSequence.Current;
            if (!isHandled)
            {
                isHandled = base.OnF1();
            }

            return isHandled;
        }
        /// <summary>
        /// Same rule as OnF1: for non-establishment visits showing a non-current sequence, F12 is
        /// swallowed here.
        /// </summary>
        protected override Boolean OnF12()
        {
            Boolean isHandled = !_Global.IsCurrentSiteVisitEstablishment && SiteVisitSequence != SiteVisitSequence.Current;
            if (!isHandled)
            {
                isHandled = base.OnF12();
            }

            return isHandled;
        }

        protected override void OnLoad(Object sender, EventArgs e)
        {
            PreOnLoad();

            // Sets the default before base.OnLoad, so a header with no end date is loaded with
            // today's date already in place.
            if (!Header.EndDate.HasValue)
                Header.EndDate = DateTime.Today;

            base.OnLoad(sender, e);

            // Fills the six crew combo boxes from the domain processor's crew member lookup after
            // the base load has completed.
            _CrewUi.InitializeCrewComboBoxes(_DomainProcessor.CrewMemberLookup.ToList(),  _cbCrewTreeData, _cbCrewCWData, _cbCrewEcoData, _cbCrewIntData, _cbCrewHelper1, _cbCrewHelper2);

            this._ToolTip.Set("Header");

            this.SetSiteAccessBtnText();

            this._btnSiteAcess.Click += OnBtnSiteAccessClick;

            // SetupBinding is passed as a callback rather than called here. Binding of the crew
            // boxes is left to CrewUiHandler.
            this.BindUntracked(Header, SetupBinding);

            this.SetupComments();

            this._dtStartDate.Select();

            string toggleText = String.Empty;

            // The hint appears only when no instance id was given and the visit is quality
            // assurance or remeasurement. It names the sequence F10 would switch to: while showing
            // Current it reads "F10-Toggle : Previous".
            if (!_InstanceId.HasValue)
            {
                if (_Global.IsCurrentSiteVisitQualityAssurance || _Global.IsCurrentSiteVisitRemeasurement)
                {
                    toggleText = "F10-Toggle : " +
                                 (SiteVisitSequence != SiteVisitSequence.Current
                                                           ? "Current"
                                                           : "Previous");
                }
            }

            _lblToggleStatus.Text = toggleText;
            // Each helper box forwards its typed text to CrewUiHandler under a key matching the
            // box's designer Tag, "HELPER1" or "HELPER2".
            _cbCrewHelper1.TextChanged += (s, ev) =>
            {
                _CrewUi.UpdateHelperCrewName(_cbCrewHelper1.Text, "HELPER1");
            };
            _cbCrewHelper2.TextChanged += (s, ev) =>
            {
                _CrewUi.UpdateHelperCrewName(_cbCrewHelper2.Text, "HELPER2");
            };

            this.PostOnLoad();
        }

        /// <summary>
        /// When the control becomes hidden, it sets ValidateAll and validates the whole header,
        /// then persists the validation results through _Global.
        /// </summary>
        protected override void OnVisibleChanged(Object sender, EventArgs e)
        {
            base.OnVisibleChanged(sender, e);

            if (!this.Visible)
            {
                _Validator.ValidateAll = true;
                _Validator.Validate(this.Header);
                _Global.SaveValidationResults();
            }
        }

        /// <summary>
        /// Joins zone, subzone, variant and phase with single spaces. For example, "CDF", "mm",
        /// "0", "0" gives "CDF mm 0 0". A null field becomes an empty string, leaving a doubled
        /// space.
        /// </summary>
        void SetBgcLabelText()
        {
            this._lblBgcInfo.Text = string.Format
                                    (
                                      "{0} {1} {2} {3}",
                                      Header.BgcZone,
                                      Header.BgcSubzone,
                                      Header.BgcVariant,
                                      Header.BgcPhase
                                    );
        }

        /// <summary>
        /// The base metadata is cast to VriHeaderVmViewMetadata, and a different type throws
        /// InvalidCastException. The sequence is copied onto it before the entries are handed out,
        /// so label and input pairs share one entry each.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            VriHeaderVmViewMetadata vriHeaderVmViewMetatadata = (VriHeaderVmViewMetadata)this._Metadata;
            vriHeaderVmViewMetatadata.SiteVisitSequence = this.SiteVisitSequence;

            this._lblSiteAccess.SetMetadata(vriHeaderVmViewMetatadata.BtnSiteAccess);
            this._btnSiteAcess.SetMetadata(vriHeaderVmViewMetatadata.BtnSiteAccess);

            this._lblDisturbance.SetMetadata(vriHeaderVmViewMetatadata.StandDisturbance);
            this._cbDisturbance.SetMetadata(vriHeaderVmViewMetatadata.StandDisturbance);

            this._lblNotesToCrew.SetMetadata(vriHeaderVmViewMetatadata.NotesToCrew);
            this._txtNotesToCrew.SetMetadata(vriHeaderVmViewMetatadata.NotesToCrew);

            this._lblBgc.SetMetadata(vriHeaderVmViewMetatadata.Bgc);
            this._lblBgcInfo.SetMetadata(vriHeaderVmViewMetatadata.Bgc);

            this._lblStartDate.SetMetadata(vriHeaderVmViewMetatadata.StartDate);
            this._dtStartDate.SetMetadata(vriHeaderVmViewMetatadata.StartDate);

            this._lblEndDate.SetMetadata(vriHeaderVmViewMetatadata.EndDate);
            this._dtEndDate.SetMetadata(vriHeaderVmViewMetatadata.EndDate);

            this._lblCrewHelper1.SetMetadata(vriHeaderVmViewMetatadata.FirstCrewMemberHelperResponsibility);
            this._cbCrewHelper1.SetMetadata(vriHeaderVmViewMetatadata.FirstCrewMemberHelperResponsibility);

            this._lblCrewHelper2.SetMetadata(vriHeaderVmViewMetatadata.SecondCrewMemberHelperResponsibility);
            this._cbCrewHelper2.SetMetadata(vriHeaderVmViewMetatadata.SecondCrewMemberHelperResponsibility);

            this._lblCrewIntData.SetMetadata(vriHeaderVmViewMetatadata.CrewMemberSuccessionInterpretationResponsibility);
            this._cbCrewIntData.SetMetadata(vriHeaderVmViewMetatadata.CrewMemberSuccessionInterpretationResponsibility);

            this._lblCrewEcoData.SetMetadata(vriHeaderVmViewMetatadata.CrewMemberEcologyResponsibility);
            this._cbCrewEcoData.SetMetadata(vriHeaderVmViewMetatadata.CrewMemberEcologyResponsibility);

            this._lblCrewCWData.SetMetadata(vriHeaderVmViewMetatadata.CrewMemberCoarseWoodyDebrisResponsibility);
            this._cbCrewCWData.SetMetadata(vriHeaderVmViewMetatadata.CrewMemberCoarseWoodyDebrisResponsibility);

            this._lblCrewTreeData.SetMetadata(vriHeaderVmViewMetatadata.CrewMemberTreeResponsibility);
            this._cbCrewTreeData.SetMetadata(vriHeaderVmViewMetatadata.CrewMemberTreeResponsibility);

            // The stem map checkbox has no label partner and gets its entry alone.
            this._chkStemMap.SetMetadata(vriHeaderVmViewMetatadata.IsStemMapRequired);

            this._txtComments.SetMetadata(vriHeaderVmViewMetatadata.Comments);
            this._lblComments.SetMetadata(vriHeaderVmViewMetatadata.Comments);

            this._lblToggleStatus.SetMetadata(vriHeaderVmViewMetatadata.ToggleStatus);
        }

        /// <summary>
        /// Puts the site access codes and issue codes on two lines, inserted exactly as the header
        /// stores them.
        /// </summary>
        void SetSiteAccessBtnText()
        {
            this._btnSiteAcess.Text = String.Format("Types:{0}\r\nIssues:{1}", this.Header.SiteAccessCodes, this.Header.SiteAccessIssueCodes);
        }

        /// <summary>
        /// Does nothing when Header is null. Otherwise it refreshes the BGC label and binds the
        /// notes, comments, dates, stem map and disturbance controls to the header.
        /// </summary>
        public void SetupBinding()
        {
            if (this.Header != null)
            {
                this.SetBgcLabelText();
                this._txtNotesToCrew.Bind(Header);
                this._txtComments.Bind(Header);
                this._dtStartDate.Bind(Header);
                this._dtEndDate.Bind(Header);
                this._chkStemMap.Bind(Header);
                this._cbDisturbance.Bind(Header);
            }
        }

        void SetupComments()
        {
           
            // Always pairs the current and previous headers, whichever sequence this control
            // shows, and tags the source with this control's sequence. The empty string and 0 are
            // passed through as given.
            CommentSource source = new CommentSource
                                       (
                                         CtrlVriHeader._COMMENTS_LABEL,
                                         CtrlVriHeader._COMMENTS_LABEL,
                                           _Global.VriHeaderVm(SiteVisitSequence.Current),
                                         _Global.VriHeaderVm(SiteVisitSequence.Previous),
                                         string.Empty,
                                         0,
                                         SiteVisitSequence
                                       );

            // Clearing first keeps exactly one comment source, even if SetupComments runs again.
            this.CommentSources.Clear();
            this.CommentSources.Add(source);
        }
    }
}
