/*
 * Edits the single TD tree plot cluster for the form's site visit sequence: controls are bound to
 * that view model, the plot shape decides which dimension inputs and the corner grid are shown,
 * and the plot area is recomputed whenever radius, length or width text changes. OnLoad sets
 * things up in a fixed order: grid model, then bindings and comment source, then event handlers,
 * then one forced shape refresh, then adjustments based on the previous SLTT measurement. Save and
 * validate hand off to _Global, which works over all plot clusters rather than only this form's.
 */
using SYDAFEN.Common.Domain.Constant;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.UI.Forms.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using Code = SYDAFEN.Common.Utility.Lookup.Code;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    public partial class FormPlotClusterPsp : CommandedToggleForm
    {
        #region Fields

        /// <summary>
        /// Used as both the name and the label of the one comment source built in SetupComments.
        /// </summary>
        private const string _COMMENTS_LABEL = "Plot Measurement";
        /// <summary>
        /// Cache behind the PlotCluster property, filled on first read.
        /// </summary>
        private PlotClusterVm _plotCluster;

        #endregion

        #region Properties

        public override bool CanShowComments
        {
            get { return true; }
        }

        public override string CommentsTitleText
        {
            get
            {
                return "Plot Cluster Comments";
            }
        }

        public override IEnumerable<System.Guid> InstanceIds
        {
            // Combines the cluster's own instance ids with those of its corner rows.
            get { return PlotCluster.InstanceIds.Concat(PlotCluster.PlotCorners.InstanceIds); }
        }

        protected override bool IsDirty
        {
            get
            {
                // Dirty state comes from the view model's MustSave flag, not from the controls.
                return PlotCluster.MustSave;
            }
        }

        private PlotClusterVm PlotCluster
        {
            get
            {
                // For a non-current sequence this takes the first existing TD cluster, so First()
                // throws when there is none; the current sequence gets or creates one. Once
                // cached, later reads return the same object without checking SiteVisitSequence
                // again.
                var result = _plotCluster ?? (_plotCluster = SiteVisitSequence != SiteVisitSequence.Current
                                                                 ? _Global.GetTreePlotClusters(SiteVisitSequence)[PlotCategory.TD].First()
                                                                 : _Global.GetOrCreateTreePlotCluster(PlotCategory.TD));
                return result;
            }
        }

        public override string View
        {
            get { return "Plot Cluster Psp"; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only this constructor calls InitializeComponent directly; the injected constructor
        /// leaves it to Initialize.
        /// </summary>
        public FormPlotClusterPsp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes every service and the chosen site visit sequence straight to the base form.
        /// </summary>
        public FormPlotClusterPsp(
            IDomainProcessor domainProcessor
          , IDataGlobal dataGlobal
          , IGlobal global
          , IWaitCursor waitCursor
          , IToolTipChange toolTip
          , IValidator validator
          , ILookupCache lookupCache
          , IViewMetadataProvider viewMetadataProvider
          , IActiveView activeView
          , IUndo undo
          , IViewMappingProvider viewMappingProvider
          , ICommandControllerProvider commandControllerProvider
          , ViewInfo viewInfo
          , ValidationResult validationResult
          , SiteVisitSequence siteVisitSequence) :
            base(domainProcessor
               , dataGlobal
               , global
               , waitCursor
               , toolTip
               , validator
               , lookupCache
               , viewMetadataProvider
               , activeView
               , undo
               , viewMappingProvider
               , commandControllerProvider
               , viewInfo
               , validationResult
               , siteVisitSequence) { }

        #endregion

        #region Methods

        private void CalculatePlotArea(object sender, System.EventArgs e)
        {
            // Area is the shape's formula divided by 10000; a missing dimension gives a null area
            // rather than zero.
            switch (PlotCluster.PlotShape)
            {
                case "CI":
                    // Example: radius 10 gives π × 100 ≈ 314.16, then 314.16 / 10000 ≈ 0.0314.
                    PlotCluster.PlotArea = PlotCluster.PlotRadius.HasValue
                                               ? Convert.ToSingle
                                                     (Math.PI * PlotCluster.PlotRadius.Value
                                                    * PlotCluster.PlotRadius.Value) / 10000
                                               : new float?();
                    break;
                case "RE":
                    // Example: length 20 and width 25 give 500 / 10000 = 0.05; if either value is
                    // null the area becomes null.
                    PlotCluster.PlotArea = PlotCluster.PlotLength.HasValue && PlotCluster.PlotWidth.HasValue
                                               ? PlotCluster.PlotLength.Value * PlotCluster.PlotWidth.Value / 10000
                                               : new float?();
                    break;
                case "SQ":
                        // Width is overwritten with length first, so the hidden width stays equal
                        // to it; length 20 gives 400 / 10000 = 0.04.
                        PlotCluster.PlotWidth = PlotCluster.PlotLength;
                        PlotCluster.PlotArea = PlotCluster.PlotLength.HasValue
                                                   ? PlotCluster.PlotLength.Value * PlotCluster.PlotLength.Value / 10000
                                                   : new float?();
                    break;
                default:
                    // An empty or unrecognised shape code clears the area.
                    PlotCluster.PlotArea = new float?();
                    break;
            }
        }

        private void CallEvents()
        {
            // Passing nulls runs the shape handler once for the loaded value, so visibility,
            // cleared dimensions and area match the data. The two area boxes are then disabled
            // because their values are computed.
            OnPlotShapeSelectionChanged(null, null);
            _tbMainPlotArea.Enabled = _tbSubPlotArea.Enabled = false;
        }

        protected override void Initialize()
        {
            // The controls are created before base initialization runs, so base code that touches
            // them finds them in place.
            InitializeComponent();
            base.Initialize();
        }

        protected override bool OnEsc()
        {
            // Clears IsPlaceHolder on every cluster in every category, then returns to the home
            // view and reports the key as handled.
            _Global.PlotClusters.Values.SelectMany(pc => pc)
                .ForEach(pc => pc.IsPlaceHolder = false);
            base.OnEsc();
            ViewManager.SwitchToView<FormHome>();
            return true;
        }

        protected override void OnLoad(object sender, System.EventArgs e)
        {
            // PreOnLoad and PostOnLoad bracket the whole load sequence.
            PreOnLoad();

            base.OnLoad(sender, e);

            // The grid receives the view model before SetInitialRecordPosition binds its corner
            // collection.
            _dgvPlotCorners.PlotClusterVm = PlotCluster;

            SetInitialRecordPosition();
            SetupComments();
            SetupEvents();

            CallEvents();

            // The hint names the sequence F10 would switch to: "Current" while viewing Previous,
            // otherwise "Previous". It is shown only when the form is not opened for a specific
            // instance and the current visit is not the establishment visit. Otherwise the text is
            // set empty, replacing the designer text.
            string toggleStatus = string.Empty;
            if (!_InstanceId.HasValue &&
                !_Global.IsCurrentSiteVisitEstablishment)
            {
                toggleStatus = "F10-Toggle : " + (SiteVisitSequence != SiteVisitSequence.Current
                                                      ? "Current"
                                                      : "Previous");
            }
            _lblToggleStatus.Text = toggleStatus;

            // Previous-visit SLTT measurement; it may be null, and in that case neither block
            // below changes any values.
            var establishmentPspIfAny = _Global.PlotMeasurementNoCreate(PlotMeasurementType.SLTT, SiteVisitSequence.Previous);

            // For rectangular or square plots, length and width become editable. When the previous
            // measurement had no small tree subplot radius, the subplot radius is cleared and the
            // subplot area copies the plot area.
            if (PlotCluster.PlotShape == "RE" || PlotCluster.PlotShape == "SQ")
            {
                _tbPlotWidth.ReadOnly = _tbPlotLength.ReadOnly = false;

                if (establishmentPspIfAny != null && !establishmentPspIfAny.SmallTreeSubplotRadius.HasValue)
                {
                    PlotCluster.SmallTreeSubPlotRadius = null;
                    PlotCluster.SubPlotArea = PlotCluster.PlotArea;
                }
            }

            // For circular plots, under the same previous-measurement condition, both the subplot
            // area and the subplot radius copy the main plot's values.
            if (PlotCluster.PlotShape == "CI")
            {
                _tbRadius.ReadOnly = false;
                if (establishmentPspIfAny != null
                && !establishmentPspIfAny.SmallTreeSubplotRadius.HasValue)
                {
                    PlotCluster.SubPlotArea = PlotCluster.PlotArea;
                    PlotCluster.SmallTreeSubPlotRadius = PlotCluster.PlotRadius;
                }
            }
            PostOnLoad();
        }

        private void OnPlotShapeSelectionChanged(object sender, System.EventArgs e)
        {
            // Reads the combo's text, not its selected value. A blank shape hides the dimension
            // inputs but leaves their values and the corner grid as they are.
            string plotCode = _cbPlotShape.Text;
            if (plotCode.IsNullOrWhiteSpace())
            {
                _lblRadius.Visible = _lblPlotLength.Visible = _lblPlotWidth.Visible
                    = _tbRadius.Visible = _tbPlotWidth.Visible = _tbPlotLength.Visible
                      = false;
                return;
            }
            switch (plotCode)
            {
                case "CI":
                {
                    _tbRadius.Visible = _lblRadius.Visible = true;
                    _tbPlotWidth.Visible = _tbPlotLength.Visible = _lblPlotWidth.Visible = _lblPlotLength.Visible = false;
                    // Switching to circular clears length and width and removes every corner row
                    // from the view model, not just from view.
                    PlotCluster.PlotLength = PlotCluster.PlotWidth = null;
                    CalculatePlotArea(null, null);
                    _dgvPlotCorners.Visible = _lblPlotCorners.Visible = false;
                    PlotCluster.PlotCorners.Clear();
                    break;
                }
                case "RE":
                {
                    _tbRadius.Visible = _lblRadius.Visible = false;
                    _tbPlotWidth.Visible = _tbPlotLength.Visible = _lblPlotWidth.Visible = _lblPlotLength.Visible = true;
                    // Rectangular keeps existing corners and length/width but drops the radius.
                    PlotCluster.PlotRadius = null;
                    CalculatePlotArea(null, null);
                    _dgvPlotCorners.Visible = _lblPlotCorners.Visible = true;
                    break;
                }
                case "SQ":
                {
                    _tbPlotLength.Visible = _lblPlotLength.Visible = true;
                    _lblPlotWidth.Visible = _tbPlotWidth.Visible = _tbRadius.Visible = _lblRadius.Visible = false;
                    PlotCluster.PlotRadius = null;
                    // Width is copied from length before the area is computed, as
                    // CalculatePlotArea also does for SQ. Codes other than these three change
                    // nothing.
                    PlotCluster.PlotWidth = PlotCluster.PlotLength;
                    CalculatePlotArea(null, null);
                    _dgvPlotCorners.Visible = _lblPlotCorners.Visible = true;
                    break;
                }
            }
        }

        protected override bool OnSave()
        {
            // Saves through _Global for all plot clusters rather than only this form's view model.
            return _Global.SavePlotClusters();
        }

        protected override bool OnValidate()
        {
            return _Global.ValidatePlotClusters();
        }

        /// <summary>
        /// The subplot radius list is filled before SetupBinding binds that combo.
        /// </summary>
        private void SetInitialRecordPosition()
        {
            SetupSubPlotRadius();
            SetPlotNumbersValidateList("IPC");
            SetupBinding();
            SetupFormControlsDisplay();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            var metadata = (PlotClusterVmViewMetadata) _Metadata;
            _lblRadius.SetMetadata(metadata.TbRadius);
            _tbRadius.SetMetadata(metadata.TbRadius);
            _lblPlotLength.SetMetadata(metadata.TbPlotLength);
            _tbPlotLength.SetMetadata(metadata.TbPlotLength);
            _lblPlotWidth.SetMetadata(metadata.TbPlotWidth);
            _tbPlotWidth.SetMetadata(metadata.TbPlotWidth);

            _lblToggleStatus.SetMetadata(metadata.LblToggleStatus);

            _cbPlotShape.SetMetadata(metadata.CbPlotShape);
            _lblPlotShape.SetMetadata(metadata.CbPlotShape);

            _tbMainPlotArea.SetMetadata(metadata.TbPlotArea);
            _lblMainPlotArea.SetMetadata(metadata.TbPlotArea);

            _cbSubPlotRadius.SetMetadata(metadata.CbSubPlotRadius);
            _tbSubPlotArea.SetMetadata(metadata.TbSubPlotArea);

            _lblPlotAspect.SetMetadata(metadata.PlotAspect);
            _tbPlotAspect.SetMetadata(metadata.PlotAspect);

            _lblPlotSlope.SetMetadata(metadata.PlotSlope);
            _tbPlotSlope.SetMetadata(metadata.PlotSlope);

            _lblPlotCorners.SetMetadata(metadata.PlotCornersGrid);
            _dgvPlotCorners.SetMetadata(metadata.PlotCornersGrid);
        }

        private void SetPlotNumbersValidateList(string label)
        {
            if (PlotCluster != null)
            {
                // The validation list holds only this cluster's plot number, or 0 when it has
                // none.
                PlotCluster.PlotNumbersList = new[] { PlotCluster.PlotNumber ?? 0 };
                PlotCluster.PlotCategoryLabel = label;
            }
        }

        private void SetupBinding()
        {
            // One BindingSource is shared so every control reads and writes the same view model
            // instance.
            var parentBindingSource = new BindingSource { DataSource = PlotCluster };
            _tbRadius.Bind(parentBindingSource);
            _cbSubPlotRadius.Bind(parentBindingSource);
            _tbMainPlotArea.Bind(parentBindingSource);
            _tbSubPlotArea.Bind(parentBindingSource);

            _cbPlotShape.Bind(parentBindingSource);

            _tbPlotLength.Bind(parentBindingSource);
            _tbPlotWidth.Bind(parentBindingSource);
            _tbMainPlotArea.Bind(parentBindingSource);
            _tbPlotAspect.Bind(parentBindingSource);
            _tbPlotSlope.Bind(parentBindingSource);

            // The cast throws if PlotCorners is not an IdSelfTrackingCollection of PlotCorner.
            _dgvPlotCorners.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.PlotCorner>)PlotCluster.PlotCorners);

            if (!_Global.IsCurrentSiteVisitEstablishment)
            {
                var prevMeasurement = _Global.GetTreePlotClusters(SiteVisitSequence.Previous)[PlotCategory.TD].FirstOrDefault();
            }
        }

        private void SetupComments()
        {
            // A previous-visit cluster is attached only when the current visit is not the
            // establishment visit. Single() throws unless exactly one previous TD cluster exists.
            var currentPlotClusterPsp = new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, PlotCluster
                                                , _Global.IsCurrentSiteVisitEstablishment
                                                    ? null
                                                    : _Global.GetTreePlotClusters(SiteVisitSequence.Previous)[PlotCategory.TD].Single()
                                                , string.Empty, 0, SiteVisitSequence);
            // Clearing first leaves this as the only comment source, even if OnLoad runs again.
            CommentSources.Clear();
            CommentSources.Add(currentPlotClusterPsp);
        }

        private void SetupEvents()
        {
            // Subscribed after SetupBinding, so the initial bound values do not trigger these
            // handlers. After this, every text edit of radius, length or width recomputes the
            // area.
            _cbPlotShape.SelectedValueChanged += OnPlotShapeSelectionChanged;
            _tbRadius.TextChanged += CalculatePlotArea;
            _tbPlotLength.TextChanged += CalculatePlotArea;
            _tbPlotWidth.TextChanged += CalculatePlotArea;
        }

        private void SetupFormControlsDisplay()
        {
            // Restores the label text and makes the radius editable; OnLoad may change the
            // read-only states of other inputs afterwards.
            _lblRadius.Text = "Plot Radius";
            _tbRadius.ReadOnly = false;
        }

        private void SetupSubPlotRadius()
        {
            // The list starts with a blank entry, then each constant radius formatted to two
            // decimals, for example 5 becomes "5.00".
            _cbSubPlotRadius.Items.Clear();
            _cbSubPlotRadius.Items.Add(string.Empty);
            foreach (var item in TreeConstants.PSP_SUB_PLOT_RADII)
            {
                float itemFloat = item;
                _cbSubPlotRadius.Items.Add(itemFloat.ToString("F2"));
            }

            // The stored radius is formatted the same way so that IndexOf can match the string. A
            // null radius becomes empty and matches the blank entry at index 0.
            var subPlotRadius = PlotCluster.SmallTreeSubPlotRadius != null
                                    ? PlotCluster.SmallTreeSubPlotRadius.Value.ToString("F2")
                                    : string.Empty;

            var itemIndex = _cbSubPlotRadius.Items.IndexOf(subPlotRadius);

            // A stored radius that is not among the constants is appended so it can still be
            // displayed.
            if (itemIndex < 0)
            {
                _cbSubPlotRadius.Items.Add(subPlotRadius);
                itemIndex = _cbSubPlotRadius.Items.Count;
            }
        }

        #region Overrides of BaseForm<PlotClusterVm>

        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status)
        {
            // The base form gets the first chance to handle the command. If it does not, Cancel
            // switches to site navigation and calls the base OnEsc, bypassing this form's OnEsc,
            // so placeholder flags are not reset on this path. Save is only marked handled.
            var result = base.ShowCommandForm(out handled, status);
            if (handled) return result;
            switch (result)
            {
                case CommandAction.Cancel:
                    ViewManager.SwitchToView<FormSiteNavigation>();
                    base.OnEsc();
                    handled = true;
                    break;

                case CommandAction.Save:
                    handled = true;
                    break;
            }
            return result;
        }

        #endregion

        #endregion
    }
}
