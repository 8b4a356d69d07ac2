/*
 * Keeps lazily built caches, one per site visit sequence, of transects, tree plot clusters by
 * category and site navigation view models, each loaded from DomainProcessor on first request and
 * handed back as the same instance afterwards. Single-item lookups for transects and soil feature
 * assessments insert placeholder objects when the requested type or location is missing. Several
 * methods work out whether an id sits under the "R" or "S" transect, or the "P" or "D" pit
 * location, by searching the first side and otherwise falling back to the second. The save and
 * validate methods act only on what is cached for SiteVisitSequence.Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.Utility;

namespace SYDAFEN.Common.Processor.Data
{
    /// <summary>
    /// The domain of interest can be represented as a tree with SiteVisit as its root, and sub-branches of the tree
    /// are associated with transect and plot sequence numbers. Therefore, managing the global state of a tree should be represented
    /// by an object defining the position within the tree, and a collection of state objects to represent the children below that level.
    /// </summary>
    public partial class Global : IGlobal
    {
        /// <summary>
        /// How many transects are there to iterate through?
        /// </summary>
        public IIdSelfTrackingCollection<Transect> Transects(SiteVisitSequence? siteVisitSequence = null)
        {
            // A missing argument means the current visit, so a call with no arguments and one with
            // SiteVisitSequence.Current read and fill the same cache entry.
            if (siteVisitSequence == null)
            {
                siteVisitSequence = SiteVisitSequence.Current;
            }
            // The cache is created on first use instead of at construction.
            if (_transects == null)
            {
                _transects =
                    new Dictionary<SiteVisitSequence, IIdSelfTrackingCollection<Transect>>();
            }

            // Each sequence is loaded from DomainProcessor once; later calls return the same
            // collection, so edits made to it stay in memory until saved.
            if (!_transects.ContainsKey(siteVisitSequence.Value))
            {
                _transects.Add(siteVisitSequence.Value, DomainProcessor.Transects(siteVisitSequence.Value).ToIdSelfTrackingCollection(false));
            }

            var transects = _transects[siteVisitSequence.Value];

            return transects;
        }

        /// <summary>
        /// Gets a transect for a given site visit sequence
        /// </summary>
        /// <param name="transectType"></param>
        /// <param name="siteVisitSequence"></param>
        /// <returns></returns>
        public Transect Transect(SiteVisitSequence siteVisitSequence, string transectType)
        {
            // Calling Transects first guarantees that _transects holds an entry for this sequence,
            // which the lookup further down depends on.
            var transects = Transects(siteVisitSequence);

            // Create missing transect placeholder objects.
            if (transects.All(trans => trans.TransectType != transectType))
            {
                // Placeholders are only created for the current visit; for any other sequence a
                // missing transect type falls through to SingleOrDefault and yields null.
                if (siteVisitSequence == SiteVisitSequence.Current)
                {
                    transects.Add(new Transect
                    {
                        TransectType = transectType,
                        SiteVisitId = SiteVisitId.Value,
                        IsPlaceHolder = true
                    });
                }
            }

            // Set it to be used throughout the application.
            CurrentTransect = _transects[siteVisitSequence].SingleOrDefault(trans => trans.TransectType == transectType);

            // CurrentTransect is overwritten on every call, including the calls made by the
            // transect-type helpers below, so the last lookup decides what the rest of the
            // application sees.
            return CurrentTransect;
        }

        /// <summary>
        /// Gets the soil feature assessments (ProfileAccount) for a pit at a given site visit sequence
        /// </summary>
        public IIdSelfTrackingCollection<SoilFeatureAssessment> SoilFeatureAssessments
        {
            get
            {
                // Goes through the PlotMeasurement overload that takes no sequence argument, so
                // the SD plot measurement that overload resolves to supplies the collection.
                return PlotMeasurement(PlotMeasurementType.SD).SoilFeatureAssessments;
            }
        }

        /// <summary>
        /// Gets the soil feature assessment (ProfileAccount) for a pit at the site visit sequence and measurement location
        /// </summary> 
        /// <param name="siteVisitSequence"></param>
        /// <param name="measurementLocation"></param>
        /// <returns></returns>
        public SoilFeatureAssessment SoilFeatureAssessment(SiteVisitSequence siteVisitSequence, string measurementLocation)
        {
            // The SD plot measurement holds the soil pit, and its SoilFeatureAssessments
            // collection is where a missing location receives a placeholder.
            var soilPit = PlotMeasurement(PlotMeasurementType.SD, siteVisitSequence);

            // A placeholder is added only when no assessment has this location, so a repeated call
            // finds the existing one and adds nothing.
            if (soilPit.SoilFeatureAssessments.All(sfa => sfa.MeasurementLocation != measurementLocation))
            {
                var placeHolder = new SoilFeatureAssessment
                {
                    PlotMeasurementId = PlotMeasurement(PlotMeasurementType.SD, siteVisitSequence).Id,
                    MeasurementLocation = measurementLocation,
                    IsPlaceHolder = true
                };

                // The placeholder is added between TrackingOff and TrackingOn, so the insertion
                // happens while tracking is off and tracking is back on for later edits.
                soilPit.TrackingOff();
                soilPit.SoilFeatureAssessments.Add(placeHolder);
                soilPit.TrackingOn();
            }

            // SingleOrDefault throws if two assessments share the location, so the collection is
            // expected to hold at most one per location.
            return soilPit.SoilFeatureAssessments.SingleOrDefault(sfa => sfa.MeasurementLocation == measurementLocation);
        }

        /// <summary>
        /// Builds, on first request for a sequence, a dictionary of plot cluster collections keyed
        /// by category, and returns that cached dictionary on every later call.
        /// </summary>
        public IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> GetTreePlotClusters(SiteVisitSequence siteVisitSequence)
        {
            if (_plotClusters == null)
            {
                _plotClusters = new Dictionary<SiteVisitSequence, Dictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>>>();
            }

            if (!_plotClusters.ContainsKey(siteVisitSequence))
            {
                var clusterByCategory = new Dictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>>();
                // The empty dictionary is registered before it is filled, and the ForEach below
                // fills it in place.
                _plotClusters.Add(siteVisitSequence, clusterByCategory);

                DomainProcessor.PlotClusterVms(siteVisitSequence).ForEach(vm =>
                                                                          {
                                                                              if (!clusterByCategory.ContainsKey(vm.Category))
                                                                              {
                                                                                  clusterByCategory.Add(vm.Category, new IdSelfTrackingCollection<PlotClusterVm>());
                                                                                  // A new category collection has its tracking reset
                                                                                  // before any cluster is added to it.
                                                                                  clusterByCategory[vm.Category].ResetTracking();
                                                                              }

                                                                              var plotClusterList = clusterByCategory[vm.Category];

                                                                              // Tracking is switched off while the list is changed
                                                                              // and switched back on at the end of each item.
                                                                              plotClusterList.TrackingOff();

                                                                              // Auxiliary tree plot categories keep a single
                                                                              // cluster. When a second one arrives, the rules
                                                                              // below decide which cluster stays; every other
                                                                              // category simply appends.
                                                                              if (plotClusterList.Any() && vm.Category.IsAuxiliaryTreePlotCategory())
                                                                              {
                                                                                  Log.Debug(string.Format("Duplicate {0} Plot found", vm.Category));

                                                                                  var clusterAlreadyOnList = plotClusterList.First();

                                                                                  // With both clusters dated, the list is replaced
                                                                                  // only if the new cluster has dimensions (a radius,
                                                                                  // a variable-radius factor, a width or a length) and
                                                                                  // the kept one has none. For example, a kept cluster
                                                                                  // with no size and a new one with PlotRadius set
                                                                                  // means the new one replaces it, while two sized
                                                                                  // clusters keep the first.
                                                                                  if (vm.MeasurementDate.HasValue && clusterAlreadyOnList.MeasurementDate.HasValue)
                                                                                  {
                                                                                      var newClusterHasRadiusByIdOrFactor = vm.PlotRadius != null ||
                                                                                                                            (vm.IsVariableRadius &&
                                                                                                                             vm.PlotRadiusFactor != null) ||
                                                                                                                            vm.PlotWidth != null || vm.PlotLength != null;

                                                                                      var alreadyClusterHasRadiusByIdOrFactor = clusterAlreadyOnList.PlotRadius != null ||
                                                                                                                                (clusterAlreadyOnList.IsVariableRadius && clusterAlreadyOnList.PlotRadiusFactor != null)
                                                                                                                                || clusterAlreadyOnList.PlotWidth != null || clusterAlreadyOnList.PlotLength != null;
                                                                                      if (newClusterHasRadiusByIdOrFactor != alreadyClusterHasRadiusByIdOrFactor)
                                                                                      {
                                                                                          if (newClusterHasRadiusByIdOrFactor)
                                                                                          {
                                                                                              plotClusterList.Clear();
                                                                                              plotClusterList.Add(vm);
                                                                                          }
                                                                                      }
                                                                                  }
                                                                                  else if (vm.MeasurementDate.HasValue)
                                                                                  {
                                                                                      plotClusterList.Clear();
                                                                                      plotClusterList.Add(vm);
                                                                                  }
                                                                              }
                                                                              else
                                                                              {
                                                                                  plotClusterList.Add(vm);
                                                                              }

                                                                              plotClusterList.TrackingOn();
                                                                          });
            }

            return _plotClusters[siteVisitSequence];
        }

        /// <summary>
        /// Returns null when IsValid rejects the sequence, and nothing is cached in that case;
        /// valid sequences are loaded once and reused.
        /// </summary>
        public SiteNavigationVm SiteNavigationVm(SiteVisitSequence siteVisitSequence)
        {
            SiteNavigationVm siteNavigationVm = null;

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

                siteNavigationVm = _siteNavigationVm[siteVisitSequence];
            }

            return siteNavigationVm;
        }

        /// <summary>
        /// Gets the Range[R or S] bearing for the "owning" RangeMeasurement of a given RangeMicroPlot or RangeMicroPlotLayer.
        /// </summary>
        public string RangeTransectType(Guid rangeMeasurementOrMicroPlotOrLayerId)
        {
            var transectType = "R";

            // Uses the current visit's R transect, which Transect creates as a placeholder if
            // missing; this call also sets CurrentTransect to that transect.
            var transect = Transect(SiteVisitSequence.Current, transectType) ?? Transect(SiteVisitSequence.Current, transectType);

            if (transect.Id != rangeMeasurementOrMicroPlotOrLayerId)
            {
                if (HasPlotMeasurementType(PlotMeasurementType.RS))
                {
                    var rm = CurrentPlotMeasurement(PlotMeasurementType.RS);

                    if (rm.RangeMeasurement.Id != rangeMeasurementOrMicroPlotOrLayerId)
                    {
                        if (rm.RangeMeasurement.RangeMicroPlots.All(microPlot => microPlot.Id != rangeMeasurementOrMicroPlotOrLayerId))
                        {
                            if (rm.RangeMeasurement.RangeMicroPlots.SelectMany(rmp => rmp.Layers).All(layer => layer.Id != rangeMeasurementOrMicroPlotOrLayerId))
                            {
                                transectType = "S";
                            }
                        }
                    }
                }
            }

            return transectType;
        }

        /// <summary>
        /// Answers "R" if the R transect contains the id, or if a CWD or SWD plot measurement
        /// exists and contains it. For example, an id missing from the transect but found in the
        /// CWD measurement stays "R"; found nowhere, it becomes "S".
        /// </summary>
        public string CoarseAndSmallWoodyDebrisTransectType(Guid transectOrDebrisId)
        {
            var transectType = "R";

            var transect = Transect(SiteVisitSequence.Current, transectType) ?? Transect(SiteVisitSequence.Current, transectType);

            if (!transect.Contains(transectOrDebrisId))
            {
                // The HasPlotMeasurementType test comes first, so CurrentPlotMeasurement is only
                // called for a type that exists, because || stops at the first true operand.
                if (!HasPlotMeasurementType(PlotMeasurementType.CWD) || !CurrentPlotMeasurement(PlotMeasurementType.CWD).Contains(transectOrDebrisId))
                {
                    if (!HasPlotMeasurementType(PlotMeasurementType.SWD) || !CurrentPlotMeasurement(PlotMeasurementType.SWD).Contains(transectOrDebrisId))
                    {
                        transectType = "S";
                    }
                }
            }

            return transectType;
        }

        /// <summary>
        /// Same fallback as the debris check, with the SURFS plot measurement as the only second
        /// place searched before answering "S".
        /// </summary>
        public string SurfaceSubstrateTransectType(Guid transectOrSurfaceSubstrateId)
        {
            var transectType = "R";

            var transect = Transect(SiteVisitSequence.Current, transectType) ?? Transect(SiteVisitSequence.Current, transectType);

            if (!transect.Contains(transectOrSurfaceSubstrateId))
            {
                if (!HasPlotMeasurementType(PlotMeasurementType.SURFS) || !CurrentPlotMeasurement(PlotMeasurementType.SURFS).Contains(transectOrSurfaceSubstrateId))
                {
                    transectType = "S";
                }
            }

            return transectType;
        }

        public bool SaveSurfaceSubstrates()
        {
            // The variable holds true when MustSaveSurfaceSubstrates reports that nothing needs
            // saving, and in that case the method returns true without calling any save.
            var saveSurfaceSubstrates = !MustSaveSurfaceSubstrates();

            // The current transects are saved first; because && stops at the first false, a failed
            // transect save skips the SURFS plot measurement save and the method returns false.
            var saved = saveSurfaceSubstrates ||
                        (DomainProcessor.Save(Transects(SiteVisitSequence.Current)) &&
                         SavePlotMeasurement(PlotMeasurementType.SURFS));

            return saved;
        }

        /// <summary>
        /// Gets the type ( P or D ) for the SoilFeatureAssessment that "owns" THE SoilFeature or SoilDescription
        /// </summary>
        /// <param name="siteVisitSequence"></param>
        /// <param name="soilFeatureOrDescriptionId"></param>
        /// <returns></returns>
        public string MeasurementLocation(SiteVisitSequence siteVisitSequence, Guid soilFeatureOrDescriptionId)
        {
            var measurementLocation = "P";

            // Looking up the P assessment can add a placeholder to the soil pit as a side effect
            // when none exists yet.
            var soilFeatureAssessment = SoilFeatureAssessment(siteVisitSequence, measurementLocation);

            if (soilFeatureAssessment.Id != soilFeatureOrDescriptionId)
            {
                if (soilFeatureAssessment.OrganicSoilDescriptions.All(sd => sd.Id != soilFeatureOrDescriptionId))
                {
                    if (
                        soilFeatureAssessment.SoilDescriptions.All(sd => sd.Id != soilFeatureOrDescriptionId))
                    {
                        measurementLocation = "D";
                    }
                }
            }

            return measurementLocation;
        }

        /// <summary>
        /// Returns true when no view model is cached for the current visit; otherwise it returns
        /// whatever DomainProcessor.Save reports for that view model.
        /// </summary>
        public bool SaveSiteNavigationVm()
        {
            var saved = true;
            
            if (_siteNavigationVm != null)
            {
                if (_siteNavigationVm.ContainsKey(SiteVisitSequence.Current))
                {
                    var siteNavigationVm = _siteNavigationVm[SiteVisitSequence.Current];

                    // When the view model must be saved, null reference and tie point tag numbers
                    // are set to 0 before the save.
                    if (siteNavigationVm.MustSave)
                    {
                        if (siteNavigationVm.ReferencePointReferenceFeatureReferenceTagNumber.IsNull())
                        {
                            siteNavigationVm.ReferencePointReferenceFeatureReferenceTagNumber = 0;
                        }

                        if (siteNavigationVm.TiePointReferenceFeatureReferenceTagNumber.IsNull())
                        {
                            siteNavigationVm.TiePointReferenceFeatureReferenceTagNumber = 0;
                        }
                    }

                    // Save is called for the cached view model whether or not MustSave is set;
                    // only the tag-number defaults depend on that flag.
                    saved = DomainProcessor.Save(_siteNavigationVm[SiteVisitSequence.Current]);
                }
            }

            return saved;
        }

        public bool ValidatePlotClusters()
        {
            // Validation is skipped (true) when no clusters are cached for the current visit or
            // the cached dictionary has no categories; a category whose collection is empty still
            // counts as present.
            var canSave = _plotClusters == null || !_plotClusters.ContainsKey(SiteVisitSequence.Current) || !_plotClusters[SiteVisitSequence.Current].Values.Any();

            if (!canSave)
            {
                var plots = _plotClusters[SiteVisitSequence.Current];
                // Only category collections flagged MustValidate are checked; the others never
                // affect the result.
                var plotsWithMustValidate = plots.Values.Where(pc => pc.MustValidate);

                canSave = true;

                plotsWithMustValidate.ForEach(pc =>
                                                  {
                                                      // Any cluster still lacking a measurement date is
                                                      // given today's date before validation, so the date
                                                      // is written into the cached view models even if
                                                      // validation then fails.
                                                      pc.Where(vm => vm.MeasurementDate == null).ForEach(
                                                          vm => vm.MeasurementDate = DateTime.Today);

                                                      // Every collection is still validated after one
                                                      // fails, because Validate is called before the
                                                      // overall result is read; that result stays false.
                                                      canSave = Validator.Validate(pc) && canSave;
                                                  });
            }

            return canSave;
        }
    }
}
