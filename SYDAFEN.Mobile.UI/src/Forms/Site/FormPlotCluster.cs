/*
 * Drives an entry view for a single tree plot cluster of category TD. The cluster is resolved
 * lazily through _Global and cached. On load it fills the measurement-status combo from the lookup
 * cache, records the plot number for validation, binds every input to the cluster through one
 * BindingSource, fixes the radius display, registers one comment source and sets the toggle hint.
 * Save and validate go to _Global's plot-cluster operations. Escape clears placeholder flags on
 * all clusters and returns to the home view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.UI.Forms.Core;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    public partial class FormPlotCluster : CommandedToggleForm
    {
        /// <summary>
        /// Passed as both of the first two CommentSource arguments.
        /// </summary>
        private const string _COMMENTS_LABEL = "Plot Measurement";
        /// <summary>
        /// Stays null until PlotCluster is first read, then holds that cluster for the life of the
        /// form.
        /// </summary>
        private PlotClusterVm _plotCluster;

        /// <summary>
        /// Only this constructor builds the controls itself; the injected constructor leaves that
        /// to Initialize.
        /// </summary>
        public FormPlotCluster()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes every dependency to the base and creates no controls here.
        /// </summary>
        public FormPlotCluster(IDomainProcessor domainProcessor, 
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
                               ICommandControllerProvider commandControllerProvider,
                               ViewInfo viewInfo,
                               ValidationResult validationResult,
                               SiteVisitSequence siteVisitSequence)
            : base(domainProcessor: domainProcessor, 
                 dataGlobal: dataGlobal, 
                 global: global, 
                 waitCursor: waitCursor, 
                 toolTip: toolTip, 
                 validator: validator,
                 lookupCache: lookupCache, 
                 viewMetadataProvider: viewMetadataProvider, 
                 activeView: activeView, 
                 undo: undo, 
                 viewMappingProvider: viewMappingProvider,
                 commandControllerProvider: commandControllerProvider,
                 viewInfo: viewInfo,
                 validationResult: validationResult,
                 siteVisitSequence: siteVisitSequence)
        { }

        public override bool CanShowComments { get { return true; } }

        public override string CommentsTitleText { get { return "Plot Cluster Comments"; } }

        public override IEnumerable<Guid> InstanceIds { get { return PlotCluster.InstanceIds; } }

        /// <summary>
        /// The form counts as dirty exactly when the cluster reports MustSave.
        /// </summary>
        protected override bool IsDirty { get { return PlotCluster.MustSave; } }

        private PlotClusterVm PlotCluster
        {
            // With no visit sequence the TD cluster is fetched or created; otherwise the first TD
            // cluster of that sequence is taken, and First throws if that list is empty. The
            // result is cached, so a later change of SiteVisitSequence does not pick a different
            // cluster.
            get { return _plotCluster ?? (_plotCluster = (SiteVisitSequence == SiteVisitSequence.None) ? _Global.GetOrCreateTreePlotCluster(PlotCategory.TD) : _Global.GetTreePlotClusters(SiteVisitSequence)[PlotCategory.TD].First()); }
        }
        public override string View { get { return "Plot Cluster Cmi"; } }

        protected override void Initialize()
        {
            // Controls are created here before base initialization runs.
            InitializeComponent();
            base.Initialize();
        }

        protected override bool OnEsc()
        {
            // Clears IsPlaceHolder on the clusters of every category, not just this form's, before
            // the base escape handling and the switch to FormHome.
            _Global.PlotClusters.Values.SelectMany(pc => pc).ForEach(pc => pc.IsPlaceHolder = false);
            base.OnEsc();
            ViewManager.SwitchToView<FormHome>();
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            this.PreOnLoad();

            base.OnLoad(sender, e);

            // Combo data, validation list and bindings are set up before the comment source and
            // toggle label.
            SetInitialRecordPosition();
            SetupComments();

            var toggleStatus = string.Empty;

            // The hint appears only when no instance id is set and the current visit is not an
            // establishment; it reads "Current" for any sequence other than None. Otherwise the
            // label is emptied, replacing the designer text.
            if (!_InstanceId.HasValue && !_Global.IsCurrentSiteVisitEstablishment)
            {
                toggleStatus = "F10-Toggle : " + (SiteVisitSequence != SiteVisitSequence.None ? "Current" : "Previous");
            }
            _lblToggleStatus.Text = toggleStatus;

            this.PostOnLoad();
        }

        protected override bool OnSave()
        {
            // Takes no argument for this form's cluster and returns _Global's result unchanged.
            var saved = _Global.SavePlotClusters();
            return saved;
        }

        protected override bool OnValidate()
        {
            // Validation is likewise delegated whole to _Global.
            var valid = _Global.ValidatePlotClusters();
            return valid;
        }

        private void SetDataPresenceCombo()
        {
            // The "NOC" status is left out of the choices.
            var codes = _LookupCache.Codes("MeasurementStatus").Where(code => code.Value != "NOC").ToList();
            _cbDataPresence.DataSource = codes;
            // SingleOrDefault throws if two codes share the cluster's value; when none matches,
            // for example an unset status, the combo text is cleared.
            var code = codes.SingleOrDefault(c => c.Value == PlotCluster.MeasurementStatus);
            if (code != null)
                _cbDataPresence.Text = code.Description;
            else
                _cbDataPresence.Text = string.Empty;

        }
        private void SetInitialRecordPosition()
        {
            // The combo gets its data source here, before SetupBinding binds it.
            SetDataPresenceCombo();
            SetPlotNumbersValidateList("IPC");
            SetupBinding();
            SetupFormControlsDisplay();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast assumes the base metadata for this view is a PlotClusterVmViewMetadata.
            var viewMetadata = (PlotClusterVmViewMetadata)_Metadata;

            _chkWalk.SetMetadata(viewMetadata.ChkWalk);
            _lblAzim.SetMetadata(viewMetadata.LblAzim);
            _lblDist.SetMetadata(viewMetadata.LblDist);
            _lblOffsetPin.SetMetadata(viewMetadata.LblOffsetPin);
            // The radius label takes the same TbRadius entry as its text box.
            _lblRadius.SetMetadata(viewMetadata.TbRadius);
            _tbRadius.SetMetadata(viewMetadata.TbRadius);
            _tbPinAzim.SetMetadata(viewMetadata.TbPinAzim);
            _tbPinDist.SetMetadata(viewMetadata.TbPinDist);
            _cbDataPresence.SetMetadata(viewMetadata.MeasurementStatus);
            _lblDataPresence.SetMetadata(viewMetadata.MeasurementStatus);
            _lblToggleStatus.SetMetadata(viewMetadata.LblToggleStatus);
            _lblPlotAspect.SetMetadata(viewMetadata.PlotAspect);
            _tbPlotAspect.SetMetadata(viewMetadata.PlotAspect);
            _lblPlotSlope.SetMetadata(viewMetadata.PlotSlope);
            _tbPlotSlope.SetMetadata(viewMetadata.PlotSlope);
            _tbSubplotRadius.SetMetadata(viewMetadata.TbSubPlotRadius);
            _tbSubplotArea.SetMetadata(viewMetadata.TbSubPlotArea);

        }

        private void SetPlotNumbersValidateList(string label)
        {
            // A one-element list holding the cluster number, or 0 when the number is null.
            PlotCluster.PlotNumbersList = new[] { PlotCluster.Number ?? 0 };
            PlotCluster.PlotCategoryLabel = label;
        }

        private void SetupBinding()
        {
            // One shared BindingSource, so all bound controls follow the same current item.
            var bsPlotCluster = new System.Windows.Forms.BindingSource { DataSource = PlotCluster };

            _chkWalk.Bind(bsPlotCluster);
            _tbRadius.Bind(bsPlotCluster);
            _tbPinAzim.Bind(bsPlotCluster);
            _tbPinDist.Bind(bsPlotCluster);
            _cbDataPresence.Bind(bsPlotCluster);
            _tbPlotAspect.Bind(bsPlotCluster);
            _tbPlotSlope.Bind(bsPlotCluster);
            _tbSubplotArea.Bind(bsPlotCluster);
            _tbSubplotRadius.Bind(bsPlotCluster);
        }
        private void SetupComments()
        {
            // The current item always comes from the TD cluster for the no-sequence case, whatever
            // SiteVisitSequence is.
            var currentItem = _Global.GetOrCreateTreePlotCluster(PlotCategory.TD);
            // For a non-establishment visit the previous item is the single previous TD cluster,
            // and Single throws if there are none or several; for an establishment it is null.
            var comment = new CommentSource(_COMMENTS_LABEL,
                _COMMENTS_LABEL,
                currentItem,
                _Global.IsCurrentSiteVisitEstablishment ? null : _Global.GetTreePlotClusters(SiteVisitSequence.Previous)[PlotCategory.TD].Single(),
                string.Empty, 0, SiteVisitSequence);
            
            // Clearing first keeps exactly one comment source however often this runs.
            CommentSources.Clear();
            CommentSources.Add(comment);

        }
        private void SetupFormControlsDisplay()
        {

            // Runs after binding and shows 11.28 formatted "n2", so "11.28" with the current
            // culture's separators, in a read-only box.
            _tbRadius.Text = string.Format("{0:n2}", 11.28f);
            _tbRadius.ReadOnly = true;
        }
    }
}
