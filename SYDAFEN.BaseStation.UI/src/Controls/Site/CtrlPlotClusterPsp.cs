/*
 * Edits one plot cluster in a WinForms control: plot shape, radius or length and width, the
 * derived plot and subplot areas, subplot radius, slope, aspect and up to four corners. The
 * cluster is loaded lazily through the PlotCluster property and cached. It is then bound to the
 * text and combo boxes through one BindingSource, and its corner collection is bound to the grid.
 * OnLoad runs a fixed sequence: fill the subplot radius list, bind, add the comment source, attach
 * the change handlers, apply the subplot defaults, load the grid, and replay the shape change.
 * After that, shape and dimension edits recompute the area, and hiding the control validates the
 * plot clusters and saves them if validation passes.
 */
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Constant;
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
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    /// <summary>
    /// Holds one cached plot cluster of the TD category for its SiteVisitSequence, and every edit
    /// in the view goes to that instance and its corner collection; nothing in this class resets
    /// the cache once it is filled.
    /// </summary>
    public class CtrlPlotClusterPsp : CommandedToggleControl
    {
        #region Constructors

        /// <summary>
        /// Builds the child controls at once; the two constructors that take services leave that to
        /// the Initialize override instead.
        /// </summary>
        public CtrlPlotClusterPsp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sequence passed here decides, through the PlotCluster getter, whether a missing
        /// cluster may be created (current visit) or an existing one must be found.
        /// </summary>
        public CtrlPlotClusterPsp(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTipChange,
            IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo,
            IViewMappingProvider viewMappingProvider, ICommandControllerProvider commandControllerProvider, SiteVisitSequence siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, commandControllerProvider, siteVisitSequence)
        {
        }

        /// <summary>
        /// Forwards an optional instance id and type to the base in place of a visit sequence;
        /// nothing in this class reads those two values itself.
        /// </summary>
        public CtrlPlotClusterPsp(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTipChange,
           IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
           ICommandControllerProvider commandControllerProvider, Guid? instanceId, string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, commandControllerProvider, instanceId, instanceType)
        {
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// Passed as both label arguments of the single CommentSource built in SetupComments.
        /// </summary>
        private const string _COMMENTS_LABEL = "Plot Measurement";
        /// <summary>
        /// Null until the first read of PlotCluster, which fills it and returns it on every later
        /// read.
        /// </summary>
        private PlotClusterVm _plotCluster;
        private readonly System.ComponentModel.IContainer components;
        private MetadataLabel _lblRadius;
        private Common.UI.Textboxes.MetadataTextBox _tbRadius;
        private MetadataLabel _lblToggleStatus;
        private Common.UI.Textboxes.MetadataTextBox _tbMainPlotArea;
        private Common.UI.Textboxes.MetadataTextBox _tbSubPlotArea;
        private Common.UI.ComboBoxes.CodeComboBox _cbPlotShape;
        private MetadataLabel _lblPlotShape;
        private MetadataLabel _lblMainPlotArea;
        private MetadataLabel _lblSubPlotArea;
        private MetadataLabel _lblPlotLength;
        private MetadataLabel _lblPlotWidth;
        private Common.UI.Textboxes.MetadataTextBox _tbPlotLength;
        private Common.UI.Textboxes.MetadataTextBox _tbPlotWidth;
        private MetadataLabel _lbSubPlotRadius;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPlotAspect;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbPlotSlope;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotAspect;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotSlope;
        /// <summary>
        /// Not part of the shared BindingSource; its items are text built by SetupSubPlotRadius,
        /// and its selection is copied into the cluster by cbRadius_SelectedValueChanged.
        /// </summary>
        private SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox _cbSubPlotRadius;
        /// <summary>
        /// Bound to the cluster's corner collection rather than to the BindingSource, and capped at
        /// four rows in InitializeComponent.
        /// </summary>
        private SYDAFEN.Common.Grid.Site.PlotCornerGrid _dgvPlotCorners;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblPlotCorners;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Always true, so comments are offered for this view; the single source behind them is set
        /// up in SetupComments.
        /// </summary>
        public override bool CanShowComments
        {
            get { return true; }
        }

        public override string CommentsTitleText
        {
            get { return "Plot Cluster Comments"; }
        }

        /// <summary>
        /// Reading this goes through the PlotCluster getter, so it loads or creates the cluster if
        /// nothing has read it yet.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Tracking covers both the cluster and its corner records, so changes to corners
                // count as changes to this view.
                return ((IdSelfTracking)PlotCluster).InstanceIds.Concat(
                       PlotCluster.PlotCorners.InstanceIds);
            }
        }

        /// <summary>
        /// Every other member reaches the cluster through this property, so the first access,
        /// wherever it happens, decides which instance the whole view edits.
        /// </summary>
        private PlotClusterVm PlotCluster
        {
            get
            {
                if (_plotCluster == null)
                {
                    // Loaded once and cached. The current visit creates the cluster if
                    // needed. Any other visit takes the first existing cluster for the sequence,
                    // and First throws if that list is empty.
                    _plotCluster = (SiteVisitSequence == SiteVisitSequence.Current) ? _Global.GetOrCreateTreePlotCluster(PlotCategory.TD, null) : (_Global.GetTreePlotClusters(SiteVisitSequence)[PlotCategory.TD]).First();
                }
                return _plotCluster;
            }
        }

        public override string View
        {
            get { return "Plot Cluster Psp"; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Has an event-handler signature so it can be attached to the three dimension TextChanged
        /// events; it never reads its arguments, so direct calls pass nulls. It picks the formula
        /// from the cluster's stored PlotShape, not from the combo text.
        /// </summary>
        private void CalculatePlotArea(object sender, EventArgs e)
        {
            switch (PlotCluster.PlotShape)
            {
                case PlotConstants.PLOT_SHAPE_CIRCULAR:
                    // Circle area is pi times r squared, divided by 10000. For example, radius
                    // 11.28 gives about 399.74, stored as about 0.04. A missing radius gives a
                    // null area instead of zero.
                    PlotCluster.PlotArea = (PlotCluster.PlotRadius == null) ? (float?)null : Convert.ToSingle(Math.PI * PlotCluster.PlotRadius.Value * PlotCluster.PlotRadius.Value) / 10000;
                    break;

                case PlotConstants.PLOT_SHAPE_RECTANGULAR:
                    // Length times width, divided by 10000. For example, 20 by 20 gives 400,
                    // stored as 0.04. The area stays null until both sides are entered.
                    PlotCluster.PlotArea = (PlotCluster.PlotLength == null || PlotCluster.PlotWidth == null) ? (float?)null : PlotCluster.PlotLength * PlotCluster.PlotWidth / 10000;
                    break;

                case PlotConstants.PLOT_SHAPE_SQUARE:
                    // Width is forced to equal length before the area is worked out, so the stored
                    // width always matches the square it describes.
                    PlotCluster.PlotWidth = PlotCluster.PlotLength;
                    // For example, length 10 gives 10 × 10 / 10000 = 0.01; a null length leaves
                    // both width and area null.
                    PlotCluster.PlotArea = (PlotCluster.PlotLength == null) ? (float?)null : PlotCluster.PlotLength * PlotCluster.PlotLength / 10000;
                    break;

                default:
                    // An unknown or blank shape clears the area rather than keeping a value from
                    // an earlier shape.
                    PlotCluster.PlotArea = null;
                    break;
            }
        }

        /// <summary>
        /// Passing nulls works because the shape handler ignores its arguments and reads the combo
        /// text instead.
        /// </summary>
        private void CallEvents()
        {
            // This replays the shape change for the loaded shape. It also clears the fields that
            // do not apply to that shape, such as the corners of a circular plot.
            OnPlotShapeSelectionChanged(null, null);
            // Both areas are derived values, so their boxes are never editable here.
            _tbMainPlotArea.Enabled = _tbSubPlotArea.Enabled = false;
        }

        /// <summary>
        /// Fires only for selections made after SetupSubPlotRadius attaches it, so it records user
        /// choices rather than the value loaded with the cluster.
        /// </summary>
        private void cbRadius_SelectedValueChanged(object sender, EventArgs e)
        {
            // The blank first entry maps to null. Every other entry was written with "F2", so it
            // parses back to the same value under the same culture.
            if (((string)_cbSubPlotRadius.SelectedItem).IsNullOrWhiteSpace())
            {
                PlotCluster.SmallTreeSubPlotRadius = null;
            }
            else
            {
                // Because items hold two-decimal text, a value comes back rounded: a stored radius
                // of 3.991 is listed as "3.99" and, if chosen, is saved as 3.99.
                PlotCluster.SmallTreeSubPlotRadius = float.Parse((string)_cbSubPlotRadius.SelectedItem);
            }
        }

        protected override void Initialize()
        {
            // The child controls are created before base initialization runs.
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// Handlers for shape and dimensions are attached only after SetInitialRecordPosition binds
        /// the boxes, so any TextChanged raised while binding does not reach CalculatePlotArea. The
        /// subplot defaults are applied before the grid load and CallEvents.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
            base.OnLoad(sender, e);

            // The grid needs the cluster before its own load runs further down.
            _dgvPlotCorners.PlotClusterVm = PlotCluster;

            // Fills the combo and attaches cbRadius_SelectedValueChanged; the detach in the
            // circular default below keeps that handler from being attached twice.
            SetupSubPlotRadius();
            // Sets the validation list, binds the boxes and applies the radius caption, in that
            // order.
            SetInitialRecordPosition();
            SetupComments();
            SetupEvents();

            // This looks up the validation-visit small-tree subplot measurement without creating
            // one. The defaults below apply only when that record exists and has no subplot
            // radius.
            var plotMeasBeforePropertyGenerated = _Global.PlotMeasurementNoCreate(PlotMeasurementType.SLTT, SiteVisitSequence.Current, null);

            // The defaults test the current visit's measurement even when this control shows
            // another visit sequence.
            if (PlotCluster.PlotShape == PlotConstants.PLOT_SHAPE_RECTANGULAR || PlotCluster.PlotShape == PlotConstants.PLOT_SHAPE_SQUARE)
            {
                // Only the length and width boxes are unlocked here; SetupFormControlsDisplay has
                // already unlocked the radius box for every shape.
                _tbPlotWidth.ReadOnly = _tbPlotLength.ReadOnly = false;
                if (plotMeasBeforePropertyGenerated != null)
                {
                    if (plotMeasBeforePropertyGenerated.SmallTreeSubplotRadius == null)
                    {
                        // Rectangular and square plots have no subplot radius, so the subplot
                        // covers the whole plot.
                        PlotCluster.SmallTreeSubPlotRadius = null;
                        // Copies PlotArea as it stands now, before CallEvents recalculates the
                        // main area; that later step does not update SubPlotArea.
                        PlotCluster.SubPlotArea = PlotCluster.PlotArea;
                    }
                }
            }

            if (PlotCluster.PlotShape == PlotConstants.PLOT_SHAPE_CIRCULAR)
            {
                _tbRadius.ReadOnly = false;

                if (plotMeasBeforePropertyGenerated != null)
                {
                    if (plotMeasBeforePropertyGenerated.SmallTreeSubplotRadius == null)
                    {
                        // For a circular plot, the subplot defaults to the whole plot, with the
                        // same area and the same radius.
                        PlotCluster.SubPlotArea = PlotCluster.PlotArea;
                        PlotCluster.SmallTreeSubPlotRadius = PlotCluster.PlotRadius;

                        // The combo was filled before this default, so it is filled again to show
                        // it; SetupSubPlotRadius attaches the handler again after the selection.
                        _cbSubPlotRadius.SelectedValueChanged -= cbRadius_SelectedValueChanged;
                        SetupSubPlotRadius();
                    }
                }
            }


            // This runs after binding and defaults so the grid and the shape-dependent visibility
            // reflect the loaded values.
            _dgvPlotCorners.OnLoad();
            CallEvents();
            PostOnLoad();
        }

        /// <summary>
        /// Drives visibility and clearing from the combo's displayed text; CallEvents calls it once
        /// at load, and afterwards it runs on each SelectedValueChanged. Text that is not blank but
        /// matches none of the three shape constants falls through the switch and changes nothing.
        /// </summary>
        private void OnPlotShapeSelectionChanged(object sender, EventArgs e)
        {
            string plotShape = _cbPlotShape.Text;

            // With no shape chosen, every dimension input is hidden, but the bound values are left
            // untouched.
            if (plotShape.IsNullOrWhiteSpace())
            {
                _tbPlotWidth.Visible = _tbPlotLength.Visible = _tbRadius.Visible = _lblPlotWidth.Visible = _lblPlotLength.Visible = _lblRadius.Visible = false;
                return;
            }

            switch (plotShape)
            {
                case PlotConstants.PLOT_SHAPE_CIRCULAR:
                    _lblRadius.Visible = _tbRadius.Visible = true;
                    _tbPlotWidth.Visible = _lblPlotWidth.Visible = _tbPlotLength.Visible = _lblPlotLength.Visible = false;

                    // Switching shape clears the dimensions of the other shapes, so the area is
                    // recalculated from the new shape only.
                    PlotCluster.PlotWidth = PlotCluster.PlotLength = null;
                    CalculatePlotArea(null, null);

                    _lblPlotCorners.Visible = _dgvPlotCorners.Visible = false;
                    // Corners only apply to rectangular and square plots, so any entered corners
                    // are discarded when the shape becomes circular.
                    PlotCluster.PlotCorners.Clear();
                    break;

                case PlotConstants.PLOT_SHAPE_RECTANGULAR:
                    _lblRadius.Visible = _tbRadius.Visible = false;
                    _tbPlotWidth.Visible = _lblPlotWidth.Visible = _tbPlotLength.Visible = _lblPlotLength.Visible = true;

                    // Clearing the radius before recalculating means a rectangle's area comes from
                    // length and width only.
                    PlotCluster.PlotRadius = null;
                    CalculatePlotArea(null, null);

                    _lblPlotCorners.Visible = _dgvPlotCorners.Visible = true;
                    break;

                case PlotConstants.PLOT_SHAPE_SQUARE:
                    _tbPlotLength.Visible = _lblPlotLength.Visible = true;
                    // Width stays hidden for a square because CalculatePlotArea copies length into
                    // it on every recalculation.
                    _tbPlotWidth.Visible = _lblRadius.Visible = _tbRadius.Visible = _lblPlotWidth.Visible = false;
                    PlotCluster.PlotRadius = null;
                    // Width mirrors length here as well, so the area is right even before length
                    // is edited again.
                    PlotCluster.PlotWidth = PlotCluster.PlotLength;
                    CalculatePlotArea(null, null);

                    // Unlike the circular case, switching to a square or rectangle keeps any
                    // corners already in the collection.
                    _lblPlotCorners.Visible = _dgvPlotCorners.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Treats hiding as leaving the view: the placeholder reset, validation and save act on
        /// every cluster in _Global.PlotClusters, not only the one shown here.
        /// </summary>
        protected override void OnVisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                // Every cluster loses its placeholder flag before validation. Nothing is saved
                // unless validation of all clusters passes.
                _Global.PlotClusters.Values.SelectMany(pc => pc).ForEach(pc => pc.IsPlaceHolder = false);
                if (_Global.ValidatePlotClusters())
                {
                    _Global.SavePlotClusters();
                }
            }

            // The base handler runs after the save attempt, whether or not the control is being
            // hidden.
            base.OnVisibleChanged(sender, e);
        }

        /// <summary>
        /// Per-record setup for OnLoad; the validation list and category label are set on the
        /// cluster before the boxes are bound to it.
        /// </summary>
        private void SetInitialRecordPosition()
        {
            SetPlotNumbersValidateList("IPC");
            SetupBinding();
            SetupFormControlsDisplay();
        }

        /// <summary>
        /// Each label gets the same metadata entry as the input beside it; _lbSubPlotRadius,
        /// _lblSubPlotArea and _lblToggleStatus get none here and keep the text set in
        /// InitializeComponent.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The direct cast throws InvalidCastException if the base metadata is any other type,
            // so this control must be paired with PlotClusterVmViewMetadata.
            var meta = (PlotClusterVmViewMetadata)_Metadata;

            _lblRadius.SetMetadata(meta.TbRadius);
            _tbRadius.SetMetadata(meta.TbRadius);
            _lblPlotLength.SetMetadata(meta.TbPlotLength);
            _tbPlotLength.SetMetadata(meta.TbPlotLength);
            _lblPlotWidth.SetMetadata(meta.TbPlotWidth);
            _tbPlotWidth.SetMetadata(meta.TbPlotWidth);
            _cbPlotShape.SetMetadata(meta.CbPlotShape);
            _lblPlotShape.SetMetadata(meta.CbPlotShape);
            _tbMainPlotArea.SetMetadata(meta.TbPlotArea);
            _lblMainPlotArea.SetMetadata(meta.TbPlotArea);
            _cbSubPlotRadius.SetMetadata(meta.CbSubPlotRadius);
            _tbSubPlotArea.SetMetadata(meta.TbSubPlotArea);
            _lblPlotAspect.SetMetadata(meta.PlotAspect);
            _tbPlotAspect.SetMetadata(meta.PlotAspect);
            _lblPlotSlope.SetMetadata(meta.PlotSlope);
            _tbPlotSlope.SetMetadata(meta.PlotSlope);
            _lblPlotCorners.SetMetadata(meta.PlotCornersGrid);
            _dgvPlotCorners.SetMetadata(meta.PlotCornersGrid);
        }

        /// <summary>
        /// The label passed by the caller is stored on the cluster next to its one-number list; for
        /// example, plot number 3 gives the list {3}.
        /// </summary>
        private void SetPlotNumbersValidateList(string label)
        {
            if (PlotCluster != null)
            {
                // The validation list holds only this plot's number, using 0 when the number is
                // null.
                PlotCluster.PlotNumbersList = new[] { PlotCluster.PlotNumber ?? 0 };
                PlotCluster.PlotCategoryLabel = label;
            }
        }

        /// <summary>
        /// The subplot radius combo is left out of this binding; SetupSubPlotRadius and its handler
        /// keep it in step with the cluster instead.
        /// </summary>
        private void SetupBinding()
        {
            // One binding source is shared by all the text and combo boxes, so they all edit the
            // same cluster instance.
            var bs = new BindingSource { DataSource = PlotCluster };

            _tbRadius.Bind(bs);
            _tbMainPlotArea.Bind(bs);
            _tbSubPlotArea.Bind(bs);
            _cbPlotShape.Bind(bs);
            _tbPlotLength.Bind(bs);
            _tbPlotWidth.Bind(bs);
            _tbMainPlotArea.Bind(bs);
            _tbPlotAspect.Bind(bs);
            _tbPlotSlope.Bind(bs);

            // The cast requires PlotCorners to be an IdSelfTrackingCollection of PlotCorner at run
            // time; any other type throws here.
            _dgvPlotCorners.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.PlotCorner>)PlotCluster.PlotCorners);

            if (!_Global.IsCurrentSiteVisitEstablishment)
            {
                _Global.GetTreePlotClusters(SiteVisitSequence.Previous)[PlotCategory.TD].FirstOrDefault();
            }
        }

        /// <summary>
        /// The first record comes from GetOrCreateTreePlotCluster rather than from the cached
        /// PlotCluster, and a previous-visit cluster is added only when the current visit is not an
        /// establishment visit.
        /// </summary>
        private void SetupComments()
        {
            // On a non-establishment visit, Single throws unless exactly one previous-visit cluster
            // exists for this category.
            var commentSource = new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, _Global.GetOrCreateTreePlotCluster(PlotCategory.TD), _Global.IsCurrentSiteVisitEstablishment ? null : _Global.GetTreePlotClusters(SiteVisitSequence.Previous)[PlotCategory.TD].Single(), string.Empty, 0, SiteVisitSequence);

            // Clearing first leaves exactly one source even if OnLoad runs more than once.
            CommentSources.Clear();
            CommentSources.Add(commentSource);
        }

        /// <summary>
        /// Each call adds the handlers again, since += does not check for an existing subscription.
        /// </summary>
        private void SetupEvents()
        {
            // These handlers are hooked up after loading. From then on, any edit to a dimension or
            // to the shape recomputes the area.
            _cbPlotShape.SelectedValueChanged += OnPlotShapeSelectionChanged;
            _tbRadius.TextChanged += CalculatePlotArea;
            _tbPlotLength.TextChanged += CalculatePlotArea;
            _tbPlotWidth.TextChanged += CalculatePlotArea;
        }

        /// <summary>
        /// Replaces the designer's "Radius" caption and unlocks the radius box for every shape;
        /// OnLoad later unlocks length and width only for rectangular or square plots.
        /// </summary>
        private void SetupFormControlsDisplay()
        {
            _lblRadius.Text = "Plot Radius";

            _tbRadius.ReadOnly = false;
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call: a blank entry at index 0, then each
        /// standard radius as two-decimal text.
        /// </summary>
        private void SetupSubPlotRadius()
        {
            _cbSubPlotRadius.Items.Clear();
            _cbSubPlotRadius.Items.Add(string.Empty);

            foreach (var radius in TreeConstants.PSP_SUB_PLOT_RADII)
            {
                _cbSubPlotRadius.Items.Add(radius.ToString("F2"));
            }

            // A null radius maps to the blank entry at index 0.
            string subplotRadius = PlotCluster.SmallTreeSubPlotRadius.HasValue ? PlotCluster.SmallTreeSubPlotRadius.Value.ToString("F2") : string.Empty;

            int index = _cbSubPlotRadius.Items.IndexOf(subplotRadius);
            // A stored radius that is not in the standard list is appended, so it still shows and
            // is not lost on load.
            if (index < 0)
            {
                _cbSubPlotRadius.Items.Add(subplotRadius);
                index = _cbSubPlotRadius.Items.Count - 1;
            }

            _cbSubPlotRadius.SelectedIndex = index;

            // The handler is attached only after the initial selection, so loading does not write
            // the radius back to the cluster.
            _cbSubPlotRadius.SelectedValueChanged += cbRadius_SelectedValueChanged;
        }

        /// <summary>
        /// Lets the base form choose the action first and only acts when the base left it
        /// unhandled; any action other than Prev or Next comes back with handled still false.
        /// </summary>
        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status = null)
        {
            var action = base.ShowCommandForm(out handled, status);

            if (!handled)
            {
                switch (action)
                {
                    // Prev always returns to site navigation.
                    case CommandAction.Prev:
                        ViewManager.SwitchToView<CtrlSiteNavigation>();
                        handled = true;
                        break;

                    // Next is marked handled so the base command handling does not act on it.
                    case CommandAction.Next:
                        // Do nothing but we don't want this to fall through to the base behavior.
                        handled = true;
                        break;
                }
            }

            return action;
        }

        /// <summary>
        /// Standard dispose pattern: the container is released only on the disposing path, and the
        /// base call runs on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every child control, sets fixed positions, fonts and tab order, and adds them to
        /// Controls; BeginInit and EndInit on the grid bracket its property setup. Called from the
        /// parameterless constructor and from Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            _lbSubPlotRadius = new MetadataLabel();
            _tbPlotWidth = new Common.UI.Textboxes.MetadataTextBox();
            _tbPlotLength = new Common.UI.Textboxes.MetadataTextBox();
            _lblPlotWidth = new MetadataLabel();
            _lblPlotLength = new MetadataLabel();
            _lblSubPlotArea = new MetadataLabel();
            _lblMainPlotArea = new MetadataLabel();
            _lblPlotShape = new MetadataLabel();
            _cbPlotShape = new Common.UI.ComboBoxes.CodeComboBox();
            _tbSubPlotArea = new Common.UI.Textboxes.MetadataTextBox();
            _tbMainPlotArea = new Common.UI.Textboxes.MetadataTextBox();
            _lblToggleStatus = new MetadataLabel();
            _tbRadius = new Common.UI.Textboxes.MetadataTextBox();
            _lblRadius = new MetadataLabel();
            _tbPlotAspect = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            _tbPlotSlope = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            _lblPlotAspect = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _lblPlotSlope = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            _cbSubPlotRadius = new SYDAFEN.Common.UI.ComboBoxes.MetadataComboBox();
            _dgvPlotCorners = new SYDAFEN.Common.Grid.Site.PlotCornerGrid();
            _lblPlotCorners = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvPlotCorners)).BeginInit();
            this.SuspendLayout();
            // 
            // _lbSubPlotRadius
            // 
            this._lbSubPlotRadius.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbSubPlotRadius.Location = new System.Drawing.Point(38, 170);
            this._lbSubPlotRadius.Name = "_lbSubPlotRadius";
            this._lbSubPlotRadius.Size = new System.Drawing.Size(73, 41);
            this._lbSubPlotRadius.TabIndex = 41;
            this._lbSubPlotRadius.Text = "Subplot Radius";
            this._lbSubPlotRadius.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbPlotWidth
            // 
            this._tbPlotWidth.AllowFocus = true;
            this._tbPlotWidth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbPlotWidth.Location = new System.Drawing.Point(331, 93);
            this._tbPlotWidth.Name = "_tbPlotWidth";
            this._tbPlotWidth.Size = new System.Drawing.Size(57, 23);
            this._tbPlotWidth.TabIndex = 4;
            // 
            // _tbPlotLength
            // 
            this._tbPlotLength.AllowFocus = true;
            this._tbPlotLength.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbPlotLength.Location = new System.Drawing.Point(240, 93);
            this._tbPlotLength.Name = "_tbPlotLength";
            this._tbPlotLength.Size = new System.Drawing.Size(57, 23);
            this._tbPlotLength.TabIndex = 3;
            // 
            // _lblPlotWidth
            // 
            this._lblPlotWidth.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlotWidth.Location = new System.Drawing.Point(318, 63);
            this._lblPlotWidth.Name = "_lblPlotWidth";
            this._lblPlotWidth.Size = new System.Drawing.Size(80, 21);
            this._lblPlotWidth.TabIndex = 39;
            this._lblPlotWidth.Text = "Plot Width";
            this._lblPlotWidth.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPlotLength
            // 
            this._lblPlotLength.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlotLength.Location = new System.Drawing.Point(228, 63);
            this._lblPlotLength.Name = "_lblPlotLength";
            this._lblPlotLength.Size = new System.Drawing.Size(80, 21);
            this._lblPlotLength.TabIndex = 38;
            this._lblPlotLength.Text = "Plot Length";
            this._lblPlotLength.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblSubPlotArea
            // 
            this._lblSubPlotArea.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSubPlotArea.Location = new System.Drawing.Point(122, 170);
            this._lblSubPlotArea.Name = "_lblSubPlotArea";
            this._lblSubPlotArea.Size = new System.Drawing.Size(64, 41);
            this._lblSubPlotArea.TabIndex = 36;
            this._lblSubPlotArea.Text = "Subplot Area";
            this._lblSubPlotArea.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblMainPlotArea
            // 
            this._lblMainPlotArea.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblMainPlotArea.Location = new System.Drawing.Point(425, 64);
            this._lblMainPlotArea.Name = "_lblMainPlotArea";
            this._lblMainPlotArea.Size = new System.Drawing.Size(75, 20);
            this._lblMainPlotArea.TabIndex = 35;
            this._lblMainPlotArea.Text = "Plot Area";
            this._lblMainPlotArea.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPlotShape
            // 
            this._lblPlotShape.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlotShape.Location = new System.Drawing.Point(34, 63);
            this._lblPlotShape.Name = "_lblPlotShape";
            this._lblPlotShape.Size = new System.Drawing.Size(77, 28);
            this._lblPlotShape.TabIndex = 32;
            this._lblPlotShape.Text = "Plot Shape";
            this._lblPlotShape.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _cbPlotShape
            // 
            this._cbPlotShape.AllowFocus = true;
            this._cbPlotShape.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._cbPlotShape.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this._cbPlotShape.Codes = null;
            this._cbPlotShape.DropDownWidth = 125;
            this._cbPlotShape.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbPlotShape.HotKeyMap = null;
            this._cbPlotShape.IsBound = false;
            this._cbPlotShape.Items.AddRange(new object[] {
            "CI",
            "RE"});
            this._cbPlotShape.Location = new System.Drawing.Point(44, 93);
            this._cbPlotShape.LookupCodes = null;
            this._cbPlotShape.Name = "_cbPlotShape";
            this._cbPlotShape.Size = new System.Drawing.Size(55, 23);
            this._cbPlotShape.TabIndex = 1;
            this._cbPlotShape.UseCodeDescriptionForDisplay = false;
            // 
            // _tbSubPlotArea
            // 
            this._tbSubPlotArea.AllowFocus = true;
            this._tbSubPlotArea.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbSubPlotArea.Location = new System.Drawing.Point(130, 218);
            this._tbSubPlotArea.Name = "_tbSubPlotArea";
            this._tbSubPlotArea.Size = new System.Drawing.Size(57, 23);
            this._tbSubPlotArea.TabIndex = 10;
            // 
            // _tbMainPlotArea
            // 
            this._tbMainPlotArea.AllowFocus = true;
            this._tbMainPlotArea.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbMainPlotArea.Location = new System.Drawing.Point(428, 93);
            this._tbMainPlotArea.Name = "_tbMainPlotArea";
            this._tbMainPlotArea.Size = new System.Drawing.Size(57, 23);
            this._tbMainPlotArea.TabIndex = 5;
            // 
            // _lblToggleStatus
            // 
            this._lblToggleStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblToggleStatus.Location = new System.Drawing.Point(50, 260);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new System.Drawing.Size(236, 19);
            this._lblToggleStatus.TabIndex = 19;
            this._lblToggleStatus.Text = "F10 - Toggle Status";
            this._lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _tbRadius
            // 
            this._tbRadius.AllowFocus = true;
            this._tbRadius.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbRadius.Location = new System.Drawing.Point(147, 92);
            this._tbRadius.Name = "_tbRadius";
            this._tbRadius.Size = new System.Drawing.Size(63, 23);
            this._tbRadius.TabIndex = 2;
            // 
            // _lblRadius
            // 
            this._lblRadius.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblRadius.Location = new System.Drawing.Point(135, 63);
            this._lblRadius.Name = "_lblRadius";
            this._lblRadius.Size = new System.Drawing.Size(93, 21);
            this._lblRadius.TabIndex = 21;
            this._lblRadius.Text = "Radius";
            this._lblRadius.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _tbPlotAspect
            // 
            this._tbPlotAspect.AllowFocus = true;
            this._tbPlotAspect.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbPlotAspect.Location = new System.Drawing.Point(254, 134);
            this._tbPlotAspect.Name = "_tbPlotAspect";
            this._tbPlotAspect.Size = new System.Drawing.Size(32, 23);
            this._tbPlotAspect.TabIndex = 7;
            // 
            // _tbPlotSlope
            // 
            this._tbPlotSlope.AllowFocus = true;
            this._tbPlotSlope.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbPlotSlope.Location = new System.Drawing.Point(126, 134);
            this._tbPlotSlope.Name = "_tbPlotSlope";
            this._tbPlotSlope.Size = new System.Drawing.Size(34, 23);
            this._tbPlotSlope.TabIndex = 6;
            // 
            // _lblPlotAspect
            // 
            this._lblPlotAspect.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlotAspect.Location = new System.Drawing.Point(193, 135);
            this._lblPlotAspect.Name = "_lblPlotAspect";
            this._lblPlotAspect.Size = new System.Drawing.Size(57, 23);
            this._lblPlotAspect.TabIndex = 205;
            this._lblPlotAspect.Text = "Aspect";
            this._lblPlotAspect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblPlotSlope
            // 
            this._lblPlotSlope.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlotSlope.Location = new System.Drawing.Point(38, 135);
            this._lblPlotSlope.Name = "_lblPlotSlope";
            this._lblPlotSlope.Size = new System.Drawing.Size(73, 23);
            this._lblPlotSlope.TabIndex = 204;
            this._lblPlotSlope.Text = "Slope %";
            this._lblPlotSlope.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _cbSubPlotRadius
            // 
            this._cbSubPlotRadius.AllowFocus = true;
            this._cbSubPlotRadius.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbSubPlotRadius.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cbSubPlotRadius.IsBound = false;
            this._cbSubPlotRadius.Location = new System.Drawing.Point(48, 219);
            this._cbSubPlotRadius.Margin = new System.Windows.Forms.Padding(2);
            this._cbSubPlotRadius.Name = "_cbSubPlotRadius";
            this._cbSubPlotRadius.Size = new System.Drawing.Size(68, 23);
            this._cbSubPlotRadius.TabIndex = 8;
            // 
            // _dgvPlotCorners
            // 
            this._dgvPlotCorners.Location = new System.Drawing.Point(306, 156);
            this._dgvPlotCorners.MaxRows = 4;
            this._dgvPlotCorners.Name = "_dgvPlotCorners";
            this._dgvPlotCorners.Size = new System.Drawing.Size(193, 124);
            this._dgvPlotCorners.AutoGenerateColumns = false;
            // 
            // _lblPlotCorners
            // 
            this._lblPlotCorners.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPlotCorners.Location = new System.Drawing.Point(353, 130);
            this._lblPlotCorners.Name = "_lblPlotCorners";
            this._lblPlotCorners.Size = new System.Drawing.Size(122, 23);
            this._lblPlotCorners.TabIndex = 207;
            this._lblPlotCorners.Text = "Plot Corners";
            this._lblPlotCorners.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CtrlPlotClusterPsp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._lblPlotCorners);
            this.Controls.Add(this._dgvPlotCorners);
            this.Controls.Add(this._cbSubPlotRadius);
            this.Controls.Add(this._tbPlotAspect);
            this.Controls.Add(this._tbPlotSlope);
            this.Controls.Add(this._lblPlotAspect);
            this.Controls.Add(this._lblPlotSlope);
            this.Controls.Add(this._lbSubPlotRadius);
            this.Controls.Add(this._tbPlotWidth);
            this.Controls.Add(this._tbPlotLength);
            this.Controls.Add(this._lblPlotWidth);
            this.Controls.Add(this._lblPlotLength);
            this.Controls.Add(this._lblSubPlotArea);
            this.Controls.Add(this._lblMainPlotArea);
            this.Controls.Add(this._lblPlotShape);
            this.Controls.Add(this._cbPlotShape);
            this.Controls.Add(this._tbSubPlotArea);
            this.Controls.Add(this._tbMainPlotArea);
            this.Controls.Add(this._lblToggleStatus);
            this.Controls.Add(this._tbRadius);
            this.Controls.Add(this._lblRadius);
            this.Name = "CtrlPlotClusterPsp";
            this.Size = new System.Drawing.Size(616, 459);
            ((System.ComponentModel.ISupportInitialize)(this._dgvPlotCorners)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Methods
    }
}
