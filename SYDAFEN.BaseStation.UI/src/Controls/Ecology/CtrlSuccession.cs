/*
 * Shows and edits one SuccessionInterpretation, the one on the SI plot measurement for this
 * control's visit, in a four-column table where each input sits next to its own metadata label.
 * InitializeComponent builds the table. OnLoad then fetches the record, fills the combo lists from
 * the lookup cache, hooks the live-percent calculation, registers comment sources and binds every
 * input to one BindingSource. SetMetadata later applies the SuccessionVmViewMetadata, using the
 * _labels map filled by Add so that one call reaches both an input and its label. The live-tree
 * percent is worked out again from the four old-tree count boxes whenever one of them loses focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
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
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    /// <summary>
    /// The succession interpretation of the plot: factors influencing vegetation establishment,
    /// tree species succession, the old growth ratings and the old tree counts, whose live share
    /// is worked out as the counts are left.
    /// </summary>
    public class CtrlSuccession : ToggleControl
    {
        /// <summary>
        /// Serves as both the name and the title of the succession comment source built in
        /// SetupComments.
        /// </summary>
        private const string _COMMENTS_LABEL = "Succession Interpretation";

        /// <summary>
        /// Cells fill left to right across four columns, so two label-and-input pairs make a row,
        /// and a label spanning 4 takes a whole row.
        /// </summary>
        private TableLayoutPanel _layout;
        private MetadataLabel _lblToggleStatus;
        private MetadataLabel _lblFactorsInfluencing;
        private MetadataLabel _lblTreeSppSuccession;
        private MetadataLabel _lblPrevious;
        private MetadataLabel _lblCurrent;
        private MetadataLabel _lblOldTreeCounts;
        private MetadataComboBox _cbFactors1;
        private MetadataComboBox _cbFactors2;
        private MetadataComboBox _cbFactors3;
        private MetadataComboBox _cbFactors4;
        private MetadataTextBox _tbPreviousSpp1;
        private MetadataTextBox _tbPreviousSpp2;
        private MetadataTextBox _tbCurrentSpp1;
        private MetadataTextBox _tbCurrentSpp2;
        private CodeButton _btnTreeHarvesting;
        private CodeButton _btnSnags;
        private CodeButton _btnSnagsCWD;
        private CodeButton _btnCanopyGap;
        private MetadataComboBox _cbStructuralStages;
        private CodeButton _btnOldGrowthForest;
        private CodeButton _btnTreeAge;
        private CodeButton _btnTreeSize;
        private CodeButton _btnSuccessionalStability;
        private CodeButton _btnVerticalStructures;
        private MetadataTextBox _tbOldTreeLive;
        private MetadataTextBox _tbOldTreeFallen;
        private MetadataTextBox _tbOldTreeDead;
        private MetadataTextBox _tbOldTreeStumps;
        private MetadataTextBox _tbPercentOldLiveTrees;
        private MetadataTextBox _tbComments;
        /// <summary>
        /// Filled only by Add. The SetMetadata overloads look labels up here, so an input placed in
        /// the layout any other way throws KeyNotFoundException when its metadata is applied.
        /// </summary>
        private readonly Dictionary<Control, MetadataLabel> _labels = new Dictionary<Control, MetadataLabel>();

        /// <summary>
        /// This path builds the controls at once. The injected constructors only pass their
        /// arguments to the base, so in their case the controls come from Initialize.
        /// </summary>
        public CtrlSuccession()
        {
            InitializeComponent();
        }

        public CtrlSuccession(IDomainProcessor domainProcessor,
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
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
        {
        }

        /// <summary>
        /// Same as the constructor above, but it targets an instance by id and type instead of by a
        /// visit sequence.
        /// </summary>
        public CtrlSuccession(IDomainProcessor domainProcessor,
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
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
        }

        public override bool CanShowComments => true;

        public override string CommentsTitleText => "Succession Interpretation Comments";

        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Holds at most one id. It stays empty until OnLoad has loaded a succession
                // record.
                var ids = new List<Guid>();
                if (Succession != null)
                {
                    ids.Add(Succession.Id);
                }

                return ids;
            }
        }

        /// <summary>
        /// Assigned in OnLoad. While it is null, InstanceIds is empty and SetBindings does nothing.
        /// </summary>
        private SuccessionInterpretation Succession { get; set; }

        public override string View => "Succession";

        /// <summary>
        /// Adds controls in reading order. First come full-width headers, then label and input
        /// pairs through Add. The species header spans two cells, followed by the Previous and
        /// Current labels in one cell each.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            _layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoScroll = true, Name = "_layout" };
            _lblToggleStatus = new MetadataLabel { Name = "_lblToggleStatus", AutoSize = true };
            _lblFactorsInfluencing = new MetadataLabel { Name = "_lblFactorsInfluencing", AutoSize = true };
            _lblTreeSppSuccession = new MetadataLabel { Name = "_lblTreeSppSuccession", AutoSize = true };
            _lblPrevious = new MetadataLabel { Name = "_lblPrevious", AutoSize = true };
            _lblCurrent = new MetadataLabel { Name = "_lblCurrent", AutoSize = true };
            _lblOldTreeCounts = new MetadataLabel { Name = "_lblOldTreeCounts", AutoSize = true };

            _layout.Controls.Add(_lblToggleStatus);
            _layout.SetColumnSpan(_lblToggleStatus, 4);
            _layout.Controls.Add(_lblFactorsInfluencing);
            _layout.SetColumnSpan(_lblFactorsInfluencing, 4);
            _cbFactors1 = Add(new MetadataComboBox { Name = "_cbFactors1", TabIndex = 1 });
            _cbFactors2 = Add(new MetadataComboBox { Name = "_cbFactors2", TabIndex = 2 });
            _cbFactors3 = Add(new MetadataComboBox { Name = "_cbFactors3", TabIndex = 3 });
            _cbFactors4 = Add(new MetadataComboBox { Name = "_cbFactors4", TabIndex = 4 });

            _layout.Controls.Add(_lblTreeSppSuccession);
            _layout.SetColumnSpan(_lblTreeSppSuccession, 2);
            _layout.Controls.Add(_lblPrevious);
            _layout.Controls.Add(_lblCurrent);
            _tbPreviousSpp1 = Add(new MetadataTextBox { Name = "_tbPreviousSpp1", TabIndex = 5 });
            _tbPreviousSpp2 = Add(new MetadataTextBox { Name = "_tbPreviousSpp2", TabIndex = 6 });
            _tbCurrentSpp1 = Add(new MetadataTextBox { Name = "_tbCurrentSpp1", TabIndex = 7 });
            _tbCurrentSpp2 = Add(new MetadataTextBox { Name = "_tbCurrentSpp2", TabIndex = 8 });

            _btnTreeHarvesting = Add(new CodeButton { Name = "_btnTreeHarvesting", TabIndex = 9 });
            _btnSnags = Add(new CodeButton { Name = "_btnSnags", TabIndex = 10 });
            _btnSnagsCWD = Add(new CodeButton { Name = "_btnSnagsCWD", TabIndex = 11 });
            _btnCanopyGap = Add(new CodeButton { Name = "_btnCanopyGap", TabIndex = 12 });
            _cbStructuralStages = Add(new MetadataComboBox { Name = "_cbStructuralStages", TabIndex = 13 });
            _btnOldGrowthForest = Add(new CodeButton { Name = "_btnOldGrowthForest", TabIndex = 14 });
            _btnTreeAge = Add(new CodeButton { Name = "_btnTreeAge", TabIndex = 15 });
            _btnTreeSize = Add(new CodeButton { Name = "_btnTreeSize", TabIndex = 16 });
            _btnSuccessionalStability = Add(new CodeButton { Name = "_btnSuccessionalStability", TabIndex = 17 });
            _btnVerticalStructures = Add(new CodeButton { Name = "_btnVerticalStructures", TabIndex = 18 });

            _layout.Controls.Add(_lblOldTreeCounts);
            _layout.SetColumnSpan(_lblOldTreeCounts, 4);
            _tbOldTreeLive = Add(new MetadataTextBox { Name = "_tbOldTreeLive", TabIndex = 19 });
            _tbOldTreeFallen = Add(new MetadataTextBox { Name = "_tbOldTreeFallen", TabIndex = 20 });
            _tbOldTreeDead = Add(new MetadataTextBox { Name = "_tbOldTreeDead", TabIndex = 21 });
            _tbOldTreeStumps = Add(new MetadataTextBox { Name = "_tbOldTreeStumps", TabIndex = 22 });
            _tbPercentOldLiveTrees = Add(new MetadataTextBox { Name = "_tbPercentOldLiveTrees", TabIndex = 23 });
            _tbComments = Add(new MetadataTextBox { Name = "_tbComments", TabIndex = 24, Width = 300 });

            Controls.Add(_layout);
            Name = "CtrlSuccession";
            ResumeLayout(false);
        }

        /// <summary>
        /// Adds a label and its control as one pair of cells.
        /// </summary>
        private T Add<T>(T control) where T : Control
        {
            // Left anchoring keeps the label against the left of its cell. Its text arrives later
            // from SetMetadata.
            var label = new MetadataLabel { AutoSize = true, Anchor = AnchorStyles.Left };
            // Indexer assignment, so adding the same control twice replaces its map entry instead
            // of throwing, while both labels stay in the layout.
            _labels[control] = label;
            // The label is added first so it takes the cell just before its input.
            _layout.Controls.Add(label);
            _layout.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Controls are created before base.Initialize runs, so they already exist for it.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // PreOnLoad and PostOnLoad bracket all of the loading below.
            PreOnLoad();
            base.OnLoad(sender, e);

            // A null SuccessionInterpretation leaves the view unbound, because SetBindings returns
            // early.
            Succession = _Global.PlotMeasurement(PlotMeasurementType.SI, SiteVisitSequence).SuccessionInterpretation;

            // Each box gets its list from NullableValues, and all lists are in place before
            // SetBindings attaches the bound values further down.
            _cbFactors1.DataSource = _LookupCache.NullableValues("Disturbance");
            _cbFactors2.DataSource = _LookupCache.NullableValues("Disturbance");
            _cbFactors3.DataSource = _LookupCache.NullableValues("Disturbance");
            _cbFactors4.DataSource = _LookupCache.NullableValues("Disturbance");
            _cbStructuralStages.DataSource = _LookupCache.NullableValues("StructuralStages");
            // LostFocus rather than TextChanged, so the percent is worked out once, when the user
            // leaves a count box, and not on every keystroke.
            _tbOldTreeLive.LostFocus += CalculateLivePercent;
            _tbOldTreeFallen.LostFocus += CalculateLivePercent;
            _tbOldTreeDead.LostFocus += CalculateLivePercent;
            _tbOldTreeStumps.LostFocus += CalculateLivePercent;

            // Comment sources come from the Previous and Current measurements whichever visit this
            // control shows.
            SetupComments();
            SetBindings();

            // On any sequence other than Current the hint offers Current, otherwise Previous. With
            // no previous visit the label is blank.
            _lblToggleStatus.Text = HasPreviousVisit
                ? "F10-Toggle : " + (SiteVisitSequence != SiteVisitSequence.Current ? "Current" : "Previous")
                : string.Empty;

            PostOnLoad();
        }

        /// <summary>
        /// Escape always leaves this view for home or the validation results. Returning true marks
        /// the key as handled.
        /// </summary>
        protected override bool OnEsc()
        {
            base.OnEsc();
            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        private void SetBindings()
        {
            if (Succession == null)
            {
                return;
            }

            // Tracking is off while the controls attach and is switched back on once every binding
            // exists, so the record's tracking skips the values set during binding.
            Succession.TrackingOff();
            // One BindingSource for every input, so all of them share the record as their single
            // current item.
            var succession = new BindingSource { DataSource = Succession };
            _cbFactors1.Bind(succession);
            _cbFactors2.Bind(succession);
            _cbFactors3.Bind(succession);
            _cbFactors4.Bind(succession);
            _tbPreviousSpp1.Bind(succession);
            _tbPreviousSpp2.Bind(succession);
            _tbCurrentSpp1.Bind(succession);
            _tbCurrentSpp2.Bind(succession);
            _btnTreeHarvesting.Bind(succession);
            _btnSnags.Bind(succession);
            _btnSnagsCWD.Bind(succession);
            _btnCanopyGap.Bind(succession);
            _tbOldTreeLive.Bind(succession);
            _tbOldTreeFallen.Bind(succession);
            _tbOldTreeDead.Bind(succession);
            _tbOldTreeStumps.Bind(succession);
            _cbStructuralStages.Bind(succession);
            // This box is bound like the others, and CalculateLivePercent writes straight into its
            // Text.
            _tbPercentOldLiveTrees.Bind(succession);
            _btnOldGrowthForest.Bind(succession);
            _btnSuccessionalStability.Bind(succession);
            _btnTreeAge.Bind(succession);
            _btnTreeSize.Bind(succession);
            _btnVerticalStructures.Bind(succession);
            _tbComments.Bind(succession);
            Succession.TrackingOn();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // Throws InvalidCastException if the base supplies metadata of any other type.
            var data = (SuccessionVmViewMetadata)_Metadata;

            // The private overloads apply the same metadata to an input and to its paired label.
            // Header labels have no pair and are set directly.
            SetMetadata(_cbFactors1, data.CbFactors1);
            SetMetadata(_cbFactors2, data.CbFactors2);
            SetMetadata(_cbFactors3, data.CbFactors3);
            SetMetadata(_cbFactors4, data.CbFactors4);
            _lblFactorsInfluencing.SetMetadata(data.LblFactorsInfluencing);
            _lblTreeSppSuccession.SetMetadata(data.LblTreeSppSuccession);
            _lblPrevious.SetMetadata(data.LblPrevious);
            _lblCurrent.SetMetadata(data.LblCurrent);
            SetMetadata(_tbPreviousSpp1, data.TbPreviousSpp1);
            SetMetadata(_tbPreviousSpp2, data.TbPreviousSpp2);
            SetMetadata(_tbCurrentSpp1, data.TbCurrentSpp1);
            SetMetadata(_tbCurrentSpp2, data.TbCurrentSpp2);
            SetMetadata(_btnTreeHarvesting, data.BtnTreeHarvesting);
            SetMetadata(_btnSnags, data.BtnSnags);
            SetMetadata(_btnSnagsCWD, data.BtnSnagsCoarseWoodyDebrisRating);
            SetMetadata(_btnCanopyGap, data.BtnCanopyGaps);
            SetMetadata(_cbStructuralStages, data.CbStructuralStages);
            SetMetadata(_btnOldGrowthForest, data.BtnOldGrowthForest);
            SetMetadata(_btnTreeAge, data.BtnTreeAge);
            SetMetadata(_btnTreeSize, data.BtnTreeSize);
            SetMetadata(_btnSuccessionalStability, data.BtnSuccessionalStability);
            SetMetadata(_btnVerticalStructures, data.BtnVerticalStructure);
            _lblOldTreeCounts.SetMetadata(data.LblOldTreeCounts);
            SetMetadata(_tbOldTreeLive, data.TbOldTreeLive);
            SetMetadata(_tbOldTreeFallen, data.TbOldTreeFallen);
            SetMetadata(_tbOldTreeDead, data.TbOldTreeDead);
            SetMetadata(_tbOldTreeStumps, data.TbOldTreeStumps);
            SetMetadata(_tbPercentOldLiveTrees, data.TbPercentLivingOldTrees);
            SetMetadata(_tbComments, data.TbComments);
            _lblToggleStatus.SetMetadata(data.LblToggleStatus);
        }

        /// <summary>
        /// The three overloads differ only in control and metadata type. Each relies on Add having
        /// stored the control in _labels.
        /// </summary>
        private void SetMetadata(MetadataComboBox control, ControlMetadata metadata)
        {
            control.SetMetadata(metadata);
            _labels[control].SetMetadata(metadata);
        }

        private void SetMetadata(MetadataTextBox control, ControlMetadata metadata)
        {
            control.SetMetadata(metadata);
            _labels[control].SetMetadata(metadata);
        }

        /// <summary>
        /// Buttons take ButtonMetadata, and the same object is applied to their label.
        /// </summary>
        private void SetMetadata(CodeButton control, ButtonMetadata metadata)
        {
            control.SetMetadata(metadata);
            _labels[control].SetMetadata(metadata);
        }

        private void SetupComments()
        {
            // Previous may be absent, which is why its SuccessionInterpretation is read below with
            // ?.
            var plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SI, SiteVisitSequence.Previous);
            var plotMeasurementValidation = _Global.PlotMeasurement(PlotMeasurementType.SI, SiteVisitSequence.Current);
            CommentSources.Add(new CommentSource("Plot", "Plot", plotMeasurementValidation, plotMeasurement, string.Empty, -1, SiteVisitSequence));
            CommentSources.Add(new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, plotMeasurementValidation.SuccessionInterpretation,
                plotMeasurement?.SuccessionInterpretation, string.Empty, 0, SiteVisitSequence));
        }

        /// <summary>
        /// The live share of the old tree counts, as a whole percent; blank or unreadable counts
        /// count as 0, and with no trees counted the percent is left as it is.
        /// </summary>
        private void CalculateLivePercent(object sender, EventArgs e)
        {
            // Example: live 6, fallen 2, dead 1 and stumps 3 give a sum of 12, and 6 / 12 * 100 =
            // 50 shows as "50". Negative entries parse as negatives and lower the sum.
            var live = TryParseToInt(_tbOldTreeLive.Text);
            var sum = live + TryParseToInt(_tbOldTreeFallen.Text) + TryParseToInt(_tbOldTreeDead.Text) + TryParseToInt(_tbOldTreeStumps.Text);
            if (sum > 0)
            {
                // Math.Round rounds halves to even, so 1 live of 8 gives 12.5 and shows "12". With
                // 1 of 3, 33.33 shows "33".
                _tbPercentOldLiveTrees.Text = ((int)Math.Round((Convert.ToSingle(live) / Convert.ToSingle(sum)) * 100)).ToString();
            }
        }

        private static int TryParseToInt(string value)
        {
            // Whitespace-only text, decimals such as "5.0" and numbers beyond int range all fail
            // to parse and count as 0.
            return int.TryParse(value, out var result) ? result : 0;
        }
    }
}
