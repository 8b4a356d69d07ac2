/*
 * A WinForms user control for editing one range measurement: a plot size combo box, graminoid and
 * forb weight boxes, and two checkboxes, all bound to the RangeMeasurement that _Global returns
 * for this control's SiteVisitSequence. On load it runs the base load, binds the inputs to one
 * BindingSource, and syncs each weight box's enabled state to its checkbox. Only then does it
 * attach the checkbox handlers that repeat that sync. Field labels and rules come from
 * RangeMeasurementViewMetadata in SetMetadata. The comments dialog reads from both the RS plot
 * measurement and the range measurement, for the current and the previous visit.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    public partial class CtrlRangeMeasurementVri : ToggleControl
    {
        /// <summary>
        /// Builds only the designer layout, with no services or data behind it.
        /// </summary>
        public CtrlRangeMeasurementVri()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only forwards the services and visit sequence to the base; the layout is built in
        /// Initialize.
        /// </summary>
        public CtrlRangeMeasurementVri(Common.Processor.Core.IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator,
            Common.Domain.LookUp.ILookupCache lookupCache, Common.Processor.View.Metadata.Core.IViewMetadataProvider viewMetadataProvider, Common.Processor.EventAggregator.ActiveView.IActiveView activeView, IUndo undo, Common.Processor.View.Core.IViewMappingProvider viewMappingProvider,
            Common.Domain.Enum.SiteVisitSequence siteVisitSequence)
            : base (domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
        {
        }

        /// <summary>
        /// Same as above, but names the target record by instance id and type instead of by visit
        /// sequence.
        /// </summary>
        public CtrlRangeMeasurementVri(Common.Processor.Core.IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator,
            Common.Domain.LookUp.ILookupCache lookupCache, Common.Processor.View.Metadata.Core.IViewMetadataProvider viewMetadataProvider, Common.Processor.EventAggregator.ActiveView.IActiveView activeView, IUndo undo, Common.Processor.View.Core.IViewMappingProvider viewMappingProvider,
            Guid? instanceId, string instanceType)
            : base (domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
        }

        public override bool CanShowComments => true;

        public override System.Collections.Generic.List<Common.UI.Forms.Comments.CommentSource> CommentSources
        {
            get
            {
                var commentSources = new System.Collections.Generic.List<Common.UI.Forms.Comments.CommentSource>();
                // Both sources use the metadata label as title and pair current with previous
                // visit data; this one passes -1 and the RS plot measurement, the next passes 0
                // and the range measurement.
                commentSources.Add(new Common.UI.Forms.Comments.CommentSource(Metadata.Label, Metadata.Label, _Global.PlotMeasurement(Common.Domain.Enum.PlotMeasurementType.RS, Common.Domain.Enum.SiteVisitSequence.Current), _Global.PlotMeasurement(Common.Domain.Enum.PlotMeasurementType.RS, Common.Domain.Enum.SiteVisitSequence.Previous), string.Empty, -1, SiteVisitSequence));
                commentSources.Add(new Common.UI.Forms.Comments.CommentSource(Metadata.Label, Metadata.Label, _Global.RangeMeasurement(Common.Domain.Enum.SiteVisitSequence.Current), _Global.RangeMeasurement(Common.Domain.Enum.SiteVisitSequence.Previous), string.Empty, 0, SiteVisitSequence));
                return commentSources;
            }
        }

        public override string CommentsTitleText => @"Range Comments";

        /// <summary>
        /// Yields exactly one id, that of the range measurement reached through the RS plot
        /// measurement for this control's visit sequence.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Guid> InstanceIds => new[] { PlotMeasurement.RangeMeasurement.Id };

        /// <summary>
        /// Hides the base Metadata with a cast, so a _Metadata of any other type throws
        /// InvalidCastException here.
        /// </summary>
        protected new RangeMeasurementViewMetadata Metadata => (RangeMeasurementViewMetadata)_Metadata;

        /// <summary>
        /// Looked up on every access rather than cached, so it always reflects what _Global
        /// currently holds.
        /// </summary>
        private Common.Domain.Data.PlotMeasurement PlotMeasurement => _Global.PlotMeasurement(Common.Domain.Enum.PlotMeasurementType.RS, SiteVisitSequence);

        private Common.Domain.Data.RangeMeasurement RangeMeasurement => _Global.RangeMeasurement(SiteVisitSequence);

        public override string View => @"Range Neasurement Vri";

        private void BindSource()
        {
            // All five inputs share this one BindingSource, so they stay on the same
            // RangeMeasurement object.
            var bindingSource = new BindingSource { DataSource = RangeMeasurement };
            _tbForbsWeight.Bind(bindingSource);
            _tbGraminoidsWeight.Bind(bindingSource);
            _chkForbsCollected.Bind(bindingSource);
            _chkGraminoidsNotCollected.Bind(bindingSource);
            _cbPlotSize.Bind(bindingSource);
        }

        /// <summary>
        /// Both handlers re-evaluate both weight boxes, not just the one tied to their own
        /// checkbox.
        /// </summary>
        private void ForbsCollectedOnCheckStateChanged(object sender, EventArgs e)
        {
            SetControlsEnabled();
        }

        private void GraminoidsCollectedOnCheckStateChanged(object sender, EventArgs e)
        {
            SetControlsEnabled();
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
            base.OnLoad(sender, e);            
            BindSource();
            SetControlsEnabled();

          // Handlers are attached only after binding and the first enable pass, so check states
          // set during binding do not run these handlers; that first pass is made once,
          // explicitly, just above.
          _chkForbsCollected.CheckStateChanged += ForbsCollectedOnCheckStateChanged;
          _chkGraminoidsNotCollected.CheckStateChanged += GraminoidsCollectedOnCheckStateChanged;
            PostOnLoad();
        }

        /// <summary>
        /// Each weight box is enabled exactly while its checkbox is checked. For example,
        /// unchecking the forbs box disables its text box and sets the text to null, and checking
        /// it again re-enables the box but leaves it empty.
        /// </summary>
        private void SetControlsEnabled()
        {
            _tbForbsWeight.Enabled = _chkForbsCollected.Checked;
            if (!_tbForbsWeight.Enabled)
            {
                _tbForbsWeight.Text = null;
            }
            _tbGraminoidsWeight.Enabled = _chkGraminoidsNotCollected.Checked;
            if (!_tbGraminoidsWeight.Enabled)
            {
                _tbGraminoidsWeight.Text = null;
            }
        }

        /// <summary>
        /// The plot size label and combo share the PlotSegment metadata, and each weight label and
        /// text box share one entry; each checkbox takes its own NotCollected entry.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();
            var metadata = (RangeMeasurementViewMetadata)_Metadata;
            _lblPlotSize.SetMetadata(metadata.PlotSegment);
          _cbPlotSize.SetMetadata(metadata.PlotSegment);
            _lblGraminoidsWeight.SetMetadata(metadata.GraminoidsWeight);
            _tbGraminoidsWeight.SetMetadata(metadata.GraminoidsWeight);
            _chkGraminoidsNotCollected.SetMetadata(metadata.GraminoidsNotCollected);
            _lblForbsWeight.SetMetadata(metadata.ForbsWeight);
            _tbForbsWeight.SetMetadata(metadata.ForbsWeight);
            _chkForbsCollected.SetMetadata(metadata.ForbsNotCollected);
        }
    }
}
