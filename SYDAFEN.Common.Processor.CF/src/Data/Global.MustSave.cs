/*
 * Decides, per data area, whether the cached data for the current site visit needs saving, and
 * lazily loads and caches some related records. Most checks look up the SiteVisitSequence.Current
 * entry in a per-visit dictionary and return its MustSave flag, or false when the dictionary or
 * the entry is missing. Some checks also change data: MustSaveSoils clears depth fields, and
 * MustSaveCalibrationCall flags the calibration call for validation. RangeMeasurement,
 * RangeMicroPlotVms, CalibrationCall and OcularLayerVms fill their caches on first access, so
 * later calls return the same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.GroundCall;

namespace SYDAFEN.Common.Processor.Data
{
    public partial class Global: IGlobal
    {
        private bool MustSavePlotMeasurements()
        {
            // True when any measurement type has a non-empty collection for the current visit that
            // is flagged MustSave; types with no current-visit entry are ignored.
            return PlotMeasurements.Select(v => v.Value).Where(v => v.ContainsKey(SiteVisitSequence.Current) && v[SiteVisitSequence.Current].Any() && v[SiteVisitSequence.Current].MustSave).Any();
        }

        public bool MustSaveVriHeaderVm()
        {
            bool saveCadastre = false;
            if (_vriHeaderVm != null && _vriHeaderVm.ContainsKey(SiteVisitSequence.Current))
            {
                VriHeaderVm vriHeaderVm = _vriHeaderVm[SiteVisitSequence.Current];
                saveCadastre = vriHeaderVm != null && vriHeaderVm.MustSave;
            }
            return saveCadastre;
        }

        public bool MustSaveGcHeaderNavVm()
        {
            bool recalculate = false;
            if (_gcHeaderVm != null && _gcHeaderVm.ContainsKey(SiteVisitSequence.Current))
            {
                GcHeaderNavVm vm = _gcHeaderVm[SiteVisitSequence.Current];
                recalculate = vm != null && vm.MustSave;
            }
            return recalculate;
        }

        private bool MustSaveWalkThruVms()
        {
            bool save = false;
            if (_walkThruVms != null && _walkThruVms.ContainsKey(SiteVisitSequence.Current))
            {
                IIdSelfTrackingCollection<WalkThruVm> walkthruVms = _walkThruVms[SiteVisitSequence.Current];
                save = walkthruVms != null && walkthruVms.MustSave;
            }
            return save;
        }

        public bool MustSavePlotMeasurement(PlotMeasurementType plotMeasurementType, int? plotNumber = null)
        {
            PlotMeasurement plotMeasurement = PlotMeasurement(plotMeasurementType, SiteVisitSequence.Current, plotNumber, false);
            // A null lookup result counts as nothing to save.
            bool save = plotMeasurement != null && plotMeasurement.MustSave; 
            return save;
        }

        public bool MustSaveSoils()
        {
            // Soils count only when the site purpose includes soils, and only the SD measurement
            // of the current visit is checked.
            bool save = _dataGlobal.SitePurpose.HasSoils() && MustSavePlotMeasurement(PlotMeasurementType.SD, null);

            if (save)
            {
                // This runs only when a save is due. Every dirty assessment marked
                // DepthIsNotApplicable has all of its depth fields nulled, so the saved record
                // carries no depth values for it.
                PlotMeasurement(PlotMeasurementType.SD, SiteVisitSequence.Current, null).SoilFeatureAssessments.Where(
                sfa => sfa.IsDirty && sfa.DepthIsNotApplicable).ForEach(sfa =>
                {
                    sfa.BedrockDepth = null;
                    sfa.CarbonatesDepth = null;
                    sfa.FrozenLayerDepth = null;
                    sfa.MottlesDepth = null;
                    sfa.RootRestPanDepth = null;
                    sfa.WaterTableDepth = null;
                    sfa.PitDepth = null;
                });
            }

            return save;
        }

        public bool MustSaveTransects()
        {
            // The order of the checks matters: the indexer runs only after HasTransects, the null
            // check and ContainsKey have all passed.
            bool save = _dataGlobal.SitePurpose.HasTransects() && _transects != null && _transects.ContainsKey(SiteVisitSequence.Current) && _transects[SiteVisitSequence.Current].MustSave;
            
            return save;
        }

        public RangeMicroPlotVmCollection RangeMicroPlotVms(Guid transectId, SiteVisitSequence siteVisitSequence)
        {
            // The cache is keyed by visit sequence only. The transectId filter applies just when
            // an entry is first built, so later calls for the same sequence return that collection
            // whatever transectId they pass.
            if (_rangeMicroPlotVms == null)
            {
                _rangeMicroPlotVms = new Dictionary<SiteVisitSequence, RangeMicroPlotVmCollection>();
            }
            if (!_rangeMicroPlotVms.ContainsKey(siteVisitSequence))
            {
                RangeMeasurement rm = RangeMeasurement(siteVisitSequence);

                ICollection<RangeMicroPlotVm> rangeMicroPlotVms = _mapper.Map<ICollection<RangeMicroPlotVm>>(rm.RangeMicroPlots.Where(rmp => rmp.TransectId == transectId).ToList());
                _rangeMicroPlotVms.Add(siteVisitSequence, new RangeMicroPlotVmCollection(rm, rangeMicroPlotVms));
            }
            return _rangeMicroPlotVms[siteVisitSequence];
        }

        public VegetativePlotItem VegetativePlotItem(Guid vegetativePlotItemId)
        {
            // Flattens every cached collection across all keys and visit sequences. It returns
            // null when no item has the id, and SingleOrDefault throws if more than one item
            // matches.
            VegetativePlotItem plotItem = _vegetativePlotItems.
                SelectMany(vpi => vpi.Value).
                SelectMany(svs => svs.Value.ToList()).Select(col => col.VegetativePlotItem).SingleOrDefault(vpi => vpi.Id == vegetativePlotItemId);
            return plotItem;
        }

        public RangeMeasurement RangeMeasurement(SiteVisitSequence siteVisitSequence)
        {
            if (_rangeMeasurements == null)
            {
                _rangeMeasurements = new Dictionary<SiteVisitSequence, RangeMeasurement>();
            }

            // Data loads only for a valid sequence that is not yet cached, so each sequence
            // reaches the domain processor at most once.
            if (IsValid(siteVisitSequence) && !_rangeMeasurements.ContainsKey(siteVisitSequence))
            {
                PlotMeasurement plotMeasurement = PlotMeasurement(PlotMeasurementType.RS, siteVisitSequence, null);
                // Tracking is turned off while the range measurement is attached and turned back
                // on afterwards, so the attach itself is not recorded as a change to the plot
                // measurement.
                plotMeasurement.TrackingOff();
                plotMeasurement.RangeMeasurement = _domainProcessor.RangeMeasurement(plotMeasurement.Id);

                if (plotMeasurement.RangeMeasurement == null)
                {
                    // When the domain processor has no record, a placeholder covering the FULL
                    // segment is attached instead, so a valid sequence always gets a non-null
                    // value.
                    plotMeasurement.RangeMeasurement = new RangeMeasurement()
                    {
                        PlotMeasurementId = plotMeasurement.Id,
                        PlotSegment = "FULL",
                        IsPlaceHolder = true
                    };
                }
                plotMeasurement.TrackingOn();
                _rangeMeasurements[siteVisitSequence] = plotMeasurement.RangeMeasurement;
            }

            // An invalid sequence that was never cached returns null.
            if (!_rangeMeasurements.ContainsKey(siteVisitSequence))
            {
                return null;
            }
            return _rangeMeasurements[siteVisitSequence];
        }

        public bool MustSaveSurfaceSubstrates()
        {
            // Surface substrates are due for saving when either the transects or the SURFS plot
            // measurement need saving.
            bool save = MustSaveTransects() || MustSavePlotMeasurement(PlotMeasurementType.SURFS, null);

            return save;
        }

        private bool MustSaveSiteNavigationVm()
        {
            bool savesiteloc = false;
            if (_siteNavigationVm != null && _siteNavigationVm.ContainsKey(SiteVisitSequence.Current))
            {
                SiteNavigationVm siteNavigationVm = _siteNavigationVm[SiteVisitSequence.Current];
                savesiteloc = siteNavigationVm != null && siteNavigationVm.MustSave;
            }
            return savesiteloc;
        }

        private bool MustSaveAccessNotes()
        {
            bool saveAccessNotes = false;
            saveAccessNotes = _accessNotes != null && _accessNotes.MustSave;
            return saveAccessNotes;
        }

        private bool MustSaveCalibrationCall()
        {
            bool save = _dataGlobal.SitePurpose.IsGroundCall();
            if (save)
            {
                // When tree details have changed, the loaded calibration call is marked for
                // validation as a side effect of this check.
                if (_calibrationCall != null && TreeDetails.MustSave)
                {
                    CalibrationCall.MustValidate = true;
                }
                // For a ground-call site, the result depends only on the cached call's own flag,
                // and it is false if nothing has been loaded.
                save = _calibrationCall != null && _calibrationCall.MustSave;
            }
            return save;
        }

        private bool MustSaveValidationResults()
        {
            return ValidationResults != null && ValidationResults.MustSave;
        }

        public bool SavePlotMeasurements()
        {
            // Stays true when no measurement needs saving.
            bool saved = true;
            // Types with no entry for the current visit are skipped. Because of the
            // short-circuit, once one save fails, the remaining measurements are not attempted.
            PlotMeasurements.Where(pm => pm.Value.ContainsKey(SiteVisitSequence.Current)).SelectMany(pm => pm.Value[SiteVisitSequence.Current]).Where(pm => pm.MustSave).ForEach(plotMeasurement =>
            {
                saved = saved && DomainProcessor.SavePlotMeasurement(plotMeasurement);
            });
            return saved;
        }
        public CalibrationCall CalibrationCall
        {
            get
            {
                // The call is loaded once per cached instance for SiteVisitId and mirrored into
                // _dataGlobal, so both refer to the same object.
                if (_calibrationCall == null)
                {
                    _calibrationCall = _domainProcessor.CalibrationCallForSiteVisit(SiteVisitId.Value);
                    _dataGlobal.CalibrationCall = _calibrationCall;
                }
                return _calibrationCall;
            }
        }


        public bool ValidateCalibrationCall()
        {
            bool valid = true;

            // Validation runs only for a loaded call on a ground-call site when the call or the
            // tree details are flagged; otherwise the result is true.
            if (_calibrationCall != null && _dataGlobal.SitePurpose.IsGroundCall() && (_calibrationCall.MustValidate || TreeDetails.MustValidate))
            {
                // Derived values come from the TM measurements. For example, three measurements
                // whose first has a basal area factor of 2 give 3 and 2. With none, both values
                // are null.
                IEnumerable<PlotMeasurement> plotMeasuremets =  PlotMeasurementsNoCreate(PlotMeasurementType.TM, SiteVisitSequence.Current);
                bool plotMeasuremetsAny = plotMeasuremets.Any();
                CalibrationCall.NumberOfTreePlots = !plotMeasuremetsAny?null:(int?)plotMeasuremets.Count();
                CalibrationCall.BasalAreaFactor = !plotMeasuremetsAny? null :(float?)plotMeasuremets.First().BasalAreaFactor;
                // A nullable Sum skips null percents, so 40, null and 25 give 65. An empty
                // collection gives 0, never null.
                int? nonVegetatedCoverPercent = _calibrationCall.NonVegetatedCovers.Sum(nvc => nvc.CoverPercent);
                // The setter is only called when the total actually differs.
                if (_calibrationCall.NonVegetatedCoverPercent != nonVegetatedCoverPercent)
                {
                    _calibrationCall.NonVegetatedCoverPercent = nonVegetatedCoverPercent;
                }

                // Changed tree details push MustValidate down through the ocular layers, their
                // tree species and the non-vegetated covers, so the Validator checks the whole
                // graph.
                if (TreeDetails.MustValidate)
                {
                    CalibrationCall.MustValidate = true;
                    _calibrationCall.OcularLayers.MustValidate = true;
                    _calibrationCall.OcularLayers.ForEach(layer =>
                    {
                        layer.MustValidate = true;
                        layer.TreeSpecies.MustValidate = true;
                        layer.TreeSpecies.ForEach(ts => ts.MustValidate = true);
                    }
                    );
                    _calibrationCall.NonVegetatedCovers.MustValidate = true;
                    _calibrationCall.NonVegetatedCovers.ForEach(nvc => nvc.MustValidate = true);
                }
                valid = Validator.Validate(_calibrationCall);
            }
            return valid;
        }


        public IdSelfTrackingCollection<CalculatedLayerVm> CalculatedLayerVms
        {
            get
            {
                // Not cached here; each read delegates to the domain processor.
                return DomainProcessor.CalculatedLayerVms;
            }
        }

        public bool ShowTreesForAllPlots { get; set; }

        public OcularLayerVmCollection OcularLayerVms
        {
            get
            {
                if (_ocularLayerVms == null)
                {
                    // The first access builds the collection from CalibrationCall, which may load
                    // that call.
                    _ocularLayerVms = DomainProcessor.OcularLayerVms(CalibrationCall);
                }
                else
                {
                    // Later accesses re-sort the same instance in place with
                    // OcularLayerVmComparer. Tracking is off during the clear and re-add, so the
                    // reorder is not recorded as edits.
                    _ocularLayerVms.TrackingOff();
                    List<OcularLayerVm> sortedList = _ocularLayerVms.ToList();
                    sortedList.Sort(new OcularLayerVmComparer());
                    _ocularLayerVms.Clear();
                    sortedList.ForEach(l => _ocularLayerVms.Add(l));
                    _ocularLayerVms.TrackingOn();
                }
                return _ocularLayerVms;
            }
        }

        public bool ValidateTransects()
        {
            bool valid = true;
            // MustSaveTransects being true guarantees that the current-visit entry exists before
            // it is indexed.
            if (MustSaveTransects())
            {
                valid = Validator.Validate(_transects[SiteVisitSequence.Current]);
            }
            return valid;
        }
    }
}
