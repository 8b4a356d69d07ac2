/*
 * Shows and edits the succession interpretation held on the SI plot measurement for the form's
 * site visit sequence. On load the record is fetched from the global state, the combo boxes get
 * their lookup lists, two comment sources are registered, and then every input is bound to that
 * one record. Metadata is applied per control, and each label takes the same metadata object as
 * the input it captions. Leaving any of the four old-tree count boxes recomputes the percentage of
 * old live trees, and saving, validating, dirtiness and instance ids all follow the loaded record
 * or the SI measurement.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Mobile.UI.Metadata.Ecology;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Mobile.UI.Forms.Ecology {
    /// <summary>
    /// Form representing a Succession.
    /// </summary>
    public partial class FormSuccession : ToggleForm{
        /// <summary>
        /// Used as both the key and the display name of the second comment source registered in
        /// SetupComments.
        /// </summary>
        private const string _COMMENTS_LABEL = "Succession Interpretation";
        private const string _NO_DATA = "There is no succession record for this site visit plot measurement";
        #region FormLoad

        /// <summary>
        /// Initializes a new instance of the <see cref="FormSuccession"/> class.
        /// </summary>
        public FormSuccession() : base() {
            // The parameterless path builds the controls directly; the injected constructor below
            // leaves control creation to Initialize.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormSuccession"/> class.
        /// </summary>
        /// <param name="domainProcessor">The domain processor.</param>
        /// <param name="dataGlobal">The data global.</param>
        /// <param name="global">The global.</param>
        /// <param name="waitCursor">The wait cursor.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="validator">The validator.</param>
        /// <param name="lookupCache">The look up cache.</param>
        /// <param name="viewMetadataProvider">The view metadata provider.</param>
        /// <param name="activeView">The active view.</param>
        /// <param name="undo">The undo.</param>
        /// <param name="viewMappingProvider">The view mapping provider.</param>
        /// <param name="viewInfo">The view info.</param>
        /// <param name="validationResult">The validation result.</param>
        /// <param name="siteVisitSequence">The site visit sequence.</param>
        public FormSuccession(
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
            ViewInfo viewInfo ,
            ValidationResult validationResult,
            SiteVisitSequence? siteVisitSequence)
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
            viewInfo,
            validationResult,
            siteVisitSequence
            ){
        }
        #region Initialization
        /// <summary>
        /// Method that initializes the Succession form
        /// </summary>
        private void Init()
        {

            // Each of the four factor combo boxes gets its own NullableValues("Disturbance") call
            // rather than one shared list variable. This runs before SetBindings, so the lists are
            // in place when the combo boxes are bound.
            var factorList1 = _LookupCache.NullableValues("Disturbance");
            this._cbFactors1.DataSource = factorList1;

            var factorList2 = _LookupCache.NullableValues("Disturbance");
            this._cbFactors2.DataSource = factorList2;

            var factorList3 = _LookupCache.NullableValues("Disturbance");
            this._cbFactors3.DataSource = factorList3;

            var factorList4 = _LookupCache.NullableValues("Disturbance");
            this._cbFactors4.DataSource = factorList4;
            this._cbStructuralStages.DataSource = _LookupCache.NullableValues("StructuralStages");

            // The same handler is attached to all four count boxes, so leaving any one of them
            // recomputes the percentage from the current text of all four.
            _tbOldTreeLive.LostFocus += new EventHandler(CalculateLivePercent);
            _tbOldTreeFallen.LostFocus += new EventHandler(CalculateLivePercent);
            _tbOldTreeDead.LostFocus += new EventHandler(CalculateLivePercent);
            _tbOldTreeStumps.LostFocus += new EventHandler(CalculateLivePercent);
        }


        #endregion

        #endregion

        #region StanderdMethods

        /// <summary>
        /// Called on Load process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnLoad(object sender, EventArgs e)
        {
            // The order matters: the record is loaded before Init, SetupComments and SetBindings.
            // SetupComments and SetBindings both read the loaded record or the SI measurements.
            this.PreOnLoad();

            base.OnLoad(sender, e);

            // This may be null for the sequence shown. SetBindings, InstanceIds and IsDirty each
            // check for that.
            this.Succession = _Global.PlotMeasurement(PlotMeasurementType.SI, SiteVisitSequence).SuccessionInterpretation;

            this.Init();
            SetupComments();
            this.SetBindings();


            //Set toggling statuses
            var toggleStatus = string.Empty;
            // A toggle hint appears only for a form without an instance id on a site visit that is
            // not the establishment visit. Otherwise the label is cleared to an empty string.
            if (!_InstanceId.HasValue && !_Global.IsCurrentSiteVisitEstablishment)
            {
                // The hint names the other sequence. Viewing Previous gives "F10-Toggle :
                // Current", and viewing Current gives "F10-Toggle : Previous".
                toggleStatus = "F10-Toggle : " + (SiteVisitSequence != SiteVisitSequence.Current ? "Current" : "Previous");
            }
            this._lblToggleStatus.Text = toggleStatus;

            this.PostOnLoad();
        }

        /// <summary>
        /// Called on OnValidate - validates the current data.
        /// </summary>
        /// <returns></returns>
        protected override bool OnValidate() {
            // Validates the whole SI plot measurement with a null second argument, and returns the
            // result of that call unchanged.
            bool results = _Global.ValidatePlotMeasurement(PlotMeasurementType.SI, null);
            return results;
        }

        /// <summary>
        /// Called on Esc
        /// </summary>
        /// <returns></returns>
        protected override bool OnEsc() {
            // The base handling runs first. The form then always reports the key as handled after
            // asking the view manager for the home view or the validation results.
            base.OnEsc();

            this.ViewManager.ShowHomeOrValidationResults();


            return true;
        }

        /// <summary>
        /// Called on On.Save - save the current data.
        /// </summary>
        /// <returns></returns>
        protected override bool OnSave()
        {
            // Saves the whole SI plot measurement, not just the succession record, and returns the
            // global's success flag as is.
            bool success = _Global.SavePlotMeasurement(PlotMeasurementType.SI, null);
            return success;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected override void Initialize() {
            // The controls are created before base.Initialize runs, so any base setup that touches
            // them finds them present.
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Setup bindings for all controls on the form.
        /// </summary>
        public void SetBindings()
        {
            // With no succession record, no control is bound and the inputs keep their designer
            // defaults, such as "-" in the count boxes.
            if (Succession != null)
            {
                // Tracking is off while the controls attach to the record and back on afterwards,
                // so writes made while binding fall outside tracking. Any Bind call added to this
                // method must stay between the two calls.
                this.Succession.TrackingOff();

                // All controls share this one BindingSource over the single record.
                var succession = new BindingSource { DataSource = this.Succession };

                this._cbFactors1.Bind(succession);
                this._cbFactors2.Bind(succession);
                this._cbFactors3.Bind(succession);
                this._cbFactors4.Bind(succession);

                this._tbPreviousSpp1.Bind(succession);
                this._tbPreviousSpp2.Bind(succession);

                this._tbCurrentSpp1.Bind(succession);
                this._tbCurrentSpp2.Bind(succession);

                //Coarse Woody Debris
                this._btnTreeHarvesting.Bind(succession);
                this._btnSnags.Bind(succession);
                this._btnSnagsCWD.Bind(succession);
                this._btnCanopyGap.Bind(succession);

                //Old Growth 
                this._tbOldTreeLive.Bind(succession);
                this._tbOldTreeFallen.Bind(succession);
                this._tbOldTreeDead.Bind(succession);
                this._tbOldTreeStumps.Bind(succession);
                this._cbStructuralStages.Bind(succession);
                this._tbPercentOldLiveTrees.Bind(succession);
                this._cbStructuralStages.Bind(succession);
                this._btnOldGrowthForest.Bind(succession);
                this._btnSuccessionalStability.Bind(succession);
                this._btnTreeAge.Bind(succession);
                this._btnTreeSize.Bind(succession);
                this._btnVerticalStructures.Bind(succession);
                //Comments
                this._tbComments.Bind(succession);

                this.Succession.TrackingOn();
            }
        }

        /// <summary>
        /// Applies the form metadata to all controls on the form.
        /// </summary>
        protected override void SetMetadata() {
            // The cast fails with an InvalidCastException if the base supplies metadata of any
            // type other than FormSuccessionMetadata.
            base.SetMetadata();

            FormSuccessionMetadata data = (FormSuccessionMetadata)this._Metadata;
            #region Factors

            this._cbFactors1.SetMetadata(data.CbFactors1);
            this._cbFactors2.SetMetadata(data.CbFactors2);
            this._cbFactors3.SetMetadata(data.CbFactors3);
            this._cbFactors4.SetMetadata(data.CbFactors4);

            // Each factor label takes its combo box's metadata, so one metadata entry drives both
            // the caption and the input.
            this._lblFactor1.SetMetadata(data.CbFactors1);
            this._lblFactor2.SetMetadata(data.CbFactors2);
            this._lblFactor3.SetMetadata(data.CbFactors3);
            this._lblFactor4.SetMetadata(data.CbFactors4);

            #endregion

            #region TreeSppSucession

            this._lblFactorsInfluencing.SetMetadata(data.LblFactorsInfluencing);
            this._lblPrevious.SetMetadata(data.LblPrevious);
            this._lblCurrent.SetMetadata(data.LblCurrent);

            this._tbCurrentSpp1.SetMetadata(data.TbCurrentSpp1);
            this._lblCurrentSpp1.SetMetadata(data.TbCurrentSpp1);
            this._tbCurrentSpp2.SetMetadata(data.TbCurrentSpp2);
            this._lblCurrentSpp2.SetMetadata(data.TbCurrentSpp2);

            this._tbPreviousSpp1.SetMetadata(data.TbPreviousSpp1);
            this._lblPreviousSpp1.SetMetadata(data.TbPreviousSpp1);
            this._tbPreviousSpp2.SetMetadata(data.TbPreviousSpp2);
            this._lblPreviousSpp2.SetMetadata(data.TbPreviousSpp2);
            #endregion

            #region Coarse Woody Debris

            this._lblTreeHarvesting.SetMetadata(data.BtnTreeHarvesting);
            this._btnTreeHarvesting.SetMetadata(data.BtnTreeHarvesting);

            this._lblSnags.SetMetadata(data.BtnSnags);
            this._btnSnags.SetMetadata(data.BtnSnags);

            this._lblSnagsCWD.SetMetadata(data.BtnSnagsCoarseWoodyDebrisRating);
            this._btnSnagsCWD.SetMetadata(data.BtnSnagsCoarseWoodyDebrisRating);

            this._lblCanopyGap.SetMetadata(data.BtnCanopyGaps);
            this._btnCanopyGap.SetMetadata(data.BtnCanopyGaps);
            #endregion

            #region Old Tree Growth

            //Bind control to metadata

            this._lblStructuralStages.SetMetadata(data.CbStructuralStages);
            this._cbStructuralStages.SetMetadata(data.CbStructuralStages);

            this._lblTreeHarvesting.SetMetadata(data.BtnTreeHarvesting);
            this._btnTreeHarvesting.SetMetadata(data.BtnTreeHarvesting);

            this._lblSnags.SetMetadata(data.BtnSnags);
            this._btnSnags.SetMetadata(data.BtnSnags);

            this._lblSnagsCWD.SetMetadata(data.BtnSnagsCoarseWoodyDebrisRating);
            this._btnSnagsCWD.SetMetadata(data.BtnSnagsCoarseWoodyDebrisRating);

            this._lblOldTreeLive.SetMetadata(data.TbOldTreeLive);
            this._tbOldTreeLive.SetMetadata(data.TbOldTreeLive);

            this._lblOldTreeFallen.SetMetadata(data.TbOldTreeFallen);
            this._tbOldTreeFallen.SetMetadata(data.TbOldTreeFallen);

            this._lblOldTreeDead.SetMetadata(data.TbOldTreeDead);
            this._tbOldTreeDead.SetMetadata(data.TbOldTreeDead);

            this._lblOldTreeStumps.SetMetadata(data.TbOldTreeStumps);
            this._tbOldTreeStumps.SetMetadata(data.TbOldTreeStumps);

            this._lblPercentOldLiveTrees.SetMetadata(data.TbPercentLivingOldTrees);
            this._tbPercentOldLiveTrees.SetMetadata(data.TbPercentLivingOldTrees);

            this._lblStructuralStages.SetMetadata(data.CbStructuralStages);
            this._cbStructuralStages.SetMetadata(data.CbStructuralStages);

            this._lblOldGrowthForest.SetMetadata(data.BtnOldGrowthForest);
            this._btnOldGrowthForest.SetMetadata(data.BtnOldGrowthForest);

            this._lblTreeAge.SetMetadata(data.BtnTreeAge);
            this._btnTreeAge.SetMetadata(data.BtnTreeAge);

            this._btnTreeSize.SetMetadata(data.BtnTreeSize);
            this._lblTreeSize.SetMetadata(data.BtnTreeSize);

            this._lblSuccessionalStability.SetMetadata(data.BtnSuccessionalStability);
            this._btnSuccessionalStability.SetMetadata(data.BtnSuccessionalStability);

            this._lblVerticalStructures.SetMetadata(data.BtnVerticalStructure);
            this._btnVerticalStructures.SetMetadata(data.BtnVerticalStructure);

            this._lblOldTreeCounts.SetMetadata(data.LblOldTreeCounts);

            #endregion

            this._lblTreeSPPSuccession.SetMetadata(data.LblTreeSppSuccession);

            this._lblComments.SetMetadata(data.TbComments);
            this._tbComments.SetMetadata(data.TbComments);

            //Structural Stages
            this._cbStructuralStages.SetMetadata(data.CbStructuralStages);
            this._lblStructuralStages.SetMetadata(data.CbStructuralStages);

            this._lblToggleStatus.SetMetadata(data.LblToggleStatus);

        }

        /// <summary>
        /// Setups the comments.
        /// </summary>
        private void SetupComments()
        {
            // Comment sources pair the Current measurement with the Previous one regardless of
            // which sequence the form shows. The form's own sequence is passed as the last
            // argument.
            PlotMeasurement plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SI, SiteVisitSequence.Previous);
            PlotMeasurement plotMeasurementValidation = _Global.PlotMeasurement(PlotMeasurementType.SI, SiteVisitSequence.Current);
            // The plot-level source has an empty string and -1 in the positions where the
            // succession source has an empty string and 0.
            CommentSources.Add(new CommentSource("Plot", "Plot", plotMeasurementValidation, plotMeasurement, string.Empty, -1 , SiteVisitSequence));
            // When there is no previous SI measurement, the previous side of this source is null
            // rather than an error. The current side is read straight from the Current
            // measurement.
            CommentSources.Add(new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, _Global.PlotMeasurement(PlotMeasurementType.SI,SiteVisitSequence.Current).SuccessionInterpretation, plotMeasurement != null ? plotMeasurement.SuccessionInterpretation : null, string.Empty, 0, SiteVisitSequence));
        }
        #region CalculatedNonCalculated

        /// <summary>
        /// Recomputes the percentage as round(live / (live + fallen + dead + stumps) * 100). For
        /// example, live 3, fallen 1, dead 0, stumps 1 gives 3/5*100 = 60, and live 2 with one
        /// fallen gives 66.67, which rounds to 67.
        /// </summary>
        private void CalculateLivePercent(object sender, EventArgs e) {
            int resultValue = 0;
            // Blank, "-" (the designer default), non-numeric or out-of-range text all count as 0.
            var oldTreeLive = this.TryParseToInt(_tbOldTreeLive.Text, 0);
            var olfFallen = this.TryParseToInt(_tbOldTreeFallen.Text, 0);
            var oldTreeDead = TryParseToInt(_tbOldTreeDead.Text, 0);
            var oldTreeStumps = TryParseToInt(_tbOldTreeStumps.Text, 0);

            var sum = oldTreeLive + olfFallen + oldTreeDead + oldTreeStumps;

            // When every count is 0 or unparsable, the sum is 0. The division is skipped, and the
            // percentage box keeps whatever text it already had instead of being cleared.
            if (sum > 0) {
                // The division is done in single precision, and Math.Round rounds halves to the
                // even integer. For example, 1 live out of 8 gives 12.5, which becomes 12.
                resultValue = (int)Math.Round((Convert.ToSingle(oldTreeLive) / Convert.ToSingle(sum)) * 100);
                // The result is written to the control's Text. Any update to the record goes
                // through that control's binding.
                _tbPercentOldLiveTrees.Text = resultValue.ToString();
            }
        }

        /// <summary>
        /// Returns defaultValue whenever int.Parse throws, which covers null, empty, badly
        /// formatted and overflowing input. It never returns anything else for bad text.
        /// </summary>
        private int TryParseToInt(string value, int defaultValue) {
            int result = 0;
            try {
                result = int.Parse(value);
            } catch (Exception) {
                result = defaultValue;
            }
            return result;
        }
        #endregion
        #endregion

        /// <summary>
        /// This form always offers comments.
        /// </summary>
        public override bool CanShowComments
        {
            get { return true; }
        }

        public override string CommentsTitleText
        {
            get { return "Succession Interpretation Comments"; }
        }

        /// <summary>
        /// Yields no ids when the record is missing, and exactly one id, the record's own, when it
        /// is loaded.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                List<Guid> sids = new List<Guid>();
                if (this.Succession != null)
                {
                    sids.Add(this.Succession.Id);
                }
                return sids;
            }
        }

        /// <summary>
        /// The form is dirty if the record itself or its TreeSpecies or Disturbances collections
        /// need saving. With no record loaded it is never dirty.
        /// </summary>
        protected override bool IsDirty
        {
            get
            {
                bool result = false;

                if (this.Succession != null)
                {
                    result = this.Succession.MustSave || this.Succession.TreeSpecies.MustSave || this.Succession.Disturbances.MustSave;
                }
                return result;
            }
        }
        /// <summary>
        /// Gets or sets the succession interpretation.
        /// </summary>
        /// <value>The succession interpretation.</value>
        private SuccessionInterpretation Succession { get; set; }

        /// <summary>
        /// A fixed name for this view, "Succession".
        /// </summary>
        public override string View
        {
            get { return "Succession"; }
        }
    }
}
