/*
 * Shows the shrub tallies of one plot measurement (type SHRUBT) for this control's site visit,
 * with a status combo box that switches the tally grid on or off. On load, the grid receives the
 * measurement, the combo box and grid are bound to it, and only then is the status handler
 * attached and the grid's enabled state set. SetMetadata passes the shrubs view metadata to the
 * label, combo box and grid, and the comments properties link the current and previous visits'
 * SHRUBT measurements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
	public partial class CtrlShrubs : ToggleControl
    {
        #region Private Fields

		/// <summary>
		/// Cache for the PlotMeasurement property; it is set on the first non-null lookup and never
		/// cleared.
		/// </summary>
		private SYDAFEN.Common.Domain.Data.PlotMeasurement _plotMeasurement;

        #endregion

        public CtrlShrubs()
        {
            // The dependency-injected constructors don't build the layout here; the Initialize
            // override calls InitializeComponent before base.Initialize.
            InitializeComponent();
        }

        public CtrlShrubs(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, SYDAFEN.Common.Domain.Enum.SiteVisitSequence siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
        { }

        public CtrlShrubs(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        { }

        #region Public Properties

        public override bool CanShowComments
        {
            get { return true; }
        }

        public override List<CommentSource> CommentSources
        {
            get
            {
                // Offers one comment source that pairs the current and previous visits' SHRUBT
                // measurements, using the metadata label as both of its first two arguments.
                return new List<CommentSource>
                {
                    new CommentSource(_Metadata.Label, _Metadata.Label,
                    _Global.PlotMeasurement(PlotMeasurementType.SHRUBT, SiteVisitSequence.Current), _Global.PlotMeasurement(PlotMeasurementType.SHRUBT, SiteVisitSequence.Previous),
                    string.Empty, 0, this.SiteVisitSequence)
                };
            }
        }

        public override string CommentsTitleText
        {
            get { return "Shrub Plot Comments"; }
        }

        /// <summary>
        /// Exact text match, so any other status, including empty text, disables the grid.
        /// </summary>
        bool GridCanCollect { get { return _cbDataPresence.Text == "Collected"; } }

        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // The measurement's own id comes first, followed by the id of each shrub tally in
                // collection order.
                return new[] { PlotMeasurement.Id }.Concat(PlotMeasurement.ShrubTallies.Select(item => item.Id));
            }
        }
        
        protected PlotMeasurement PlotMeasurement
        {
            // Looks up by this control's SiteVisitSequence; a null result isn't cached, so the
            // lookup runs again on the next read.
            get { return _plotMeasurement ?? (_plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SHRUBT, SiteVisitSequence)); }
        }

        public override string View
        {
            get { return "Shrubs"; }
        }

        #endregion

        #region Methods

        private void BindSource()
        {
            // With no measurement, the grid gets a fresh random id instead of an empty Guid.
            _dgvShrubTallies.PlotMeasurementId = this.PlotMeasurement?.Id ?? Guid.NewGuid();
            _cbDataPresence.Bind(new BindingSource { DataSource = PlotMeasurement });
            // The cast throws InvalidCastException unless ShrubTallies is an
            // IdSelfTrackingCollection at runtime.
            _dgvShrubTallies.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.ShrubTally>)PlotMeasurement.ShrubTallies);
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

		protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
			_dgvShrubTallies.OnLoad();
            base.OnLoad(sender, e);
            // The grid gets the measurement before BindSource binds its tallies.
            _dgvShrubTallies.PlotMeasurement = PlotMeasurement;
            BindSource();
            // Subscribing after binding means index changes made during binding don't reach the
            // handler.
            _cbDataPresence.SelectedIndexChanged += OnPlotMeasurementStatusSelectedIndexChanged;
            PostOnLoad();

            // Sets the initial grid state once, after binding has given the combo box its text.
            this.SetEnabledStates();
        }

        private void OnPlotMeasurementStatusSelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetEnabledStates();
        }

        private void SetEnabledStates()
        {
			_dgvShrubTallies.Enabled = this.GridCanCollect;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The cast throws if the metadata isn't ShrubsViewMetadata.
            ShrubsViewMetadata viewMetadata = (ShrubsViewMetadata)_Metadata;

            // The label and the combo box share the same MeasurementStatus metadata.
            this._lblDataPresence.SetMetadata(viewMetadata.MeasurementStatus);
            this._cbDataPresence.SetMetadata(viewMetadata.MeasurementStatus);
            this._dgvShrubTallies.SetMetadata(viewMetadata.ShrubTalliesGrid);
        }
        #endregion
    }
}
