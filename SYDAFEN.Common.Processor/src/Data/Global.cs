/*
 * Holds the editing state for one site visit as lazily filled caches, each keyed by
 * SiteVisitSequence and often also by PlotMeasurementType or PlotCategory. The caches cover plot
 * measurements, plot clusters, transects, headers, navigation, walk-throughs, trees and the
 * calibration call. Each getter asks the domain processor on first use and keeps the result, often
 * with change tracking switched off so freshly loaded data does not read as dirty. Assigning a new
 * SiteVisitId drops every cache and copies the visit's metadata into the shared IDataGlobal.
 * Callers check MustSave, then run Validate, which also fills defaults such as dates, then Save or
 * the section Save methods. The selected tree and its log, damage and loss selection are kept here
 * as well, changed through SetTreeDetail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Constants;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Tool;

namespace SYDAFEN.Common.Processor.Data
{
    /// <summary>
    /// Per-visit editing state. Data is loaded on demand per visit sequence, defaults are applied
    /// during validation, and only changed sets are saved.
    /// </summary>
    public class Global : IGlobal
    {
        /// <summary>
        /// Published from the SiteVisit getter when a visit is found whose id differs from the one
        /// IDataGlobal holds.
        /// </summary>
        private readonly ISiteVisitChanged _siteVisitChanged;
        /// <summary>
        /// Backing field for the lazily resolved DomainProcessor property. Several members call
        /// this field directly instead of the property, so there it is non-null only once the
        /// property has resolved it.
        /// </summary>
        private IDomainProcessor _domainProcessor;
        /// <summary>
        /// Backing field for SiteVisitId. Only the setter changes it, and any change clears every
        /// per-visit cache first.
        /// </summary>
        private Guid? _siteVisitId;

        /// <summary>
        /// The selected tree. SetTreeDetail is the only writer, so changing it always resets the
        /// log, damage and loss selection.
        /// </summary>
        private TreeDetailVm _treeDetail;
        /// <summary>
        /// The full loaded tree list for the visit. The TreeDetails getter may hand out a filtered
        /// copy, but this field always holds the unfiltered collection.
        /// </summary>
        private IIdSelfTrackingCollection<TreeDetailVm> _treeDetails;
        private IValidator _validator;

        /// <summary>
        /// Header view models per sequence. GcHeaderVm writes the same instances into this map, so
        /// a ground-call header and the plain header are one object.
        /// </summary>
        private Dictionary<SiteVisitSequence, VriHeaderVm> _vriHeaderVm;
        private Dictionary<SiteVisitSequence, GcHeaderNavVm> _gcHeaderVm;

        private IdSelfTrackingCollection<AccessNote> _accessNotes;

        private readonly IDataGlobal _dataGlobal;

        /// <summary>
        /// Navigation view models per sequence, shared with GcHeaderVm in the same way as the
        /// header map.
        /// </summary>
        private Dictionary<SiteVisitSequence, SiteNavigationVm> _siteNavigationVm;
        private Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<WalkThruVm>> _walkThruVms;
        private Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<Transect>> _transects;
        /// <summary>
        /// Forward map from sequence to visit id. Once filled it always has Current, Previous and
        /// QualityAssurance as keys, with null for a sequence that has no visit.
        /// </summary>
        private Dictionary<SiteVisitSequence, Guid?> _siteVisitIdLookup;
        /// <summary>
        /// Reverse of the forward map, built on first use from its non-null entries only.
        /// </summary>
        private Dictionary<Guid, SiteVisitSequence> _siteVisitSequenceLookup;
        /// <summary>
        /// Up to the first three visit ids from the domain processor, in sequence order.
        /// </summary>
        private List<Guid> _siteVisitIds;
        private Transect _currentTransect;
        /// <summary>
        /// Clusters grouped first by sequence, then by category. PlotClusters returns the Current
        /// entry of this map itself, so adding to it changes the cache.
        /// </summary>
        private Dictionary<SiteVisitSequence, Dictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>>> _plotClusters;
        private readonly IDomainMetadataRepository _domainMetadataRepository;
        private SiteVisit _siteVisit;
        private Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, VegetativeLayerSummaryVm>> _vegetativeLayerSummaryVm;
        private readonly IViewMappingProvider _viewMappingProvider;
        /// <summary>
        /// The only plot measurement cache, keyed by type and then sequence. It is readonly and
        /// emptied with Clear on a visit change, so references to the outer dictionary stay valid.
        /// </summary>
        private readonly Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>> _plotMeasurements = new Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>>();
        public Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>> PlotMeasurements => _plotMeasurements;

        private Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, VegetativePlotItemVmCollection>> _vegetativePlotItems;
        private Dictionary<SiteVisitSequence, RangeMeasurement> _rangeMeasurements;
        private Dictionary<SiteVisitSequence, RangeMicroPlotVmCollection> _rangeMicroPlotVms;
        private CalibrationCall _calibrationCall;
        /// <summary>
        /// Static, so every instance of this class shares the lock that guards the tree list load.
        /// </summary>
        private static readonly object LockObj = new object();
        private readonly IMapper _mapper;
        private ILookupCache _lookupCache;
        /// <summary>
        /// Ocular layer view models for the calibration call. Every read after the first re-sorts
        /// them.
        /// </summary>
        private OcularLayerVmCollection _ocularLayerVms;

        /// <summary>
        /// ValidationResults is created here once and kept across visit changes. It is emptied only
        /// when SiteVisitId is set to null.
        /// </summary>
        public Global(IActiveView activeView, IDataGlobal dataGlobal, IDomainMetadataRepository domainMetadataRepository, IViewMappingProvider viewMappingProvider, IMapper mapper,  ISiteVisitChanged siteVisitChanged)
        {
            ValidationResults = new IdSelfTrackingCollection<ValidationResult>();

            _dataGlobal = dataGlobal;
            _domainMetadataRepository = domainMetadataRepository;
            _viewMappingProvider = viewMappingProvider;
            _mapper = mapper;
            // Each active view change runs OnActiveViewChange, which clears CurrentTransect.
            activeView.Subscribe(OnActiveViewChange);
            _siteVisitChanged = siteVisitChanged;
        }

        /// <summary>
        /// The new tree is not added to TreeDetails here. It is numbered against that list at the
        /// given index and, when no tree is selected yet, becomes the selected one.
        /// </summary>
        public TreeDetailVm NewTreeDetailVm(PlotMeasurementType plotMeasurementType, int index)
        {
            var tvm = new TreeDetailVm();
            InitializeTreeDetailVm(plotMeasurementType, TreeDetails, index, tvm);
            return tvm;
        }

        /// <summary>
        /// Only current-visit trees are used, and trees with no Number are skipped. For example,
        /// numbers 1, 2, 2 and null on the plot give 1 and 2.
        /// </summary>
        public IEnumerable<int> PlotTreeNumbers(Guid plotId)
        {
            return SiteVisitTreeDetails(SiteVisitSequence.Current).Where(td => td.PlotId == plotId && td.Number != null).Select(td => td.Number.Value).Distinct();
        }

        public SiteVisitPurpose? SiteVisitPurpose => _dataGlobal.SiteVisitPurpose;

        public int? TreePlotNumber { get; set; }
        public Guid? TreePlotId { get; set; }
        public bool ExportingGroundCallJson { get; set; }

        /// <summary>
        /// With no plotMeasurementType, the tree keeps whatever PlotMeasurementId and PlotId it
        /// already has. Otherwise both come from the current plot measurement for TreePlotNumber,
        /// which is created if missing.
        /// </summary>
        public void InitializeTreeDetailVm(PlotMeasurementType? plotMeasurementType, IIdSelfTrackingCollection<TreeDetailVm> treeDetails, int index, TreeDetailVm treeDetail)
        {
            // Tracking stays off while defaults are written, so a new tree is not dirty until the
            // user edits it.
            treeDetail.TrackingOff(); 
            if (plotMeasurementType.HasValue)
            {
                treeDetail.PlotMeasurementType = plotMeasurementType.Value;
            }

            if (plotMeasurementType.HasValue)
            {
                // Loading a tree measurement here may itself update TreePlotNumber and TreePlotId.
                // The result is dereferenced right away, so a null from the domain processor
                // throws.
                var pm = PlotMeasurement(plotMeasurementType.Value, SiteVisitSequence.Current, TreePlotNumber);
                treeDetail.PlotMeasurementId = pm.Id;
                treeDetail.PlotId = pm.PlotId;
            }

            // The number is worked out before any id is set, because GetTreeId below needs it.
            var number = DomainProcessor.NextTreeNumber(treeDetail.PlotMeasurementId, treeDetails, index);
                                    
            treeDetail.SiteVisitId = SiteVisitId.Value;
            treeDetail.TreeDetailId = Guid.NewGuid();
            // PlotId and TreeMeasurementId must already be set, because .Value throws on null. The
            // same holds for SiteVisitId above.
            treeDetail.TreeId = DomainProcessor.GetTreeId(number, treeDetail.PlotId.Value, treeDetail.PlotMeasurementId, treeDetail.TreeMeasurementId.Value);
            treeDetail.Number = number;
            // Every new tree starts with the DOES_NOT_APPLY crown class, whatever the site
            // purpose.
            treeDetail.CrownClass = StringConstants.DOES_NOT_APPLY;

            if (_dataGlobal.SitePurpose.IsGroundCall())
            {
                // Ground-call trees also start with extant stance "L S".
                treeDetail.TreeExtantStance = "L S";
            }

            treeDetail.TrackingOn();
            // A placeholder is set after tracking is back on.
            treeDetail.IsPlaceHolder = true;

            // The first initialized tree becomes the selected tree only when none is selected.
            if (TreeDetail == null)
            {
                SetTreeDetail(treeDetail);
            }
        }

        /// <summary>
        /// Needs a selected tree. With nothing to clear, postClearAction runs at once on the
        /// calling thread. Otherwise the user answers Yes or No. Yes queues the clearing, and then
        /// postClearAction, on the control's message loop through BeginInvoke, so both run after
        /// this method returns. No restores prevMode only when a cancelAction was passed.
        /// </summary>
        public void HandleZmodeChange(Control c, string prevMode, Action postClearAction, Action cancelAction)
        {
            var elementsToClear = String.Empty;
            // For example, loss plus damages gives "Loss, Damages, ", and the trailing separator
            // is trimmed below. Logs alone gives "Logs/Net-Factors" with nothing to trim.
            if (TreeDetail.TreeLossIndicators.Any()) elementsToClear += "Loss, ";
            if (TreeDetail.TreeDamages.Any()) elementsToClear += "Damages, ";
            if (TreeDetail.LogAssessments.Any()) elementsToClear += "Logs/Net-Factors";

            // An empty string means the tree has no loss, damage or log entries, so no question is
            // asked.
            if (elementsToClear.Length == 0)
            {
                if (postClearAction != null) postClearAction();
            }
            else
            {
                if (elementsToClear.EndsWith(", "))
                    elementsToClear = elementsToClear.Substring(0, elementsToClear.Length - 2);

                // Yes is the default button, so pressing Enter clears the entries.
                if (MessageBox.Show(string.Format("'Z' trees don't have loss, damage or logs.\r\nDo you want to clear existing {0} for this tree?", elementsToClear), "SYDAFEN", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // calling using invoke here because
                    // for some reason the md segments will check it, and then lose the bindings, resulting in didn't clear md segments           
                    c.BeginInvoke(new Action(() =>
                    {
                        // The selected log, loss and damage are cleared along with the tree's
                        // three collections, so the selection no longer points at removed entries.
                        LogAssessment = null;
                        TreeLossIndicator = null;
                        TreeDamage = null;
                        TreeDetail.TreeDamages.Clear();
                        TreeDetail.LogAssessments.Clear();
                        TreeDetail.TreeLossIndicators.Clear();
                        if (postClearAction != null)
                        {
                            postClearAction();
                        }
                    }));
                }
                else
                {
                    if (cancelAction != null)
                    {
                        // The previous mode is restored before the cancel action is queued on the
                        // control.
                        TreeDetail.MeasurementAnomaly = prevMode;
                        c.BeginInvoke(cancelAction);
                    }
                }
            }
        }

        /// <summary>
        /// Always the Current sequence. A missing measurement is created.
        /// </summary>
        public PlotMeasurement CurrentPlotMeasurement(PlotMeasurementType plotMeasurementType, int? plotNumber)
        {
            return PlotMeasurement(plotMeasurementType, SiteVisitSequence.Current, plotNumber);
        }

        /// <summary>
        /// Creates the measurement when neither the cache nor the domain processor has it.
        /// </summary>
        public PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence, int? plotNumber)
        {
            return PlotMeasurement(plotMeasurementType, siteVisitSequence, plotNumber, true);
        }

        /// <summary>
        /// Only measurements already in the cache are searched. Nothing is loaded, so an id that
        /// has not been fetched yet returns null.
        /// </summary>
        public PlotMeasurement PlotMeasurement(Guid plotMeasurementId)
        {
            // Searches every type and sequence. A duplicate id throws.
            return PlotMeasurements.SelectMany(type => type.Value).SelectMany(sv => sv.Value).SingleOrDefault(pm => pm.Id == plotMeasurementId);
        }

        /// <summary>
        /// Never calls the domain processor or IsValid. It only makes sure the cache slot exists
        /// and returns that live collection, which may be empty. A null sequence means Current.
        /// </summary>
        public IEnumerable<PlotMeasurement> PlotMeasurementsNoCreate(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence)
        {
            if (!siteVisitSequence.HasValue)
            {
                siteVisitSequence = SiteVisitSequence.Current;
            }

            if (!PlotMeasurements.ContainsKey(plotMeasurementType))
            {
                PlotMeasurements.Add(plotMeasurementType, new Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>());
            }

            if (!PlotMeasurements[plotMeasurementType].ContainsKey(siteVisitSequence.Value))
            {
                PlotMeasurements[plotMeasurementType][siteVisitSequence.Value] = new IdSelfTrackingCollection<PlotMeasurement>();
            }

            return PlotMeasurements[plotMeasurementType][siteVisitSequence.Value];
        }

        /// <summary>
        /// Passes createIfMissing false, so a measurement that already exists can still be loaded
        /// and cached, but none is created.
        /// </summary>
        public PlotMeasurement PlotMeasurementNoCreate(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence, int? plotNumber)
        {
            return PlotMeasurement(plotMeasurementType, siteVisitSequence, plotNumber, false);
        }

        public bool IsValid(SiteVisitSequence siteVisitSequence)
        {
            // Current is always valid. Any other sequence is rejected on an establishment visit.
            // QualityAssurance is accepted only when the visit purpose is quality assurance. For
            // example, Previous on a remeasurement visit is valid, but Previous on an
            // establishment visit is not.
            return (siteVisitSequence == SiteVisitSequence.Current || !SiteVisitPurpose.IsEstablishment()) && (siteVisitSequence != SiteVisitSequence.QualityAssurance || SiteVisitPurpose.IsQualityAssurance());
        }

        /// <summary>
        /// A null sequence means Current, and an invalid sequence returns null without touching the
        /// cache. The domain processor is asked only when a plot number is given and not cached, or
        /// when nothing of this type and sequence is cached. For example, with plot 1 cached,
        /// asking for plot 2 loads it, while asking with a null number returns plot 1.
        /// </summary>
        public PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence, int? plotNumber, bool createIfMissing)
        {
            PlotMeasurement pm = null;

            if (!siteVisitSequence.HasValue)
            {
                siteVisitSequence = SiteVisitSequence.Current;
            }

            if (IsValid(siteVisitSequence.Value))
            {
                if (!PlotMeasurements.ContainsKey(plotMeasurementType))
                {
                    PlotMeasurements.Add(plotMeasurementType, new Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>());
                }

                if (!PlotMeasurements[plotMeasurementType].ContainsKey(siteVisitSequence.Value))
                {
                    PlotMeasurements[plotMeasurementType][siteVisitSequence.Value] = new IdSelfTrackingCollection<PlotMeasurement>();
                }

                // if there's no PlotMeasurement for this request - go and grab it from the db

                if (plotNumber != null && PlotMeasurements[plotMeasurementType][siteVisitSequence.Value].All(m => m.PlotNumber != plotNumber)
                    || !PlotMeasurements[plotMeasurementType][siteVisitSequence.Value].Any())
                {
                    // Null when the measurement does not exist and createIfMissing is false. In
                    // that case nothing is cached and the next call asks again.
                    pm = DomainProcessor.PlotMeasurement(plotMeasurementType, siteVisitSequence, plotNumber, createIfMissing);

                    if (pm != null)
                    {
                        // TreePlotNumber and TreePlotId follow the last tree measurement loaded.
                        // InitializeTreeDetailVm and UpdateInOutCalculatorPlotParameters read
                        // them.
                        if (plotMeasurementType.IsTreePlotMeasurement())
                        {
                            TreePlotNumber = pm.PlotNumber;
                            TreePlotId = pm.PlotId;
                        }

                        // Once added, later requests for the same plot number come from the cache.
                        var pmCache = PlotMeasurements[plotMeasurementType][siteVisitSequence.Value];

						// prevent flagging parent collection dirty
						var mustReset = !pm.IsDirty;

	                    // A measurement that is already dirty is added with tracking left on, so
	                    // the add counts as a change like any other.
	                    if (mustReset)
	                    {
		                    pmCache.TrackingOff();
	                    }

                        pmCache.Add(pm);

	                    if (mustReset)
	                    {
							pmCache.TrackingOn();
	                    }
                    }
                }
                else
                {
                    // With a null plotNumber, any cached entry matches, and the first one cached is
                    // returned.
                    pm = PlotMeasurements[plotMeasurementType][siteVisitSequence.Value].FirstOrDefault(m => !plotNumber.HasValue || m.PlotNumber == plotNumber);
                }
            }

            // Null when the sequence is invalid or nothing could be loaded.
            return pm;
        }

        /// <summary>
        /// Loaded once per visit. The cast to the concrete collection type throws
        /// InvalidCastException if the domain processor returns another implementation.
        /// </summary>
        public SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<AccessNote> AccessNotes 
        { 
            get
            {
                return _accessNotes ?? (_accessNotes = (IdSelfTrackingCollection<AccessNote>)DomainProcessor.AccessNotes);
            }
        }

        /// <summary>
        /// Returns the cached dictionary itself, not a copy, so adding a category here adds it to
        /// the Current cache.
        /// </summary>
        public IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> PlotClusters
        {
            get { return GetTreePlotClusters(SiteVisitSequence.Current); }
        }

        /// <summary>
        /// Searches every category. A plot id found twice throws.
        /// </summary>
        public PlotClusterVm GetPlotCluster(Guid plotId)
        {
            return PlotClusters.SelectMany(category => category.Value).SingleOrDefault(pc => pc.PlotId == plotId);
        }

        public PlotClusterVm GetAvailableTreePlotCluster(int? plotNumber)
        {
            // With no tree plot category loaded, .Value is null and so is the result.
            return PlotClusters.FirstOrDefault(pc => pc.Key.IsTreePlotCategory()).Value?.FirstOrDefault(pcx => !plotNumber.HasValue || plotNumber == pcx.PlotNumber);
        }

        /// <summary>
        /// Null when the category has no clusters. With a null plotNumber, the first cluster of the
        /// category is returned.
        /// </summary>
        public PlotClusterVm GetPlotCluster(PlotCategory plotCategory, int? plotNumber)
        {
            if (!PlotClusters.ContainsKey(plotCategory))
            {
                return null;
            }

            return PlotClusters[plotCategory].FirstOrDefault(pc => !plotNumber.HasValue || plotNumber == pc.PlotNumber);
        }

        /// <summary>
        /// A new cluster is built from SiteVisit, then numbered, defaulted, validated and added to
        /// the Current cache by CreatePlotCluster.
        /// </summary>
        public PlotClusterVm GetOrCreateTreePlotCluster(PlotCategory plotCategory, int? plotNumber)
        {
            var pc = PlotClusters.ContainsKey(plotCategory) ? PlotClusters[plotCategory].FirstOrDefault(x => !plotNumber.HasValue || plotNumber == x.PlotNumber) : null;

            if (pc == null)
            {
                pc = CreatePlotCluster(plotCategory, SiteVisit, plotNumber);
            }

            return pc;
        }

        /// <summary>
        /// Reading CalibrationCall loads the call for the visit if it is not cached yet.
        /// </summary>
        public OcularLayer Layer(Guid layerId)
        {
            return CalibrationCall.OcularLayers.SingleOrDefault(l => l.Id == layerId);
        }

        /// <summary>
        /// Adds an empty CalibrationRing collection to the Current cache when none exists, so
        /// callers always get a collection they can add to.
        /// </summary>
        public IIdSelfTrackingCollection<PlotClusterVm> GcPlotClusters
        {
            get
            {
                if (!PlotClusters.ContainsKey(PlotCategory.CalibrationRing))
                {
                    PlotClusters.Add(PlotCategory.CalibrationRing, new IdSelfTrackingCollection<PlotClusterVm>());
                }
                return PlotClusters[PlotCategory.CalibrationRing];
            }
        }

        /// <summary>
        /// Null when the Current clusters have no FieldCallBreasthight category.
        /// </summary>
        public IIdSelfTrackingCollection<PlotClusterVm> IpcPlotClusters
        {
            get
            {
                var pca = GetTreePlotClusters(SiteVisitSequence.Current);
                return pca.TryGetValue(PlotCategory.FieldCallBreasthight, out var tmp) ? pca[PlotCategory.FieldCallBreasthight] : null;
            }
        }

        /// <summary>
        /// Loads the Previous visit's clusters the first time. Null when they have no
        /// FieldCallBreasthight category.
        /// </summary>
        public IIdSelfTrackingCollection<PlotClusterVm> IpcPlotClustersPrevious
        {
            get
            {
                var pca = GetTreePlotClusters(SiteVisitSequence.Previous);
                return pca.TryGetValue(PlotCategory.FieldCallBreasthight, out var tmp) ? pca[PlotCategory.FieldCallBreasthight] : null;
            }
        }

        /// <summary>
        /// Only the five categories listed below are considered; others such as CalibrationRing are
        /// never included.
        /// </summary>
        public List<PlotClusterVm> GetVariablePlotClusters(SiteVisitSequence siteVisitSequence)
        {
            var plotClusters = GetTreePlotClusters(siteVisitSequence);
            var variablePlotClusters = new List<PlotClusterVm>();

            if (plotClusters.Any())
            {
                // For example, two FieldCallBreasthight clusters with one variable radius and one
                // fixed MicroPlot give a total of 1, so all three clusters are returned.
                var ipcVrCount = plotClusters.TryGetValue(PlotCategory.FieldCallBreasthight, out var ipcTmp) ? plotClusters[PlotCategory.FieldCallBreasthight].Count(pc => pc.IsVariableRadius) : 0;
                var mpVrCount = plotClusters.TryGetValue(PlotCategory.MicroPlot, out var mpTmp) ? plotClusters[PlotCategory.MicroPlot].Count(pc => pc.IsVariableRadius) : 0;
                var ppVrCount = plotClusters.TryGetValue(PlotCategory.PollingPlot, out var ppTmp) ? plotClusters[PlotCategory.PollingPlot].Count(pc => pc.IsVariableRadius) : 0;
                var rsVrCount = plotClusters.TryGetValue(PlotCategory.RegenerationSurvey, out var rsTmp) ? plotClusters[PlotCategory.RegenerationSurvey].Count(pc => pc.IsVariableRadius) : 0;
                var tapVrCount = plotClusters.TryGetValue(PlotCategory.TreeApproachPoint, out var tapTmp) ? plotClusters[PlotCategory.TreeApproachPoint].Count(pc => pc.IsVariableRadius) : 0;
                var totalVrCount = ipcVrCount + mpVrCount + ppVrCount + rsVrCount + tapVrCount;

                // When any of the five categories holds a variable-radius cluster, all clusters of
                // all five are returned, fixed ones included; a missing category adds none.
                if (totalVrCount > 0)
                {
                    variablePlotClusters.AddRange(plotClusters.ContainsKey(PlotCategory.FieldCallBreasthight) ? plotClusters[PlotCategory.FieldCallBreasthight].ToList() : new List<PlotClusterVm>());
                    variablePlotClusters.AddRange(plotClusters.ContainsKey(PlotCategory.MicroPlot) ? plotClusters[PlotCategory.MicroPlot].ToList() : new List<PlotClusterVm>());
                    variablePlotClusters.AddRange(plotClusters.ContainsKey(PlotCategory.PollingPlot) ? plotClusters[PlotCategory.PollingPlot].ToList() : new List<PlotClusterVm>());
                    variablePlotClusters.AddRange(plotClusters.ContainsKey(PlotCategory.RegenerationSurvey) ? plotClusters[PlotCategory.RegenerationSurvey].ToList() : new List<PlotClusterVm>());
                    variablePlotClusters.AddRange(plotClusters.ContainsKey(PlotCategory.TreeApproachPoint) ? plotClusters[PlotCategory.TreeApproachPoint].ToList() : new List<PlotClusterVm>());
                }
            }

            // Empty when no clusters are loaded or none of the five categories has a
            // variable-radius cluster.
            return variablePlotClusters;
        }

        // key = site visit sequence
        // value = visit ID
        // IDs are not assigned until the page tries to save for the first time, so dynamically take care of that situation
        private void LoadSiteVisitIds()
        {
            // set defaults
            _siteVisitIdLookup = new Dictionary<SiteVisitSequence, Guid?>() { { SiteVisitSequence.Current, null }, { SiteVisitSequence.Previous, null }, { SiteVisitSequence.QualityAssurance, null } };

            // get lookup collection (int = sequence, guid = visitId)
            var siteVisitIds = DomainProcessor.SiteVisitIds;

            // When the domain processor returns null, every sequence stays null and SiteVisitCount
            // becomes 0.
            if (siteVisitIds != null)
            {
                // At most three ids are used, and position i becomes the sequence
                // (SiteVisitSequence)i. If two ids come back, the third sequence stays null and
                // SiteVisitCount becomes 2.
                _siteVisitIds = siteVisitIds.Take(3).ToList();

                for (var i = 0; i < _siteVisitIds.Count; i++)
                {
                    _siteVisitIdLookup[(SiteVisitSequence)i] = _siteVisitIds[i];
                }
            }

            // Counts the sequences that have an id, from 0 to 3.
            _dataGlobal.SiteVisitCount = _siteVisitIdLookup.Count(kvp => kvp.Value != null);
        }

        /// <summary>
        /// Null until LoadSiteVisitIds has found ids for the visit.
        /// </summary>
        public IEnumerable<Guid> SiteVisitIds => _siteVisitIds;

        /// <summary>
        /// Loads the forward map on first use, then builds the reverse map from it.
        /// </summary>
        public SiteVisitSequence GetSiteVisitSequence(Guid siteVisitId)
        {
            if (_siteVisitIdLookup == null)
            {
                LoadSiteVisitIds();
            }

            // build reverse lookup the first time it's requested
            if (_siteVisitSequenceLookup == null)
            {
                // Null ids are skipped. The reverse map is built once and kept until SiteVisitId
                // changes. An id that was unknown at build time throws KeyNotFoundException.
                _siteVisitSequenceLookup = _siteVisitIdLookup.Where(kvp => kvp.Value != null).ToDictionary(kvp => kvp.Value.Value, kvp => kvp.Key);
            }

            return _siteVisitSequenceLookup[siteVisitId];
        }

        /// <summary>
        /// Loads the map on first use. A sequence with no visit yet returns null and does not
        /// throw, because all three sequences are always keys.
        /// </summary>
        public Guid? GetSiteVisitId(SiteVisitSequence siteVisitSequence)
        {
            if (_siteVisitIdLookup == null)
            {
                LoadSiteVisitIds();
            }

            return _siteVisitIdLookup[siteVisitSequence];
        }

        /// <summary>
        /// A null sequence means Current. There is no IsValid check, so any sequence is loaded and
        /// cached once per visit.
        /// </summary>
        public IIdSelfTrackingCollection<Transect> Transects(SiteVisitSequence? siteVisitSequence)
        {
            if (!siteVisitSequence.HasValue)
            {
                siteVisitSequence = SiteVisitSequence.Current;
            }

            if (_transects == null)
            {
                _transects = new Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<Transect>>();
            }

            if (!_transects.ContainsKey(siteVisitSequence.Value))
            {
                var transects = DomainProcessor.Transects(siteVisitSequence.Value).ToIdSelfTrackingCollection(false);
                _transects.Add(siteVisitSequence.Value, transects);
            }

            return _transects[siteVisitSequence.Value];

        }

        /// <summary>
        /// A missing transect of the type gets a placeholder only on Current. Other sequences
        /// return null instead. The result also becomes CurrentTransect, which drops the range
        /// micro plot cache when it changes. SingleOrDefault throws when two transects share the
        /// type.
        /// </summary>
        public Transect Transect(SiteVisitSequence siteVisitSequence, string transectType)
        {
            var transects = Transects(siteVisitSequence);

            // special case to ensure one Range Transect is present to capture site access and directions
            if (transects.All(trans => trans.TransectType != transectType) && siteVisitSequence == SiteVisitSequence.Current)
            {
                var rt = new Transect { TransectType = transectType, SiteVisitId = SiteVisitId.Value };
                rt.IsPlaceHolder = true;
                transects.Add(rt);
            }

            CurrentTransect = _transects[siteVisitSequence].SingleOrDefault(trans => trans.TransectType == transectType);
            return CurrentTransect;
        }

        /// <summary>
        /// Reading this creates the soil plot measurement when none exists.
        /// </summary>
        public IIdSelfTrackingCollection<SoilFeatureAssessment> SoilFeatureAssessments
        {
            get
            {
                return CurrentPlotMeasurement(PlotMeasurementType.SoilPlot, null).SoilFeatureAssessments;
            }
        }

        /// <summary>
        /// Each location gets at most one placeholder. For example, asking for "P" twice when it is
        /// absent adds one placeholder and returns it both times.
        /// </summary>
        public SoilFeatureAssessment SoilFeatureAssessment(SiteVisitSequence siteVisitSequence, string measurementLocation)
        {
            var plotMeasurement = PlotMeasurement(PlotMeasurementType.SoilPlot, siteVisitSequence, null);

            // A missing location gets a placeholder, added with tracking off so the soil plot is
            // not marked dirty.
            if (plotMeasurement.SoilFeatureAssessments.All(sfa => sfa.MeasurementLocation != measurementLocation))
            {
                var sfa = new SoilFeatureAssessment
                {
                    PlotMeasurementId = PlotMeasurement(PlotMeasurementType.SoilPlot, siteVisitSequence, null).Id,
                    MeasurementLocation = measurementLocation
                };               

                sfa.IsPlaceHolder = true;

                plotMeasurement.TrackingOff();
                plotMeasurement.SoilFeatureAssessments.Add(sfa);
                plotMeasurement.TrackingOn();
            }

            return plotMeasurement.SoilFeatureAssessments.SingleOrDefault(sfa => sfa.MeasurementLocation == measurementLocation);
        }

        /// <summary>
        /// Loaded once per sequence, with no IsValid check. The empty dictionary is cached before
        /// the load, so an exception in the loop leaves that sequence partly filled.
        /// </summary>
        public IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> GetTreePlotClusters(SiteVisitSequence siteVisitSequence)
        {
            if (_plotClusters == null)
            {
                _plotClusters = new Dictionary<SiteVisitSequence, Dictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>>>();               
            }

            if (!_plotClusters.ContainsKey(siteVisitSequence))
            {
                var plotClustersBySequence = new Dictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>>();

                _plotClusters.Add(siteVisitSequence, plotClustersBySequence);

                DomainProcessor.PlotClusterVms(siteVisitSequence).ForEach(vm =>
                {
                    if (!plotClustersBySequence.ContainsKey(vm.Category))
                    {
                        plotClustersBySequence.Add(vm.Category, new IdSelfTrackingCollection<PlotClusterVm>());
                        // A brand-new category collection starts with clean tracking.
                        plotClustersBySequence[vm.Category].ResetTracking();
                    }

                    var pcs = plotClustersBySequence[vm.Category];
                    // Tracking is off while loading, so clusters read from the database do not
                    // mark the collection dirty.
                    pcs.TrackingOff();

                    // Auxiliary categories keep only one cluster. The existing cluster is replaced
                    // only when the new one has a date and the old one has none, or when both are
                    // dated and only the new one has a radius, radius factor, width or length. In
                    // every other case the incoming cluster is dropped. Non-auxiliary categories
                    // keep every cluster.
                    if (pcs.Any() && vm.Category.IsAuxiliaryTreePlotCategory())
                    {
                        Log.Debug($"Duplicate {vm.Category} Plot found");

                        var existingPlot = pcs.First();

                        // prefer plot with date
                        var vmHasDate = vm.MeasurementDate.HasValue;
                        var pcsHasDate = existingPlot.MeasurementDate.HasValue;

                        if (vmHasDate && !pcsHasDate)
                        {
                            pcs.Clear();
                            pcs.Add(vm);
                        }
                        else if (vmHasDate && pcsHasDate)
                        {
                            // A variable-radius cluster counts as sized only when it also has a
                            // radius factor. A cluster with just a width or a length counts as
                            // sized. For example, an incoming dated cluster with a width replaces
                            // a dated cluster with none of these values.
                            var vmHasRadius = vm.PlotRadius.HasValue || vm.IsVariableRadius && vm.PlotRadiusFactor.HasValue || vm.PlotWidth.HasValue || vm.PlotLength.HasValue;
                            var pcHasRadius = existingPlot.PlotRadius.HasValue || existingPlot.IsVariableRadius && existingPlot.PlotRadiusFactor.HasValue || existingPlot.PlotWidth.HasValue || existingPlot.PlotLength.HasValue;

                            if (vmHasRadius && !pcHasRadius)
                            {
                                pcs.Clear();
                                pcs.Add(vm);
                            }
                        }
                    }
                    else
                    {
                        pcs.Add(vm);
                    }

                    pcs.TrackingOn();
                });
            }

            return _plotClusters[siteVisitSequence];
        }

        /// <summary>
        /// Null for an invalid sequence. A valid sequence is loaded once and then served from the
        /// cache.
        /// </summary>
        public SiteNavigationVm SiteNavigationVm(SiteVisitSequence siteVisitSequence)
        {
            SiteNavigationVm siteNavVm = null;

            if (_siteNavigationVm == null)
            {
                _siteNavigationVm = new Dictionary<SiteVisitSequence, SiteNavigationVm>();
            }

            if (IsValid(siteVisitSequence))
            {
                if (!_siteNavigationVm.ContainsKey(siteVisitSequence))
                {
                    _siteNavigationVm.Add(siteVisitSequence, DomainProcessor.SiteNavigationVm(siteVisitSequence));
                }

                siteNavVm = _siteNavigationVm[siteVisitSequence];
            }

            return siteNavVm;
        }

        /// <summary>
        /// Returns "R" when the id is the R transect, the range measurement, one of its micro plots
        /// or one of their layers. Otherwise it returns "S".
        /// </summary>
        public string RangeTransectType(Guid rangeMeasurementOrMicroPlotOrLayerId)
        {
            // When no range plot measurement is present, the outer test fails and "R" is returned
            // for any id. Reading Transect here also creates the R placeholder on Current when it
            // is missing.
            var transectType = "R";

            // Checks in order: the R transect's id, then the range measurement, its micro plots
            // and their layers. A match at any step keeps "R".
            if ((Transect(SiteVisitSequence.Current, "R") ?? Transect(SiteVisitSequence.Current, "R")).Id != rangeMeasurementOrMicroPlotOrLayerId && HasPlotMeasurementType(PlotMeasurementType.RangeAndRangeMicroPlotLayer))
            {
                if (CurrentPlotMeasurement(PlotMeasurementType.RangeAndRangeMicroPlotLayer, null).RangeMeasurement.Id != rangeMeasurementOrMicroPlotOrLayerId)
                {
                    if (CurrentPlotMeasurement(PlotMeasurementType.RangeAndRangeMicroPlotLayer, null).RangeMeasurement.RangeMicroPlots.All(microPlot => microPlot.Id != rangeMeasurementOrMicroPlotOrLayerId))
                    {
                        if (CurrentPlotMeasurement(PlotMeasurementType.RangeAndRangeMicroPlotLayer, null).RangeMeasurement.RangeMicroPlots.SelectMany(rmp => rmp.Layers).All(layer => layer.Id != rangeMeasurementOrMicroPlotOrLayerId))
                        {
                            transectType = "S";
                        }
                    }
                }
            }

            return transectType;
        }

        /// <summary>
        /// A debris type that is not present counts as not containing the id. The result is "S"
        /// whenever neither the R transect nor an existing debris measurement contains it.
        /// </summary>
        public string CoarseAndSmallWoodyDebrisTransectType(Guid transectOrDebrisId)
        {
            var transectType = "R";

            // "R" when the id belongs to the R transect, coarse woody debris or small woody
            // debris. Otherwise "S".
            if (!(Transect(SiteVisitSequence.Current, "R") ?? Transect(SiteVisitSequence.Current, "R")).Contains(transectOrDebrisId))
            {
                if (!HasPlotMeasurementType(PlotMeasurementType.CoarseWoodyDebris)
                    || !CurrentPlotMeasurement(PlotMeasurementType.CoarseWoodyDebris, null).Contains(transectOrDebrisId))
                {
                    if (!HasPlotMeasurementType(PlotMeasurementType.SmallWoodyDebris)
                        || !CurrentPlotMeasurement(PlotMeasurementType.SmallWoodyDebris, null).Contains(transectOrDebrisId))
                    {
                        transectType = "S";
                    }
                }
            }

            return transectType;
        }

        /// <summary>
        /// Same order as the debris check: the R transect first, then the surface substrate
        /// measurement when present.
        /// </summary>
        public string SurfaceSubstrateTransectType(Guid transectOrSurfaceSubstrateId)
        {
            var transectType = "R";

            if (!(Transect(SiteVisitSequence.Current, "R") ?? Transect(SiteVisitSequence.Current, "R")).Contains(transectOrSurfaceSubstrateId))
            {
                if (!HasPlotMeasurementType(PlotMeasurementType.SurfaceSubstrate)
                    || !CurrentPlotMeasurement(PlotMeasurementType.SurfaceSubstrate, null).Contains(transectOrSurfaceSubstrateId))
                {
                    transectType = "S";
                }
            }

            return transectType;
        }

        /// <summary>
        /// True when nothing needs saving. Otherwise the current transects are saved, and the
        /// surface substrate measurement is saved after them, even if only one of the two was
        /// dirty.
        /// </summary>
        public bool SaveSurfaceSubstrates()
        {
            // The plot measurement is saved only after the transects saved.
            if (MustSaveSurfaceSubstrates())
            {
                if (DomainProcessor.Save(Transects(SiteVisitSequence.Current)))
                {
                    return SavePlotMeasurement(PlotMeasurementType.SurfaceSubstrate, null);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        public string MeasurementLocation(SiteVisitSequence siteVisitSequence, Guid soilFeatureOrDescriptionId)
        {
            // Looking up "P" creates its placeholder when absent. Ids not found under "P" are
            // reported as "D".
            var measurementLocation = "P";

            var soilFeatureAssessment = SoilFeatureAssessment(siteVisitSequence, measurementLocation);
            if (soilFeatureAssessment.Id != soilFeatureOrDescriptionId && soilFeatureAssessment.OrganicSoilDescriptions.All(sd => sd.Id != soilFeatureOrDescriptionId) && soilFeatureAssessment.SoilDescriptions.All(sd => sd.Id != soilFeatureOrDescriptionId))
            {
                measurementLocation = "D";
            }

            return measurementLocation;
        }

        /// <summary>
        /// True when no current navigation is cached. A cached one is always handed to
        /// DomainProcessor.Save, and the null tag numbers are replaced with 0 only when it has
        /// changes.
        /// </summary>
        public bool SaveSiteNavigationVm()
        {
            var success = true;

            if (_siteNavigationVm != null && _siteNavigationVm.ContainsKey(SiteVisitSequence.Current))
            {
                var siteNavigationNm = _siteNavigationVm[SiteVisitSequence.Current];
                if (siteNavigationNm.MustSave)
                {
                    // gc decided - null is not allowed; this small project is not worth the overhead of enforcing database validation rules
                    if (siteNavigationNm.ReferencePointReferenceFeatureReferenceTagNumber.IsNull())
                    {
                        siteNavigationNm.ReferencePointReferenceFeatureReferenceTagNumber = 0; // was 9999, but BVR for tag value range is not ready   
                    }

                    if (siteNavigationNm.TiePointReferenceFeatureReferenceTagNumber.IsNull())
                    {
                        siteNavigationNm.TiePointReferenceFeatureReferenceTagNumber = 0; // was 9999, but BVR for tag value range is not ready   
                    }
                }

                success = DomainProcessor.Save(_siteNavigationVm[SiteVisitSequence.Current]);
            }

            return success;
        }

        /// <summary>
        /// Every category that needs validation is validated, even after an earlier one failed. For
        /// example, with two such categories where the first fails, the second is still validated
        /// and the result is false.
        /// </summary>
        public bool ValidatePlotClusters()
        {
            // Nothing to validate when no current clusters are loaded.
            var canSave = _plotClusters == null || !_plotClusters.ContainsKey(SiteVisitSequence.Current) || !_plotClusters[SiteVisitSequence.Current].Values.Any();

            if (!canSave)
            {
                var dirtyClusters = _plotClusters[SiteVisitSequence.Current].Values.Where(pc => pc.MustValidate);

                canSave = true;

                dirtyClusters.ForEach(pc =>
                {
                    // Clusters without a date get today's date before validation.
                    pc.Where(vm => !vm.MeasurementDate.HasValue).ForEach(vm => vm.MeasurementDate = DateTime.Today);
                    // Validate is called before && so that an earlier failure does not skip it.
                    canSave = Validator.Validate(pc) && canSave;
                });
            }

            return canSave;
        }

        /// <summary>
        /// True when no current clusters are cached or none needs saving.
        /// </summary>
        public bool SavePlotClusters()
        {
            var success = _plotClusters == null || !_plotClusters.ContainsKey(SiteVisitSequence.Current) || _plotClusters[SiteVisitSequence.Current].Values.All(pc => !pc.MustSave);

            IEnumerable<PlotClusterVm> strippedClusters = null;    // needs to be preserved here for tracking reasons 
            if (!success)
            {
                // store this here to decide about cascade operations later              
                if (_dataGlobal.SitePurpose.IsGroundCall())
                {
                    // The dirty clusters are captured before saving, because the saves reset
                    // tracking and IsDirty would read false afterwards.
                    strippedClusters = _plotClusters[SiteVisitSequence.Current].Select(pd => PlotClusters.Values).SelectMany(pcs => pcs).SelectMany(x => x).Where(ppc => ppc.IsDirty).ToList();
                }

                // From here success tracks the saves, and the first failure stops the saves that
                // follow.
                success = true;
                // Each category that must be saved is handled on its own, so categories saved
                // before a failure keep their reset tracking.
                _plotClusters[SiteVisitSequence.Current].Values.Where(pc => pc.MustSave).ForEach(pc =>
                {
                    // Read before saving, because ResetTracking further down clears the change
                    // state this flag comes from.
                    var updateInOutCalc = pc.Any(x => x.HaveOutTreeParametersChanged);
                    // SaveNoReset leaves tracking as it is. Tracking is reset only after both the
                    // clusters and their corners saved, so a failed set stays dirty for the next
                    // attempt. After the first failure, && skips every further save.
                    success = success && DomainProcessor.SaveNoReset(pc);
                    pc.ForEach(cluster =>
                    {
                        success = success && DomainProcessor.SaveNoReset(cluster.PlotCorners);
                    });

                    if (success)
                    {
                        pc.ResetTracking();

                        if (updateInOutCalc)
                        {
                            UpdateInOutCalculatorPlotParameters();
                        }
                    }
                });

                // Validation results are saved even when a cluster save failed, and their result
                // does not change success.
                SaveValidationResults();
            }

            // cleanup out of tree candidates
            if (success)
            {
                if (strippedClusters != null)
                {
                    // A freshly resolved validator is used, so setting ValidateAll affects it and
                    // not the cached Validator.
                    var validator = Injector.Resolve<IValidator>();

                    // ValidatePlotCount
                    strippedClusters.ForEach(pc =>
                    {
                        // Only plot measurements that have trees are revalidated. The measurement
                        // is given the current trees so its plot-count rules see them. The
                        // cluster's Id is its plot measurement's Id.
                        if (TreeDetails.Any(td => td.PlotMeasurementId == pc.Id))
                        {
                            // The measurement is fetched again from the domain processor and not
                            // from the cache.
                            var pm = DomainProcessor.PlotMeasurement(pc.Id);
                            pm.TreeDetailVms = TreeDetails.Where(td => td.PlotMeasurementId == pm.Id).ToIdSelfTrackingCollection(false);
                            validator.ValidateAll = true;
                            validator.Validate(pm);
                        }
                    });
                }
            }

            return success;
        }

        /// <summary>
        /// Results belonging to any of the tree's instance ids, minus the ones out trees may keep.
        /// The list is a snapshot, so callers can remove those results from ValidationResults while
        /// going through it.
        /// </summary>
        public IEnumerable<ValidationResult> NonOutBvrsForTree(TreeDetailVm td)
        {
            return ValidationResults.Where(vr => td.InstanceIds.Any(id => id == vr.InstanceId) && !SYDAFEN.Common.Processor.Validation.Core.Validator.OutNonZTreeAllowedBvrs.Contains(vr.ValidationId)).ToList();
        }

        /// <summary>
        /// Only Current clusters of this visit on TreePlotId are updated, so nothing happens when
        /// TreePlotId is null.
        /// </summary>
        private void UpdateInOutCalculatorPlotParameters()
        {
            _plotClusters[SiteVisitSequence.Current].Values.SelectMany(pcs => pcs).Where(cluster => cluster.SiteVisitId == SiteVisitId && TreePlotId.HasValue && cluster.PlotId == TreePlotId).ForEach(cluster =>
            {
                Injector.Resolve<IInOutCalculatorPlotParameters>().UpdatePlotParameters(cluster);
            });

            // update tree data with the new in/out calc data
            if (TreeDetails != null)
            {
                TreeDetails.Where(td => td.SiteVisitId == SiteVisitId && !td.IsPlaceHolder).ForEach(td =>
                {
                    // The out-of-plot state is worked out again from the updated plot parameters,
                    // and placeholder trees are skipped.
                    td.SetIsOutOfPlot();

                    // A tree that just became out of plot loses the results that no longer apply
                    // to out trees. The changed flag is cleared so this runs once per change.
                    if (td.IsOutOfPlotChanged && td.IsOutOfPlot.IsTrue())
                    {
                        td.IsOutOfPlotChanged = false;
                        
                        // clear bvrs if the existing bvrs will no longer be valid
                        NonOutBvrsForTree(td).ForEach(bvr => ValidationResults.Remove(bvr));                       
                    }
                });
            }
        }

        /// <summary>
        /// Runs only when the site description measurement must be saved. The "P" and "D"
        /// assessments are checked separately, and a missing or unchanged one counts as valid.
        /// </summary>
        public bool ValidateSiteFeatureAssessment()
        {
            var success = !MustSavePlotMeasurement(PlotMeasurementType.SiteDescription, null);

            if (!success)
            {
                var sfa = CurrentPlotMeasurement(PlotMeasurementType.SiteDescription, null).SiteFeatureAssessments.FirstOrDefault(x => x.MeasurementLocation == "P");
                var psuccess = sfa == null || !sfa.MustValidate;
                if (!psuccess)
                {
                    psuccess = Validator.Validate(sfa);
                }
                var dsfa = CurrentPlotMeasurement(PlotMeasurementType.SiteDescription, null).SiteFeatureAssessments.FirstOrDefault(x => x.MeasurementLocation == "D");
                var dsuccess = dsfa == null || !dsfa.MustValidate;
                if (!dsuccess)
                {
                    dsuccess = Validator.Validate(dsfa);
                }
                success = psuccess && dsuccess;
            }

            return success;
        }

        public string ActiveView { get; set; }
        public Type CurrentView { get; set; }
        public LogAssessment LogAssessment { get; set; }
        public bool SelectingSiteTreeCandidates { get; set; }
        public bool OnlyShowSiteTrees { get; set; }
        public bool SortTreesByNumberOnly { get; set; }


        /// <summary>
        /// A visit that is not found is not cached, so every read tries the lookup again.
        /// </summary>
        public SiteVisit SiteVisit
        {
            get
            {
                if (_siteVisit == null && DomainProcessor.SiteVisits != null)
                {
                    _siteVisit = DomainProcessor.SiteVisits.FirstOrDefault(sv => sv.Id == SiteVisitId);
                    // Subscribers are notified only when the visit is found and the shared data
                    // global still holds a different visit id.
                    if (_siteVisit != null && _dataGlobal.SiteVisitId != SiteVisitId)
                    {
                        _siteVisitChanged.Publish(_siteVisit.Id);
                    }
                }

                return _siteVisit;
            }
        }

        public Guid? SiteVisitId
        {
            get
            {
                return _siteVisitId;
            }

            // Assigning the same id is a no-op and keeps every cache.
            set
            {
                if (_siteVisitId != value)
                {
                    // Every per-visit cache is dropped before the new id is stored, so no getter
                    // can return data from the previous visit.
                    _calibrationCall = null;

                    ExportingGroundCallJson = false;
                    _siteNavigationVm = null;
                    _siteVisitIdLookup = null;
                    TreeDetails = null;
                    _vriHeaderVm = null;
                    _accessNotes = null;
                    _plotClusters = null;
                    _walkThruVms = null;
                    _siteVisitSequenceLookup = null;
                    _siteVisit = null;
                    _transects = null;
                    _vegetativeLayerSummaryVm = null;
                    _vegetativePlotItems = null;
                    _rangeMeasurements = null;
                    _rangeMicroPlotVms = null;
                    OnlyShowSiteTrees = false;
                    SelectingSiteTreeCandidates = false;
                    CurrentTransect = null;                    
                    TreePlotId = null;
                    TreePlotNumber = null;
                    _gcHeaderVm = null;
                    _calibrationCall = null;
                    _ocularLayerVms = null;
                    ShowTreesForAllPlots = false;
                    SortTreesByNumberOnly = false;
                    PlotMeasurements.Clear();
                    // The view mappings are cleared together with the data caches, so views bind
                    // again to the new visit.
                    _viewMappingProvider.Clear();

                    // clean up lookup data caches
                    LookupCache.LoadLargeLookups();              
                    System.GC.Collect();

                    _siteVisitId = value;
                    // Site visit ids are loaded only when metadata exists for the visit. Otherwise
                    // the lookup fills lazily on the next request.
                    if (_siteVisitId != null)
                    {
                        // When the repository has no metadata, DomainMetadata becomes null but the
                        // other shared fields keep the previous visit's values.
                        _dataGlobal.DomainMetadata = _domainMetadataRepository.GetMetadataUsingSiteVisitId(_siteVisitId);
                        if (_dataGlobal.DomainMetadata != null)
                        {
                            // The stored purpose is cast to the SiteVisitPurpose enum.
                            _dataGlobal.SiteVisitPurpose = (SiteVisitPurpose)_dataGlobal.DomainMetadata.SiteVisitPurpose;
                            _dataGlobal.SitePurpose = _dataGlobal.DomainMetadata.SitePurpose;
                            _dataGlobal.SiteId = _dataGlobal.DomainMetadata.SiteId;
                            _dataGlobal.PspSiteIdentifier = _dataGlobal.DomainMetadata.PspSiteIdentifier;
                            _dataGlobal.PspSitePurpose = _dataGlobal.DomainMetadata.PspSitePurpose;
                            _dataGlobal.SiteVisitId = _siteVisitId;
                            // Also sets SiteVisitCount in the shared data global.
                            LoadSiteVisitIds();
                        }
                    }
                    else
                    {
                        // Clearing the visit disconnects the repositories and wipes the shared
                        // state. Validation results are cleared with tracking off, so the emptied
                        // list is not saved as a deletion.
                        DomainProcessor.DisconnectAllRepositories();
                        _dataGlobal.SiteVisitId = null;
                        _dataGlobal.DomainMetadata = null;
                        _dataGlobal.SitePurpose = null;
                        _dataGlobal.SiteVisitPurpose = null;
                        _dataGlobal.SiteVisitCount = null;
                        _dataGlobal.SiteId = null;
                        _dataGlobal.PspSitePurpose = null;
                        _dataGlobal.SiteVisitCount = null;

                        ValidationResults.TrackingOff();
                        ValidationResults.Clear();
                        ValidationResults.TrackingOn();
                    }
                }
            }
        }

        /// <summary>
        /// Resolved once from the injector and then reused.
        /// </summary>
        private ILookupCache LookupCache => _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>());

        /// <summary>
        /// No IsValid check. Each sequence is loaded once per visit and cached.
        /// </summary>
        public IIdSelfTrackingCollection<WalkThruVm> WalkThruVms(SiteVisitSequence siteVisitSequence)
        {
            if (_walkThruVms == null)
            {
                _walkThruVms = new Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<WalkThruVm>>();
            }

            if (!_walkThruVms.ContainsKey(siteVisitSequence))
            {
                var walkThrus = DomainProcessor.WalkThruVms(siteVisitSequence);
                _walkThruVms.Add(siteVisitSequence, walkThrus.ToIdSelfTrackingCollection(true));
            }

            return _walkThruVms[siteVisitSequence];
        }

        /// <summary>
        /// Fetches the measurement, creating it if missing, and hands it to the domain processor
        /// whatever its MustSave state. True when no measurement comes back.
        /// </summary>
        public bool SavePlotMeasurement(PlotMeasurementType measurementType, int? plotNumber)
        {
            var success = true;
            var pm = PlotMeasurement(measurementType, SiteVisitSequence.Current, plotNumber);           

            if (pm != null)
            {
                success = DomainProcessor.SavePlotMeasurement(pm);
            }

            return success;
        }

        public Transect CurrentTransect
        {
            get
            {
                return _currentTransect;
            }

            set
            {
                    // The range micro plot cache is keyed only by sequence and built for one
                    // transect id, so changing the transect must drop it.
                    if (_currentTransect != value)
                    {
                        _rangeMicroPlotVms = null;
                    }

                    _currentTransect = value;              
            }
        }

        /// <summary>
        /// False when no visit is set.
        /// </summary>
        public bool MustSave()
        {
            var success = false;

            if (SiteVisitId != null)
            {
                var mustSaveTransects = MustSaveTransects();
                var mustSaveAccessNotes = MustSaveAccessNotes();
                var mustSaveSiteNavigationVm = MustSaveSiteNavigationVm();
                var mustSaveSoils = MustSaveSoils();
                var mustSaveVriHeaderVm = MustSaveVriHeaderVm();
                var mustSaveWalkThruVms = MustSaveWalkThruVms();
                var mustSaveCalibrationCall = MustSaveCalibrationCall();
                var mustSaveGcHeaderNavVm = MustSaveGcHeaderNavVm();
                var mustSavePlotMeasurements = MustSavePlotMeasurements();
                var mustSaveValidationResults = MustSaveValidationResults();

                // Every MustSave check runs before the results are combined. MustSaveSoils clears
                // depths and MustSaveCalibrationCall raises MustValidate as side effects, so a
                // short-circuit here would skip that work.
                success = mustSaveTransects || mustSaveAccessNotes || mustSaveSiteNavigationVm || mustSaveVriHeaderVm ||
                          mustSaveWalkThruVms || mustSavePlotMeasurements || mustSaveValidationResults || mustSaveSoils ||
                          mustSaveGcHeaderNavVm || mustSaveCalibrationCall;
            }

            return success;
        }

        /// <summary>
        /// Only the Current sequence is checked, for each measurement type.
        /// </summary>
        private bool MustSavePlotMeasurements()
        {
            var success = false;

            if (PlotMeasurements != null)
            {
                // Only current-visit collections that hold items are checked.
                success = PlotMeasurements.Select(pm => pm.Value).Where(v => v.ContainsKey(SiteVisitSequence.Current) && v[SiteVisitSequence.Current].Any()).Any(v => v[SiteVisitSequence.Current].MustSave);
            }

            return success;
        }

        /// <summary>
        /// Only the Current header counts. Headers of other sequences are never saved.
        /// </summary>
        public bool MustSaveVriHeaderVm()
        {
            var success = false;

            if (_vriHeaderVm != null && _vriHeaderVm.ContainsKey(SiteVisitSequence.Current))
            {
                var vm = _vriHeaderVm[SiteVisitSequence.Current];
                success = vm != null && vm.MustSave;
            }

            return success;
        }

        public bool MustSaveGcHeaderNavVm()
        {
            var success = false;

            if (_gcHeaderVm != null && _gcHeaderVm.ContainsKey(SiteVisitSequence.Current))
            {
                var gcVm = _gcHeaderVm[SiteVisitSequence.Current];
                success = gcVm != null && gcVm.MustSave;
            }

            return success;
        }

        private bool MustSaveWalkThruVms()
        {
            var success = false;

            if (_walkThruVms != null && _walkThruVms.ContainsKey(SiteVisitSequence.Current))
            {
                var vm = _walkThruVms[SiteVisitSequence.Current];
                success = vm != null && vm.MustSave;
            }

            return success;
        }

        /// <summary>
        /// The measurement is not created, but one that exists can still be loaded and cached by
        /// this check.
        /// </summary>
        public bool MustSavePlotMeasurement(PlotMeasurementType plotMeasurementType, int? plotNumber)
        {
            var pm = PlotMeasurement(plotMeasurementType, SiteVisitSequence.Current, plotNumber, false);
            return pm != null && pm.MustSave;
        }

        /// <summary>
        /// Only for site purposes with soils. Returns true when the soil plot must be saved, after
        /// clearing the depths.
        /// </summary>
        public bool MustSaveSoils()
        {
            if (_dataGlobal.SitePurpose.HasSoils() && MustSavePlotMeasurement(PlotMeasurementType.SoilPlot, null))
            {
                // Assessments marked as depth-not-applicable have every depth cleared before
                // saving, so no stale depth is stored alongside that flag.
                PlotMeasurement(PlotMeasurementType.SoilPlot, SiteVisitSequence.Current, null)
			        .SoilFeatureAssessments.Where(sfa => sfa.IsDirty && sfa.DepthIsNotApplicable)
			        .ForEach(sfa =>
			        {
				        sfa.BedrockDepth = null;
				        sfa.CarbonatesDepth = null;
				        sfa.FrozenLayerDepth = null;
				        sfa.MottlesDepth = null;
				        sfa.RootRestPanDepth = null;
				        sfa.WaterTableDepth = null;
				        sfa.PitDepth = null;
			        });

                return true;
            }

            return false;
        }

        /// <summary>
        /// Always false for site purposes without transects, even when transects were loaded and
        /// edited.
        /// </summary>
        public bool MustSaveTransects()
        {
            var success = false;

            if (_dataGlobal.SitePurpose.HasTransects())
            {
               success = _transects != null && _transects.ContainsKey(SiteVisitSequence.Current) && _transects[SiteVisitSequence.Current].MustSave;
            }

            return success;
        }

        /// <summary>
        /// Built from the range measurement, which may be a FULL placeholder. An invalid sequence
        /// makes RangeMeasurement return null, and the dereference below then throws.
        /// </summary>
        public RangeMicroPlotVmCollection RangeMicroPlotVms(Guid transectId, SiteVisitSequence siteVisitSequence)
        {
            if (_rangeMicroPlotVms == null)
            {
                _rangeMicroPlotVms = new Dictionary<SiteVisitSequence, RangeMicroPlotVmCollection>();
            }

            if (!_rangeMicroPlotVms.ContainsKey(siteVisitSequence))
            {
                var rangeMeasurement = RangeMeasurement(siteVisitSequence);
                // transectId is used only when the cache entry is first built. Later calls with
                // another id return the first transect's micro plots until CurrentTransect
                // changes.
                var vms = _mapper.Map<ICollection<RangeMicroPlotVm>>(rangeMeasurement.RangeMicroPlots.Where(rmp => rmp.TransectId == transectId).ToList());
               
                _rangeMicroPlotVms.Add(siteVisitSequence, new RangeMicroPlotVmCollection(rangeMeasurement, vms));
            }

            return _rangeMicroPlotVms[siteVisitSequence];
        }

        /// <summary>
        /// Searches only collections already loaded through VegetativePlotItemVms. Before the first
        /// load the map is null and SelectMany throws.
        /// </summary>
        public VegetativePlotItem VegetativePlotItem(Guid vegetativePlotItemId)
        {
            return _vegetativePlotItems.SelectMany(type => type.Value).SelectMany(svs => svs.Value.ToList()).Select(col => col.VegetativePlotItem).SingleOrDefault(vpi => vpi.Id == vegetativePlotItemId);
        }

        /// <summary>
        /// Cached per sequence once loaded.
        /// </summary>
        public RangeMeasurement RangeMeasurement(SiteVisitSequence siteVisitSequence)
        {
            if (_rangeMeasurements == null)
            {
                _rangeMeasurements = new Dictionary<SiteVisitSequence, RangeMeasurement>();
            }

            // The range measurement is loaded with tracking off. A FULL placeholder is created
            // when none exists. An invalid sequence returns null.
            if (IsValid(siteVisitSequence) && !_rangeMeasurements.ContainsKey(siteVisitSequence))
            {
                var pm = PlotMeasurement(PlotMeasurementType.RangeAndRangeMicroPlotLayer, siteVisitSequence, null);
                pm.TrackingOff();
                pm.RangeMeasurement = _domainProcessor.RangeMeasurement(pm.Id);

                if (pm.RangeMeasurement == null)
                {
                    pm.RangeMeasurement = new RangeMeasurement { PlotMeasurementId = pm.Id, PlotSegment = "FULL", IsPlaceHolder = true};
                }

                pm.TrackingOn();
                _rangeMeasurements[siteVisitSequence] = pm.RangeMeasurement;
            }

            return !_rangeMeasurements.ContainsKey(siteVisitSequence) ? null : _rangeMeasurements[siteVisitSequence];
        }

        /// <summary>
        /// True when either the transects or the surface substrate measurement has changes.
        /// </summary>
        public bool MustSaveSurfaceSubstrates()
        {
            return MustSaveTransects() || MustSavePlotMeasurement(PlotMeasurementType.SurfaceSubstrate, null);
        }

        private bool MustSaveSiteNavigationVm()
        {
            var success = false;

            if (_siteNavigationVm != null && _siteNavigationVm.ContainsKey(SiteVisitSequence.Current))
            {
                var vm = _siteNavigationVm[SiteVisitSequence.Current];
                success = vm != null && vm.MustSave;
            }

            return success;
        }

        private bool MustSaveAccessNotes()
        {
            return _accessNotes != null && _accessNotes.MustSave;
        }

        private bool MustSaveCalibrationCall()
        {
            // Always false on non-ground-call sites.
            var success = _dataGlobal.SitePurpose.IsGroundCall();

            if (success)
            {
                // Any tree change forces the calibration call to be validated again, because its
                // derived values depend on the trees.
                if (_calibrationCall != null && TreeDetails.MustSave)
                {
                    CalibrationCall.MustValidate = true;
                }

                success = _calibrationCall != null && _calibrationCall.MustSave;
            }

            return success;
        }

        /// <summary>
        /// ValidationResults can be replaced through its setter, so it is checked for null.
        /// </summary>
        private bool MustSaveValidationResults()
        {
            return ValidationResults != null && ValidationResults.MustSave;
        }

        /// <summary>
        /// Only Current measurements that must be saved are saved. After the first failure
        /// &amp;&amp; skips the rest. For example, with three dirty measurements where the second
        /// fails, the third is not saved and the result is false.
        /// </summary>
        public bool SavePlotMeasurements()
        {
            var saved = true;

            PlotMeasurements.Where(pm => pm.Value.ContainsKey(SiteVisitSequence.Current)).Select(pm => pm.Value[SiteVisitSequence.Current]).SelectMany(pms => pms).Where(pm => pm.MustSave).ForEach(plotMeasurement =>
            {
                saved = saved && DomainProcessor.SavePlotMeasurement(plotMeasurement);
            });

            return saved;
        }

        /// <summary>
        /// Loaded once per visit and copied into the shared data global. Needs a visit id, and a
        /// null result is asked for again on the next read.
        /// </summary>
        public CalibrationCall CalibrationCall
        {
            get
            {
                if (_calibrationCall == null)
                {
                    _calibrationCall = _domainProcessor.CalibrationCallForSiteVisit(SiteVisitId.Value);
                    _dataGlobal.CalibrationCall = _calibrationCall;
                }

                return _calibrationCall;
            }
        }

        /// <summary>
        /// Runs only on ground-call sites with a loaded call, and only when the call or the trees
        /// need validation.
        /// </summary>
        public bool ValidateCalibrationCall()
        {
            var valid = true;

            if (_calibrationCall != null && _dataGlobal.SitePurpose.IsGroundCall() && (_calibrationCall.MustValidate || TreeDetails.MustValidate))
            {
                // Uses the no-create lookup, so validation never creates a merch tally
                // measurement.
                var treePlots = PlotMeasurementsNoCreate(PlotMeasurementType.MerchTallyResources, SiteVisitSequence.Current);
                var hasTreePlots = treePlots.Any();

                // Derived from the merch tally plots. For example, three plots give
                // NumberOfTreePlots = 3 and the BasalAreaFactor of the first plot; no plots give
                // null for both.
                _calibrationCall.NumberOfTreePlots = hasTreePlots ? treePlots.Count() : (int?)null;
                _calibrationCall.BasalAreaFactor = hasTreePlots ? treePlots.First().BasalAreaFactor : null;

                // For example, covers of 20 and 15 give 35. The value is assigned only when it
                // differs, so an unchanged sum does not mark the call dirty.
                var nonVegetatedCoverPercent = _calibrationCall.NonVegetatedCovers.Sum(nvc => nvc.CoverPercent);
                if (_calibrationCall.NonVegetatedCoverPercent != nonVegetatedCoverPercent)
                {
                    _calibrationCall.NonVegetatedCoverPercent = nonVegetatedCoverPercent;
                }

                // When trees changed, validation cascades to every layer, species and
                // non-vegetated cover, so rules that span trees and layers run again.
                if (TreeDetails.MustValidate)
                {
                    _calibrationCall.MustValidate = true;
                    _calibrationCall.OcularLayers.MustValidate = true;
                    _calibrationCall.OcularLayers.ForEach(layer =>
                    {
                        layer.MustValidate = true;
                        layer.TreeSpecies.MustValidate = true;
                        layer.TreeSpecies.ForEach(ts => ts.MustValidate = true);
                    });

                    _calibrationCall.NonVegetatedCovers.MustValidate = true;
                    _calibrationCall.NonVegetatedCovers.ForEach(nvc => nvc.MustValidate = true);
                }

                valid = Validator.Validate(_calibrationCall);
            }

            return valid;
        }

        public IdSelfTrackingCollection<CalculatedLayerVm> CalculatedLayerVms => DomainProcessor.CalculatedLayerVms;

        public bool ShowTreesForAllPlots { get; set; }

        /// <summary>
        /// The first read loads the layers in the order the domain processor gives. Later reads
        /// sort them with OcularLayerVmComparer.
        /// </summary>
        public OcularLayerVmCollection OcularLayerVms
        {
            get
            {
                if (_ocularLayerVms == null)
                {
                    _ocularLayerVms = DomainProcessor.OcularLayerVms(CalibrationCall);
                }
                else
                {
                    // The layers are re-sorted on every get, with tracking off so the reorder does
                    // not mark the collection dirty.
                    _ocularLayerVms.TrackingOff();
                    var layers = _ocularLayerVms.ToList();
                    layers.Sort(new OcularLayerVmComparer());
                    _ocularLayerVms.Clear();
                    layers.ForEach(l => _ocularLayerVms.Add(l));
                    _ocularLayerVms.TrackingOn();
                }

                return _ocularLayerVms;
            }
        }

        /// <summary>
        /// Runs only when the current transects must be saved, which also means they are loaded.
        /// </summary>
        public bool ValidateTransects()
        {
            var valid = true;

            if (MustSaveTransects())
            {
                valid = Validator.Validate(_transects[SiteVisitSequence.Current]);
            }

            return valid;
        }

        /// <summary>
        /// Only the Current measurements that need validation, type by type. Each gets a date and
        /// tree ids if missing, plus some site-purpose defaults, before the type's collection is
        /// validated.
        /// </summary>
        public bool ValidatePlotMeasurements()
        {
            var valid = true;

            if (PlotMeasurements != null && PlotMeasurements.Any())
            {
                PlotMeasurements.Where(pm => pm.Value.ContainsKey(SiteVisitSequence.Current)).ForEach(pmKeyValue =>
                {
                    // The query is lazy, so each use below checks MustValidate again.
                    var plotMeasurements = pmKeyValue.Value[SiteVisitSequence.Current].Where(pm => pm.MustValidate);

                    plotMeasurements.ForEach(pm =>
                    {
                        if (!pm.MeasurementDate.HasValue)
                        {
                            pm.MeasurementDate = DateTime.Now;
                        }

                        // Trees without an id get one before validation.
                        pm.TreeDetailVms.Where(td => td.TreeId == Guid.Empty).ForEach(td => td.TreeId = Guid.NewGuid());
                    });

                    if (_dataGlobal.SitePurpose.IsGroundCall() && CalibrationCall != null)
                    {
                        plotMeasurements.Where(pm => pm.Category.IsTreePlotCategory()).ForEach(pm =>
                        {
                            // On ground-call sites, the leading and second species flags are
                            // cleared on tree plots, for trees with a species.
                            pm.TreeDetailVms.Where(td => !td.Species.IsNullOrWhiteSpace()).Where(td => td.IsALeadingSpeciesTree || td.IsASecondSpeciesTree).ForEach(td =>
                            {
                                td.IsLeadingSpeciesTree = null;
                                td.IsSecondSpeciesTree = null;
                            });
                        });
                    }

                    if (_dataGlobal.SitePurpose.HasSmallTreesOrStumps(_dataGlobal.PspSitePurpose))
                    {
                        // SingleOrDefault throws when two small tree plots need validation.
                        var smallTreePlot = plotMeasurements.SingleOrDefault(pm => pm.Category == PlotCategory.SmallTreePlot);
                        if (smallTreePlot != null && !smallTreePlot.MeasurementDate.HasValue)
                        {
                            smallTreePlot.MeasurementDate = DateTime.Today;
                        }
                    }

                    if (_dataGlobal.SitePurpose.HasStumpPlot())
                    {
                        var stumpPlot = plotMeasurements.SingleOrDefault(pm => pm.Category == PlotCategory.StumpPlot);
                        if (stumpPlot != null && !stumpPlot.MeasurementDate.HasValue)
                        {
                            stumpPlot.MeasurementDate = DateTime.Today;
                        }
                    }

                    // Validate is called before && so every type is validated even after one
                    // failed.
                    valid = Validator.Validate(pmKeyValue.Value[SiteVisitSequence.Current]) && valid;
                });
            }

            return valid;
        }

        /// <summary>
        /// Reading WalkThruVms loads them if needed. Every walk-through is checked and a single
        /// failure makes the result false.
        /// </summary>
        public bool ValidateWalkThruVms()
        {
            var valid = true;

            if (WalkThruVms(SiteVisitSequence.Current) != null)
            {
                foreach (var walkThru in WalkThruVms(SiteVisitSequence.Current))
                {
                    // New walk-throughs without a visit id are assigned the current visit.
                    if (walkThru.IsNew && walkThru.SiteVisitId == Guid.Empty)
                    {
                        walkThru.SiteVisitId = SiteVisitId.Value;
                    }

                    var walkThruValid = true;
                    if (walkThru.MustValidate)
                    {
                        walkThruValid = Validator.Validate(walkThru);
                    }

                    if (!walkThruValid)
                    {
                        valid = false;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// True when no current walk-throughs are cached.
        /// </summary>
        public bool SaveWalkThruVms()
        {
            var success = true;

            if (_walkThruVms != null && _walkThruVms.ContainsKey(SiteVisitSequence.Current))
            {
                success = DomainProcessor.Save(_walkThruVms[SiteVisitSequence.Current]);
            }

            return success;
        }

        /// <summary>
        /// Plot clusters go first. If they fail, nothing else is validated and the result is false.
        /// </summary>
        public bool Validate()
        {
            var valid = ValidatePlotClusters();
            if (valid)
            {
                var mustValidateTransectsCollection = ValidateTransects();
                var mustValidateAccessNotes = ValidateAccessNotes();
                var mustValidateSiteNavigationVm = ValidateSiteNavigationVm();
                var mustValidateVriHeaderVm = ValidateVriHeaderVm();
                var mustValidateWalkThruVms = ValidateWalkThruVms();
                var mustValidateSiteFeatureAssessment = ValidateSiteFeatureAssessment();
                var mustValidateGcHeaderNavVm = ValidateGcHeaderNavVm();
                var mustValidateCalibrationCall = ValidateCalibrationCall();
                var mustValidatePlotMeasurements = ValidatePlotMeasurements();

                // The non-short-circuit & runs every validator, so results are collected for all
                // sections and not only for the first failure.
                valid = mustValidateAccessNotes & mustValidateSiteNavigationVm & mustValidateVriHeaderVm & mustValidateWalkThruVms &
                        mustValidatePlotMeasurements & mustValidateSiteFeatureAssessment & mustValidateTransectsCollection & mustValidateCalibrationCall & mustValidateGcHeaderNavVm;
            }

            return valid;
        }

        /// <summary>
        /// True when the transects have nothing to save.
        /// </summary>
        public bool SaveTransects()
        {
            return !MustSaveTransects() || _domainProcessor.Save(Transects(SiteVisitSequence.Current));
        }

        /// <summary>
        /// Plot clusters are not part of this save; SavePlotClusters saves them.
        /// </summary>
        public bool Save()
        {
            var savedAccessNotes = SaveAccessNotes();
            var savedSiteNavigationVm = SaveSiteNavigationVm();
            var savedVriHeaderVm = SaveVriHeaderVm();
            var savedWalkThruVms = SaveWalkThruVms();
            var savedValidationResults = SaveValidationResults();
            var savedGroundCallHeaderNavVm = SaveGcHeaderNavVm();
            var saveCalibrationCallHeaderNavVm = SaveCalibrationCall();
            // Transects and plot measurements are saved after the header, navigation, validation
            // and calibration data.
            var savedTransectsCollection = SaveTransects();
            var mustSavePlotMeasurements = SavePlotMeasurements();

            // All saves have already run above. & only combines their results, so a failure in one
            // section does not stop the others.
            return savedTransectsCollection & savedAccessNotes & savedSiteNavigationVm & savedVriHeaderVm & savedWalkThruVms & mustSavePlotMeasurements & savedValidationResults & saveCalibrationCallHeaderNavVm & savedGroundCallHeaderNavVm;
        }

        public int? SiteVisitCount => _dataGlobal.SiteVisitCount; 

        /// <summary>
        /// True when there is nothing to save. Otherwise the result of the save.
        /// </summary>
        public bool SaveValidationResults()
        {
            var mustSaveValidationResults = MustSaveValidationResults();
            var success = false;

            if (mustSaveValidationResults)
            {
                success = DomainProcessor.Save(ValidationResults);
            }

            return !mustSaveValidationResults || success;
        }

        /// <summary>
        /// Handed to the domain processor whether or not the notes changed or were loaded.
        /// </summary>
        public bool SaveAccessNotes()
        {
            return DomainProcessor.Save(_accessNotes);
        }

        /// <summary>
        /// True when there is nothing to save, which includes every non-ground-call site.
        /// </summary>
        public bool SaveCalibrationCall()
        {
            return !MustSaveCalibrationCall() || DomainProcessor.SaveCalibrationCall(_calibrationCall);
        }

        public bool ValidateAccessNotes()
        {
            if (_accessNotes != null)
            {
                // Purged notes are removed first, then the rest are numbered from 1. For example,
                // three notes with one purged become 1 and 2.
                _accessNotes.ToList().ForEach(an => an.TryToPurge());
                for (var i = 0; i < _accessNotes.Count; i++)
                {
                    _accessNotes[i].SequenceNumber = i + 1;
                }
            }

            return Validator.Validate(_accessNotes);
        }

        /// <summary>
        /// True when no current navigation is cached.
        /// </summary>
        public bool ValidateSiteNavigationVm()
        {
            var valid = true;
            if (_siteNavigationVm != null && _siteNavigationVm.ContainsKey(SiteVisitSequence.Current))
            {
                valid = Validator.Validate(_siteNavigationVm[SiteVisitSequence.Current]);
            }

            return valid;
        }

        /// <summary>
        /// Saves the current header whenever it is cached, changed or not.
        /// </summary>
        public bool SaveVriHeaderVm()
        {
            var success = true;

            if (_vriHeaderVm != null && _vriHeaderVm.ContainsKey(SiteVisitSequence.Current))
            {
                success = DomainProcessor.Save(_vriHeaderVm[SiteVisitSequence.Current]);
            }

            return success;
        }

        /// <summary>
        /// The header and navigation inside are the same instances that SaveVriHeaderVm and
        /// SaveSiteNavigationVm save. Both saves run and their results are combined.
        /// </summary>
        public bool SaveGcHeaderNavVm()
        {
            var success = true;
            var navSuccess = true;

            if (_gcHeaderVm != null && _gcHeaderVm.ContainsKey(SiteVisitSequence.Current))
            {
                var gc = _gcHeaderVm[SiteVisitSequence.Current];

                if (gc != null)
                {
                    if (gc.VriHeaderVm != null)
                    {
                        success = DomainProcessor.Save(gc.VriHeaderVm);
                    }

                    if (gc.SiteNavigationVm != null)
                    {
                        navSuccess = DomainProcessor.Save(gc.SiteNavigationVm);
                    }
                }
            }            

            return success & navSuccess;
        }

        /// <summary>
        /// A cached current header is always validated, changed or not. Only a changed header gets
        /// the start date default.
        /// </summary>
        public bool ValidateVriHeaderVm()
        {
            var valid = true;

            if (_vriHeaderVm != null && _vriHeaderVm.ContainsKey(SiteVisitSequence.Current))
            {
                var vm = _vriHeaderVm[SiteVisitSequence.Current];

                // gc tech lead feedback; the field is mandatory, and nobody should be entering data different from the current date
                if (vm.MustSave && !vm.StartDate.HasValue)
                {
                    vm.StartDate = DateTime.Today;
                }

                valid = Validator.Validate(vm);
            }
            return valid;
        }

        /// <summary>
        /// Both parts are validated, even when the first fails.
        /// </summary>
        public bool ValidateGcHeaderNavVm()
        {
            var valid = true;
            var navValid = true;

            if (_gcHeaderVm != null && _gcHeaderVm.ContainsKey(SiteVisitSequence.Current))
            {
                var gc = _gcHeaderVm[SiteVisitSequence.Current];

                // gc tech lead feedback; the field is mandatory, and nobody should be entering data different from the current date
                if(gc.VriHeaderVm.MustSave && !gc.VriHeaderVm.StartDate.HasValue)
                {
                     gc.VriHeaderVm.StartDate = DateTime.Today;
                }

                if(gc.SiteNavigationVm.MustSave && gc.SiteNavigationVm.TiePointLocationCoordinateSource.IsNullOrWhiteSpace())
                {
                    // A blank tie point coordinate source defaults to RGPS when the navigation has
                    // changes.
                    gc.SiteNavigationVm.TiePointLocationCoordinateSource = "RGPS";
                }

                valid = Validator.Validate(gc.VriHeaderVm);
                navValid = Validator.Validate(gc.SiteNavigationVm);
            }
            return valid && navValid;
        }

        private void OnActiveViewChange(ActiveViewPayload payload)
        {
            // Changing view clears CurrentTransect, which also drops the micro plot cache.
            ActiveView = payload?.ViewName;
            CurrentTransect = null;
        }

        /// <summary>
        /// False when the shared data global has no visit purpose.
        /// </summary>
        public bool IsCurrentSiteVisitQualityAssurance
        {
            get
            {
                return _dataGlobal.SiteVisitPurpose != null && _dataGlobal.SiteVisitPurpose == SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.QualityAssurance;
            }
        }

        public bool IsCurrentSiteVisitRemeasurement
        {
            get
            {
                return _dataGlobal.SiteVisitPurpose != null && _dataGlobal.SiteVisitPurpose == SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.Remeasurement;
            }
        }

        public bool IsCurrentSiteVisitEstablishment
        {
            get
            {
                return _dataGlobal.SiteVisitPurpose != null && _dataGlobal.SiteVisitPurpose == SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.Establishment;
            }
        }

        public TreeDetailVm TreeDetail
        {
            get { return _treeDetail; }
            set { SetTreeDetail(value); }
        }

        public TreeDamage TreeDamage { get; set; }

        /// <summary>
        /// Any change of tree, including to null, clears the selected log assessment, damage and
        /// loss indicator.
        /// </summary>
        public TreeDetailVm SetTreeDetail(TreeDetailVm tvm)
        {
            // Selecting the same tree again keeps the current log, damage and loss selection.
            if (_treeDetail == tvm)
            {
                return tvm;
            }

            _treeDetail = tvm;

            if (_treeDetail == null) 
            {
                LogAssessment = null;
                TreeDamage = null;
                TreeLossIndicator = null;
            }
            else
            {
                    LogAssessment = null;
                    TreeDamage = null;
                    TreeLossIndicator = null;
            }

            return tvm;
        }

        /// <summary>
        /// A null id clears the selection without moving the view.
        /// </summary>
        public void SetTreeDetail(Guid? instanceId)
        {
            if (!instanceId.HasValue)
            {
                SetTreeDetail((TreeDetailVm)null);
            }
            else
            {
                // The view moves to the tree's page before selecting it. Single throws when the id
                // is not loaded.
                _domainProcessor.GotoPageForTreeMeasurementInstanceId(instanceId.Value);

                SetTreeDetail(TreeDetails.Single(td => td.Id == instanceId));
            }
        }

        /// <summary>
        /// Single throws when the id is not among the current soil samples.
        /// </summary>
        public SoilSample CurrentVisitSoilSample(Guid soilSampleId)
        {
            return PlotMeasurementNoCreate(PlotMeasurementType.SoilSampleCollection, SiteVisitSequence.Current, null).SoilSamples.Single(ss => ss.Id == soilSampleId);
        }

        public IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
        {
            get
            {
                // Loading and filtering run under one static lock, so concurrent callers never
                // create the collection twice.
                lock (LockObj)
                {
                    if (_treeDetails == null)
                    {
                        if (SiteVisitId != null)
                        {
                            _treeDetails = DomainProcessor.TreeDetailVms.ToIdSelfTrackingCollection(false);
                        }
                        else
                        {
                            _treeDetails = new IdSelfTrackingCollection<TreeDetailVm>();
                        }

                        // The first call returns the full collection even when OnlyShowSiteTrees
                        // is set. Later calls return a new filtered copy, so adding to or removing
                        // from that copy leaves the underlying list unchanged.
                        return _treeDetails;
                    }
                    else
                    {
                        return !OnlyShowSiteTrees ? _treeDetails : _treeDetails.Where(td => td.IsSiteTree && td.SiteVisitId == SiteVisitId).ToIdSelfTrackingCollection(false);
                    }
                }
            }

            // Setting null also clears the selected tree. Setting a collection leaves the
            // selection as it is.
            set
            {
                _treeDetails = value;
                if (_treeDetails == null)
                {
                    SetTreeDetail((TreeDetailVm)null);
                }
            }
        }

        /// <summary>
        /// Reading PlotClusters also loads the current clusters.
        /// </summary>
        public bool SiteHasTrees()
        {
            // The flag is switched off for the call so the count covers all trees, then restored.
            var oldOnlyShowSiteTrees = OnlyShowSiteTrees;
            OnlyShowSiteTrees = false;
            var hasTrees = PlotClusters != null && PlotClusters.Any() && TreeDetails.Any();
            OnlyShowSiteTrees = oldOnlyShowSiteTrees;
            return hasTrees;
        }

        /// <summary>
        /// Returns a copy, filtered again to site trees when OnlyShowSiteTrees is set.
        /// </summary>
        public IIdSelfTrackingCollection<TreeDetailVm> SiteVisitTreeDetails(SiteVisitSequence siteVisitSequence)
        {
            var siteVisitId = GetSiteVisitId(siteVisitSequence);
            return TreeDetails.Where(t => t.SiteVisitId == siteVisitId).ToIdSelfTrackingCollection(false);
        }


        public TreeLossIndicatorVm TreeLossIndicator { get; set; }

        public IIdSelfTrackingCollection<ValidationResult> ValidationResults { get; set; }

        /// <summary>
        /// Null for an invalid sequence. Otherwise loaded once per sequence.
        /// </summary>
        public VriHeaderVm VriHeaderVm(SiteVisitSequence siteVisitSequence)
        {
            VriHeaderVm vriHeaderVm = null;

            if (IsValid(siteVisitSequence))
            {
                if (_vriHeaderVm == null)
                {
                    _vriHeaderVm = new Dictionary<SiteVisitSequence, VriHeaderVm>();
                }

                if (!_vriHeaderVm.ContainsKey(siteVisitSequence))
                {
                    _vriHeaderVm.Add(siteVisitSequence, DomainProcessor.VriHeaderVm(siteVisitSequence));
                }

                vriHeaderVm = _vriHeaderVm[siteVisitSequence];
            }

            return vriHeaderVm;
        }

        public GcHeaderNavVm GcHeaderVm(SiteVisitSequence siteVisitSequence)
        {
            if (_gcHeaderVm == null)
            {
                _gcHeaderVm = new Dictionary<SiteVisitSequence, GcHeaderNavVm>();
            }

            if (!_gcHeaderVm.ContainsKey(siteVisitSequence))
            {
                var gcHeaderVm = new GcHeaderNavVm();

                // The sequence must pass IsValid, or the header view model is null and this
                // throws. The same instances are stored in the header and navigation caches, so
                // edits made through either are saved.
                var vriHeaderVm = VriHeaderVm(siteVisitSequence);
                // The ground-call flags are set on the instances that are shared with the plain
                // header and navigation caches.
                vriHeaderVm.IsGroundCall = true;
                gcHeaderVm.VriHeaderVm = _vriHeaderVm[siteVisitSequence] = vriHeaderVm;

                var siteNavVm = SiteNavigationVm(siteVisitSequence);
                siteNavVm.IsGroundCall = true;
                gcHeaderVm.SiteNavigationVm = _siteNavigationVm[siteVisitSequence] = siteNavVm;

                _gcHeaderVm.Add(siteVisitSequence, gcHeaderVm);
            }

            return _gcHeaderVm[siteVisitSequence];
        }

        /// <summary>
        /// Resolved once from the injector and then reused. Also fills the _domainProcessor field.
        /// </summary>
        private IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());
        private IValidator Validator => _validator ?? (_validator = Injector.Resolve<IValidator>());

        /// <summary>
        /// Can be set but not read from outside.
        /// </summary>
        public ValidatorProgress ValidatorFeedback { private get; set; }

        /// <summary>
        /// Returns a copy of the trees on the plot from every loaded visit, so editing its
        /// membership does not change TreeDetails.
        /// </summary>
        public IIdSelfTrackingCollection<TreeDetailVm> PlotTreeDetails(Guid plotId)
        {
            return TreeDetails.Where(td => td.PlotId == plotId).ToIdSelfTrackingCollection(false);
        }

        public DataGridView DataGridView { get; set; }

        /// <summary>
        /// The plot measurement is created if missing. Its summaries are loaded with tracking off,
        /// then mapped into one view model per type and sequence.
        /// </summary>
        public VegetativeLayerSummaryVm VegetativeLayerSummaryVm(PlotMeasurementType plotMeasurementType, SiteVisitSequence sequence)
        {
            if (_vegetativeLayerSummaryVm == null)
            {
                _vegetativeLayerSummaryVm = new Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, VegetativeLayerSummaryVm>>();
            }

            if (!_vegetativeLayerSummaryVm.ContainsKey(plotMeasurementType))
            {
                _vegetativeLayerSummaryVm.Add(plotMeasurementType, new Dictionary<SiteVisitSequence, VegetativeLayerSummaryVm>());
            }

            if (!_vegetativeLayerSummaryVm[plotMeasurementType].ContainsKey(sequence))
            {
                var pm = PlotMeasurement(plotMeasurementType, sequence, null, true);
                pm.TrackingOff();
                // Calls the _domainProcessor field directly, not the DomainProcessor property.
                pm.VegetativeLayerSummaries = _domainProcessor.VegetativeLayerSummaries(pm.Id);   
                
                pm.TrackingOn();

                // Tracking is reset after mapping, so a freshly loaded summary is not dirty.
                var vm = _mapper.Map<VegetativeLayerSummaryVm>(pm.VegetativeLayerSummaries);
                vm.PlotMeasurementId = pm.Id;
                vm.ResetTracking();
                _vegetativeLayerSummaryVm[plotMeasurementType].Add(sequence, vm);
            }

            return _vegetativeLayerSummaryVm[plotMeasurementType][sequence];
        }

        /// <summary>
        /// Like the summary cache: the measurement is created if missing, its items are loaded with
        /// tracking off, then mapped and wrapped with the measurement.
        /// </summary>
        public VegetativePlotItemVmCollection VegetativePlotItemVms(PlotMeasurementType plotMeasurementType, SiteVisitSequence sequence)
        {
            if (_vegetativePlotItems == null)
            {
                _vegetativePlotItems = new Dictionary<PlotMeasurementType, Dictionary<SiteVisitSequence, VegetativePlotItemVmCollection>>();
            }

            if (!_vegetativePlotItems.ContainsKey(plotMeasurementType))
            {
                _vegetativePlotItems.Add(plotMeasurementType, new Dictionary<SiteVisitSequence, VegetativePlotItemVmCollection>());
            }

            if (!_vegetativePlotItems[plotMeasurementType].ContainsKey(sequence))
            {
                var pm = PlotMeasurement(plotMeasurementType, sequence, null, true);
                pm.TrackingOff();

                pm.VegetativePlotItems = _domainProcessor.VegetativePlotItems(pm.Id);
                pm.TrackingOn();

                var vm = _mapper.Map<ICollection<VegetativePlotItemVm>>(pm.VegetativePlotItems);
                _vegetativePlotItems[plotMeasurementType].Add(sequence, new VegetativePlotItemVmCollection(pm, vm));
            }

            return _vegetativePlotItems[plotMeasurementType][sequence];
        }

        public bool HasPlotMeasurementType(PlotMeasurementType plotMeasurementType)
        {
            // True when the type is cached for the current visit or the domain processor reports
            // it.
            return _plotMeasurements.ContainsKey(plotMeasurementType) && _plotMeasurements[plotMeasurementType].ContainsKey(SiteVisitSequence.Current) ||  DomainProcessor.HasPlotMeasurementType(plotMeasurementType, SiteVisitSequence.Current);
        }

        /// <summary>
        /// Reading this creates the succession history measurement when none exists.
        /// </summary>
        public SuccessionHistory SuccessionHistory
        {
            get
            {
                return CurrentPlotMeasurement(PlotMeasurementType.SuccessionHistory, null).SuccessionHistory;
            }
        }

        public float RangeMicroPlotSize => 0.0001f;


        /// <summary>
        /// The measurement type follows the category, and any other category keeps
        /// MerchTallyResources. For example, SiteTreePlot gives SiteTreeTallyResources and
        /// MicroPlot gives MerchTallyResources.
        /// </summary>
        public void InitializePlotCluster(PlotClusterVm pc, PlotCategory plotCategory, SiteVisit siteVisit, int? plotNumber)
        {
            PlotMeasurementType measurementType = PlotMeasurementType.MerchTallyResources;
            switch (plotCategory)
            {
                case PlotCategory.FixedAreaPlot:
                    measurementType = PlotMeasurementType.FixedAreaTallyResources;
                    break;
                case PlotCategory.VariableRadiusPlot:
                    measurementType = PlotMeasurementType.VariableRadiusTallyResources;
                    break;
                case PlotCategory.TreeApproachPoint:
                    measurementType = PlotMeasurementType.TreeApproachPointTallyResources;
                    break;
                case PlotCategory.SiteTreePlot:
                    measurementType = PlotMeasurementType.SiteTreeTallyResources;
                    break;
                // This combined case keeps the MerchTallyResources default.
                case PlotCategory.FixedAreaPlot | PlotCategory.VariableRadiusPlot:
                    break;
            }

            var vri = siteVisit.SitePurpose.IsVri();
            var groundCall = siteVisit.SitePurpose.IsGroundCall();
            var vriOrGc = vri || groundCall;
            var psp = siteVisit.SitePurpose.IsPsp();

            pc.Id = Guid.NewGuid();
            // VRI and ground-call clusters start as variable radius. Previous-visit values and the
            // non-VRI defaults below may override this.
            pc.IsVariableRadius = vriOrGc;
            pc.Category = plotCategory;
            pc.SiteId = siteVisit.SiteId;
            pc.SiteVisitId = siteVisit.Id;
            pc.SiteVisitNumber = siteVisit.Number;
            pc.MeasurementType = measurementType;
            pc.SitePurpose = siteVisit.SitePurpose;
            pc.SiteVisitPurpose = siteVisit.Purpose;
            pc.CanUseAuxiliaryPlotDeadOrFallen = siteVisit.CanUseAuxiliaryPlotDeadOrFallen;
            pc.StemMapIsRequired = siteVisit.StemMapIsRequired;
            pc.StumpsAreRequired = siteVisit.StumpsAreRequired;
            
            // A new plot id, which the previous visit's cluster replaces when one matches.
            pc.PlotId = Guid.NewGuid();

            // A given plot number wins. Otherwise the next number is used, and both may be
            // overridden by the previous visit below.
            pc.PlotNumber = plotNumber ?? _domainProcessor.GetNextPlotNumber(plotCategory);

            // Uses the shared data global's site purpose, not the purpose of the siteVisit
            // argument.
            if (SYDAFEN.Common.Domain.Enum.EnumExtension.IsVri( _dataGlobal.SitePurpose))          
            {
                pc.MeasurementStatus = null;
            }
            else if (plotCategory == PlotCategory.FieldCallBreasthight || plotCategory == PlotCategory.CalibrationRing)
            {
                // No-correlation sites get NOC, other ground call plots COL, all others null.
                pc.MeasurementStatus = _dataGlobal.SitePurpose == SYDAFEN.Common.Domain.Enum.SitePurpose.NoCorrelation ? "NOC" : (plotCategory == PlotCategory.CalibrationRing ? "COL" : null);
            }
            else
            {
                pc.MeasurementStatus = null;
            }
                               
            // Checked in order PSP, NVAF, ground call, then the VRI GS fallback.
            pc.ProjectBusinessProgram = psp ? "PSP" : siteVisit.SitePurpose.IsNvaf() ? "NVAF" : groundCall ? "VRI FC" : "VRI GS";

            // Loads and caches the Previous visit's clusters when they are not cached yet.
            var plotClusters = GetTreePlotClusters(SiteVisitSequence.Previous); // series consistency; use previous to pull in characteristics e.g. plotlen

            if (plotClusters != null)
            {
                if (plotClusters.ContainsKey(plotCategory))
                {
                    // The first previous cluster of the same category and measurement type is
                    // copied.
                    var plotCluster = plotClusters[plotCategory].FirstOrDefault(p => p.MeasurementType == measurementType);

                    if (plotCluster != null)
                    {
                        pc.PlotId = plotCluster.PlotId;
                        pc.PlotNumber = plotCluster.PlotNumber;
                        pc.PlotLength = plotCluster.PlotLength;
                        pc.PlotNumber = plotCluster.PlotNumber;       
                        pc.PlotRadius = plotCluster.PlotRadius;
                        pc.PlotSegment = plotCluster.PlotSegment;
                        pc.PlotShape = plotCluster.PlotShape;
                        pc.SmallTreeSubPlotRadius = plotCluster.SmallTreeSubPlotRadius;
                        pc.PlotWidth = plotCluster.PlotWidth;
                        pc.IsVariableRadius = plotCluster.IsVariableRadius;
                        pc.BasalAreaFactor = plotCluster.BasalAreaFactor;
                        pc.IsCmiIpcWalkthrough = plotCluster.IsCmiIpcWalkthrough;
                    }
                }
            }

            // Outside ground calls, a FieldCallBreasthight plot numbered above 1 throws.
            if (pc.Category == PlotCategory.FieldCallBreasthight && !_dataGlobal.SitePurpose.IsGroundCall() && pc.PlotNumber > 1)
            {
                // The message names the project and site when the visit and site are loaded.
                // Otherwise it shows the plotNumber argument, which may be null.
                if (SiteVisit != null && SiteVisit.Site != null)
                {
                    throw new Exception($"Invalid TD Plot Number Sample {SiteVisit.Site.ProjectName}-{SiteVisit.Site.SiteIdentifier} {_dataGlobal.SitePurpose} {_dataGlobal.SiteVisitPurpose} next TD plot number ={pc.PlotNumber}");
                }

                throw new Exception($"Invalid TD next plot number ={plotNumber}");
            }

            if (groundCall)
            {
                // Only ground-call clusters get a location id.
                pc.LocationId = Guid.NewGuid();
            }

            // A shape copied from the previous visit keeps the previous radius and segment.
            if (!vri)
            {
                // Non-VRI clusters with no shape from a previous visit get fixed circular
                // defaults.
                if (pc.PlotShape == null)
                {
                    pc.PlotShape = "CI";
                    pc.PlotRadius = 11.28F;
                    pc.PartialPlotReason = "NORM";
                    pc.PlotSegment = "FULL";
                    pc.IsVariableRadius = false;
                }              
            }

            // Set whenever neither the previous visit nor the code above supplied a sub-plot
            // radius.
            if (!pc.SmallTreeSubPlotRadius.HasValue)
            {
                pc.SmallTreeSubPlotRadius = 5.64F;
            }

            // Calibration rings are not validated at creation.
            if (pc.Category != PlotCategory.CalibrationRing)
            {
                // The return value is not used.
                Validator.Validate(pc);
            }
        }

        /// <summary>
        /// The cluster is added to the Current cache with tracking on, unlike loaded clusters, so
        /// it counts as a change.
        /// </summary>
        private PlotClusterVm CreatePlotCluster(PlotCategory plotCategory, SiteVisit siteVisit, int? plotNumber)
        {
            var pc = new PlotClusterVm();

            InitializePlotCluster(pc, plotCategory, siteVisit, plotNumber);

            // The new cluster is added to the current visit's clusters only.
            if (!PlotClusters.ContainsKey(plotCategory))
            {
                PlotClusters.Add(plotCategory, new IdSelfTrackingCollection<PlotClusterVm>());
            }

            PlotClusters[plotCategory].Add(pc);
            return pc;
        }
    }
}
