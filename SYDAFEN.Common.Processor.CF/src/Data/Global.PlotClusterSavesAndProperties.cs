/*
 * Part of the Global state object. It saves plot clusters for the current site visit sequence,
 * validates site feature assessments, and holds the per-site-visit caches and view flags.
 * SavePlotClusters saves each category's clusters that must be saved, then their plot corners. On
 * success it resets tracking and, when out-tree parameters changed, recomputes in/out plot
 * parameters, which can remove validation results for trees that have just become out of plot.
 * Setting SiteVisitId to a new value drops the cached collections so that lazy getters such as
 * SiteVisit and WalkThruVms reload for the new visit, and it copies or clears the site metadata on
 * the shared data global. MustSave ORs together the dirty checks of each cached area.
 */
namespace SYDAFEN.Common.Processor.Data
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.ViewModel.Model.Site;
    using SYDAFEN.Common.ViewModel.Tool;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Domain.Metadata.Site;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Tracking;

    #endregion
    
	public partial class Global : IGlobal
    {
		/// <summary>
		/// Returns true when nothing needed saving or every save succeeded. Because success is
		/// shared across clusters, one failed save skips every later save in the same call, but
		/// SaveValidationResults still runs.
		/// </summary>
		public bool SavePlotClusters()
        {
            // There is nothing to save when the cluster dictionary is not loaded, has no entry for
            // the current sequence, or has no category collection flagged MustSave. In that case
            // the save and re-validation blocks are both skipped.
            bool success = _plotClusters == null || !_plotClusters.ContainsKey(SiteVisitSequence.Current) || _plotClusters[SiteVisitSequence.Current].Values.All(pc => !pc.MustSave);
			IEnumerable<PlotClusterVm> postPlotClusters = null;

            if (!success)
            {
				// For ground-call sites the dirty clusters are collected before saving. ToList
				// evaluates the query now, so it does not run after the saves and ResetTracking
				// below.
				if (_dataGlobal.SitePurpose.IsGroundCall())
				{
					Dictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> pre = _plotClusters[SiteVisitSequence.Current];
					postPlotClusters = pre.Select(pd => PlotClusters.Values).SelectMany(pcs => pcs).SelectMany(x => x).Where(ppc => ppc.IsDirty).ToList();
				}

                success = true;

                // This is a deferred query, evaluated by the ForEach below over the collections
                // whose MustSave is true.
                var plotClustersToSave = _plotClusters[SiteVisitSequence.Current].Values
                                                                             .Where(pc => pc.MustSave);

                plotClustersToSave.ForEach(pc => 
                {
                    // This flag is read before the save, because ResetTracking runs afterwards.
                    var haveOutTreeParametersChanged = pc.Any(x => x.HaveOutTreeParametersChanged);

                    // The collection is saved first, then each cluster's corners. The && skips a
                    // save once any earlier save in this call has failed.
                    success = success && DomainProcessor.SaveNoReset(pc);

                    pc.ForEach(cluster =>
                    {
                        success = success && DomainProcessor.SaveNoReset(cluster.PlotCorners);
                    });
                    // Tracking is reset and parameters recomputed only while every save so far in
                    // this call has succeeded.
                    if (success)
                    {
                        pc.ResetTracking();

                        if (haveOutTreeParametersChanged)
                        {
                            UpdateInOutCalculatorPlotParameters();
                        }
                    }
                });

                // Validation results are saved even when a cluster save failed.
                SaveValidationResults();
            }

			// Re-validation needs every save to succeed, and postPlotClusters is set only for
			// ground-call sites.
			if (success && postPlotClusters != null)
			{
				IValidator validator = Injector.Resolve<IValidator>();
				postPlotClusters.ForEach(pc => 
				{

					// A plot measurement with no tree details is not re-validated. The cluster's Id
					// is its plot measurement's Id.
					if (TreeDetails.Any(td => td.PlotMeasurementId == pc.Id))
					{
						PlotMeasurement pm = DomainProcessor.PlotMeasurement(pc.Id);
						pm.TreeDetailVms = TreeDetails.Where(td => td.PlotMeasurementId == pm.Id).ToIdSelfTrackingCollection(false);
						// ValidateAll is set on the one resolved validator before each measurement
						// is validated.
						validator.ValidateAll = true;
						validator.Validate(pm);
					}
				});
			}

            return success;
        }

		/// <summary>
		/// Returns validation results on any of the tree's instance ids, except those whose
		/// ValidationId is in OutNonZTreeAllowedBvrs. The list is materialised so a caller can
		/// remove its items from ValidationResults while iterating it.
		/// </summary>
		public IEnumerable<ValidationResult> NonOutBvrsForTree(TreeDetailVm td)
		{
			return ValidationResults.Where(vr => td.InstanceIds.Any(id => id == vr.InstanceId) && 
																			!SYDAFEN.Common.Processor.Validation.Core.Validator.OutNonZTreeAllowedBvrs.Contains(vr.ValidationId)).ToList();
		}

		/// <summary>
		/// Recomputes in/out plot parameters for the clusters of the current visit and tree plot,
		/// then re-derives the out-of-plot state of each non-placeholder tree in the visit.
		/// </summary>
		private void UpdateInOutCalculatorPlotParameters()
		{
			// Nothing matches when SiteVisitId or TreePlotId is null, so no calculator runs.
			_plotClusters[SiteVisitSequence.Current]
				.Values
				.SelectMany(pcs => pcs)
				.Where(cluster => SiteVisitId != null &&
													cluster.SiteVisitId == SiteVisitId &&
													(TreePlotId != null && (cluster.PlotId == TreePlotId)))
				.ForEach(cluster =>
			{
				// A calculator is resolved for each matching cluster.
				var calc = Injector.Resolve<IInOutCalculatorPlotParameters>();
				calc.UpdatePlotParameters(cluster);
			});

			// TreeDetails is set to null whenever SiteVisitId changes, so it may not be loaded
			// yet.
			if (TreeDetails == null)
			{
				return;
			}
			
			TreeDetails.Where(td => td.SiteVisitId == SiteVisitId && !td.IsPlaceHolder)
					   .ForEach(td =>
			               {                         
									td.SetIsOutOfPlot();
									// A tree loses its results only when its out-of-plot state
									// changed and it is now out of plot. The changed flag is
									// cleared here once that change has been handled.
									if (td.IsOutOfPlotChanged && td.IsOutOfPlot.IsTrue())
									{
										td.IsOutOfPlotChanged = false;
										var bvrsToDelete = NonOutBvrsForTree(td);
							          	bvrsToDelete.ForEach(bvr => ValidationResults.Remove(bvr));
									}
			           			 });
			// This save also runs when no tree qualified.
			SaveValidationResults();
		}

		/// <summary>
		/// Valid when the SFA plot measurement needs no save. Otherwise the P and D location
		/// assessments are each validated, but only when present and flagged MustValidate.
		/// </summary>
		public bool ValidateSiteFeatureAssessment()
		{
			bool valid = !MustSavePlotMeasurement(PlotMeasurementType.SFA);
			if (!valid)
			{
				SiteFeatureAssessment sfaP = CurrentPlotMeasurement(PlotMeasurementType.SFA).SiteFeatureAssessments
						.FirstOrDefault(x => x.MeasurementLocation == "P");
				// Each location is validated into its own variable before they are combined, so D
				// is still validated when P fails.
				bool validP = sfaP == null || !sfaP.MustValidate || Validator.Validate(sfaP);
				
				SiteFeatureAssessment sfaD = CurrentPlotMeasurement(PlotMeasurementType.SFA).SiteFeatureAssessments
						.FirstOrDefault(x => x.MeasurementLocation == "D");
				bool validD = sfaD == null || !sfaD.MustValidate || Validator.Validate(sfaD);
				valid = validP && validD;
			} 
			
			return valid;
		}

        #region Properties

        public String ActiveView { get; set; }
        public Type CurrentView { get; set; }
        public LogAssessment LogAssessment { get; set; }
        public bool SelectingSiteTreeCandidates { get; set; }
        public bool OnlyShowSiteTrees { get; set; }
        public bool SortTreesByNumberOnly { get; set; }
        /// <summary>
        /// Looked up lazily by SiteVisitId and cached until SiteVisitId changes. It stays null, and
        /// the lookup is retried on the next get, when no visit list is loaded or the id is not
        /// found.
        /// </summary>
        public SiteVisit SiteVisit
        {
            get
            {
                if (_siteVisit == null && DomainProcessor.SiteVisits != null)
                {
                    _siteVisit = DomainProcessor.SiteVisits.FirstOrDefault(sv => sv.Id == SiteVisitId);
                    // The change is published only when the visit is first resolved and the data
                    // global still holds a different id.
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
            get { return _siteVisitId; }
            set
            {
                // Assigning the current id does nothing. Any different id, including null, clears
                // the per-visit caches and view flags before the new id is stored.
                if (_siteVisitId != value)
                {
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
                    _viewMappingProvider.Clear();
                    // After the caches are released, large lookups are reloaded and a full garbage
                    // collection is forced.
                    LookupCache.LoadLargeLookups();

                    GC.Collect();
                    // The id is stored only after clearing, so the lazy getters resolve against
                    // the new visit.
                    _siteVisitId = value;

                    if (_siteVisitId != null)
                    {
                        // When no metadata is found for the id, the data global's purpose, site
                        // and visit id fields are left unchanged.
                        _dataGlobal.DomainMetadata = _domainMetadataRepository.GetMetadataUsingSiteVisitId(_siteVisitId);

                        if (_dataGlobal.DomainMetadata != null)
                        {
                            _dataGlobal.SiteVisitPurpose =  _dataGlobal.DomainMetadata.SiteVisitPurpose;
                            _dataGlobal.SitePurpose = _dataGlobal.DomainMetadata.SitePurpose;
                            _dataGlobal.SiteId = _dataGlobal.DomainMetadata.SiteId;
                            _dataGlobal.PspSiteIdentifier = _dataGlobal.DomainMetadata.PspSiteIdentifier;
                            _dataGlobal.PspSitePurpose = _dataGlobal.DomainMetadata.PspSitePurpose;
                            _dataGlobal.SiteVisitId = _siteVisitId;
                            LoadSiteVisitIds();
                        }
                    }
                    else
                    {

                        // Clearing to null disconnects the repositories and resets the data
                        // global's site fields.
                        DomainProcessor.DisconnectAllRepositories();

                        _dataGlobal.SiteVisitId = null;
                        _dataGlobal.DomainMetadata = null;
                        _dataGlobal.SitePurpose = null;
                        _dataGlobal.SiteVisitPurpose = null;
                        _dataGlobal.SiteVisitCount = null;
                        _dataGlobal.SiteId = null;
                        _dataGlobal.PspSitePurpose = null;
                        _dataGlobal.SiteVisitCount = null;

                        // Tracking is switched off around Clear and then back on.
                        ValidationResults.TrackingOff();
                        ValidationResults.Clear();
                        ValidationResults.TrackingOn();
                    }
                }
            }
        }
	
        private ILookupCache LookupCache
        {
            get { return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>()); }
        }
        
        /// <summary>
        /// A dictionary keyed by sequence, created on first use. Each sequence is loaded once from
        /// DomainProcessor and cached until SiteVisitId changes.
        /// </summary>
        public IIdSelfTrackingCollection<WalkThruVm> WalkThruVms(SiteVisitSequence siteVisitSequence)
        {
            if (_walkThruVms == null)
            {
                _walkThruVms = new Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<WalkThruVm>>();
            }
            if (!_walkThruVms.ContainsKey(siteVisitSequence))
            {
                var walkThruVms = DomainProcessor.WalkThruVms(siteVisitSequence).ToIdSelfTrackingCollection(true);
                _walkThruVms.Add(siteVisitSequence, walkThruVms);
            }
            return _walkThruVms[siteVisitSequence];            
        }

        /// <summary>
        /// Returns true when there is no measurement for that type and plot number, because there
        /// is then nothing to save.
        /// </summary>
        public bool SavePlotMeasurement(PlotMeasurementType measurementType, int? plotNumber = null)
        {
            bool saveResult = true;
            PlotMeasurement pm = PlotMeasurement(measurementType, SiteVisitSequence.Current, plotNumber);
            
            if (pm != null)
            {
                saveResult = DomainProcessor.SavePlotMeasurement(pm);
            }
            return saveResult;
        }
        
        public Transect CurrentTransect
        {
            get { return _currentTransect; }
            set
            {
                // Changing the transect drops the cached range micro-plot view models, so they
                // rebuild for the new transect.
                if (_currentTransect != value)
                {
                    _rangeMicroPlotVms = null;
                }
                _currentTransect = value;
            }
        }

        #endregion Properties

        /// <summary>
        /// Returns false when there is no site visit. Each check is stored in a variable before the
        /// OR, so every check runs with no short-circuit.
        /// </summary>
        public bool MustSave()
        {
            bool mustSave = false;
            if (SiteVisitId != null)
            {               
                var mustSaveTransects = MustSaveTransects();
                
                var mustSaveAccessNotes = MustSaveAccessNotes();
                var mustSavesiteNavigation = MustSaveSiteNavigationVm();

                var mustSaveSoils = MustSaveSoils();

                var mustSaveVriHeaderVm = MustSaveVriHeaderVm();

                
                var mustSaveWalkThruVms = MustSaveWalkThruVms();
             
                var mustSaveCalibrationCall = MustSaveCalibrationCall();
                
                var mustSaveGcHeaderNavVm = MustSaveGcHeaderNavVm();
                
                var mustSavePlotMeasurements = MustSavePlotMeasurements();
                
                var mustSaveValidationResults = MustSaveValidationResults();

                mustSave = mustSaveTransects ||
                           mustSaveAccessNotes ||
                           mustSavesiteNavigation ||                           
                           mustSaveVriHeaderVm ||
                           mustSaveWalkThruVms ||                                          
                           mustSavePlotMeasurements ||
                           mustSaveValidationResults ||
                          mustSaveSoils || 
                          mustSaveGcHeaderNavVm || 
                          mustSaveCalibrationCall;
            }
            return mustSave;
        }

    }
}
