/*
 * Prepares, validates and saves the current site visit's data held in this partial Global class:
 * plot measurements, walk-throughs, access notes, navigation and header view models, the
 * calibration call, transects and validation results. Validate runs plot-cluster validation first
 * and only goes on to the other validators when that passes. Save runs every save method, with
 * plot measurements last. Both combine all results so that a single failure fails the whole call.
 * Tree details and per-sequence header view models are loaded once and then served from fields.
 * The domain processor and validator are resolved from the injector on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Data
{
    public partial class Global : IGlobal
    {
        #region PlotMeasurements Processing

        #region Plot Measurement Save & Validate Methods

        //This method is to populate id's and other necessary info for the PlotMeasurmentVm before it's validated
        public bool ValidatePlotMeasurements()
        {
            IEnumerable<KeyValuePair<PlotMeasurementType, Dictionary<SiteVisitSequence, IdSelfTrackingCollection<PlotMeasurement>>>> pmList;
            // Starts true, so a site with no plot measurements, or none for the current visit,
            // counts as valid.
            var saved = true;
            if (PlotMeasurements != null && PlotMeasurements.Any())
            {
                // Deferred query that keeps only measurement types with an entry for the current
                // visit sequence, so earlier visits' measurements are neither changed nor
                // validated here.
                pmList =
                    from pm in PlotMeasurements
                    where pm.Value.ContainsKey(SiteVisitSequence.Current)
                    select pm;

                pmList.ForEach(pmKeyValue =>
                {
                    // Deferred filter, so each ForEach and SingleOrDefault below enumerates the
                    // current collection again and picks only records flagged MustValidate.
                    var mustValidate = pmKeyValue.Value[SiteVisitSequence.Current].Where(pm => pm.MustValidate);
                    mustValidate.ForEach(pm =>
                    {
                        // A missing measurement date is filled with the current date and time
                        // before validation.
                        if (!pm.MeasurementDate.HasValue)
                        {
                            pm.MeasurementDate = DateTime.Now;
                        }

                        // Trees still carrying an empty Guid get a new id, so every tree is
                        // validated with a distinct, non-empty id.
                        pm.TreeDetailVms.Where(td => td.TreeId == Guid.Empty).ForEach(td => td.TreeId = Guid.NewGuid());
                    });

                    // This runs only for a ground call that has a calibration call loaded. It
                    // touches only tree-plot measurements and trees that have a species and are
                    // currently flagged as leading or second species.
                    if (_dataGlobal.SitePurpose.IsGroundCall() && CalibrationCall != null)
                    {
                        (
                            from pm in mustValidate
                            where pm.Category.IsTreePlotCategory()
                            select pm).ForEach(pm =>
                        {
                            pm.TreeDetailVms.Where(td => !td.Species.IsNullOrWhiteSpace()).Where(td => td.IsALeadingSpeciesTree || td.IsASecondSpeciesTree).ForEach(td =>
                            {
                                td.IsLeadingSpeciesTree = null; // collect all species measurements
                                td.IsSecondSpeciesTree = null; // because this is a ground call
                            });
                        });
                    }

                    if (_dataGlobal.SitePurpose.HasSmallTreesOrStumps(_dataGlobal.PspSitePurpose))
                    {
                        // SingleOrDefault returns null when there is no SM measurement and throws
                        // if the current collection holds more than one flagged SM record.
                        var sisPm = mustValidate.SingleOrDefault(pm => pm.Category == PlotCategory.SM);
                        if (sisPm != null)
                        {
                            if (!sisPm.MeasurementDate.HasValue)
                            {
                                sisPm.MeasurementDate = DateTime.Today;
                            }
                        }
                    }

                    if (_dataGlobal.SitePurpose.HasStumpPlot())
                    {
                        // Same rule as the SM case above, applied to the ST stump measurement.
                        var spsPm = mustValidate.SingleOrDefault(pm => pm.Category == PlotCategory.ST);
                        if (spsPm != null)
                        {
                            if (!spsPm.MeasurementDate.HasValue)
                            {
                                spsPm.MeasurementDate = DateTime.Today;
                            }
                        }
                    }

                    // The whole current collection is validated, not only the MustValidate
                    // records. Putting `&& saved` after the call keeps later types validating
                    // after an earlier type fails.
                    saved = Validator.Validate(pmKeyValue.Value[SiteVisitSequence.Current]) && saved;
                });
            }

            return saved;
        }
        #endregion

        #endregion

        #region WalkThruVms Processing

        #region WalkThruVms Save & Validate Methods

        public bool ValidateWalkThruVms()
        {
            var retVal = true;

            // A null list for the current sequence means there is nothing to validate, and the
            // result stays true.
            if (WalkThruVms(SiteVisitSequence.Current) != null)
            {
                foreach (var walkThruVm in WalkThruVms(SiteVisitSequence.Current))
                {
                    // New walk-throughs without a site visit are attached to the current one.
                    // SiteVisitId.Value throws if SiteVisitId is null at this point.
                    if (walkThruVm.IsNew && walkThruVm.SiteVisitId == Guid.Empty)
                    {
                        walkThruVm.SiteVisitId = SiteVisitId.Value;
                    }
                    // Records not flagged MustValidate count as valid. The loop does not stop on a
                    // failure, so every flagged record is validated.
                    var ok = true;
                    if (walkThruVm.MustValidate)
                    {
                        ok = Validator.Validate(walkThruVm);
                    }

                    if (!ok)
                    {
                        retVal = false;
                    }
                }
            }

            return retVal;
        }

        public bool SaveWalkThruVms()
        {
            var retVal = true;

            // Returns true without saving when nothing has been loaded for the current visit
            // sequence.
            if (_walkThruVms != null && _walkThruVms.ContainsKey(SiteVisitSequence.Current))
            {
                retVal = DomainProcessor.Save(_walkThruVms[SiteVisitSequence.Current]);
            }

            return retVal;
        }
        #endregion

        #endregion

        #region TreeDetail Processing

        #region TreeDetail Manipulation

        public TreeDamage TreeDamage { get; set; }

        public TreeDetailVm TreeDetail { get { return _treeDetail; } set { SetTreeDetail(value); } }

        /// <summary>
        /// Selecting a tree detail clears the log assessment, damage and loss indicator for the
        /// previous selection.
        /// </summary>
        public TreeDetailVm SetTreeDetail(TreeDetailVm tvm)
        {
            // A reference match returns early, so assigning the same tree again keeps its
            // dependent selections.
            if (_treeDetail == tvm)
            {
                return tvm; // no change
            }

            _treeDetail = tvm;

            // Both branches clear the same three properties, so any change of selection, including
            // to null, resets them.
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
        /// Selects a tree by instance id; a null id clears the selection.
        /// </summary>
        public void SetTreeDetail(Guid? instanceId)
        {
            if (instanceId == null)
            {
                SetTreeDetail((TreeDetailVm)null);
                return;
            }

            ((ITreeListJumpProcessor)_domainProcessor).GotoPageForTreeMeasurementInstanceId(instanceId.Value);
            // The pager is moved to the page holding the instance first. Single throws unless
            // exactly one tree in TreeDetails has that id, and TreeDetails may be narrowed by
            // OnlyShowSiteTrees.
            SetTreeDetail(TreeDetails.Single(td => td.Id == instanceId));
        }

        //returns soil sample for the current visit (no legacy)
        public SoilSample CurrentVisitSoilSample(Guid soilSampleId)
        {
            // Uses the current visit's soil-sample measurement without creating one. Single throws
            // if no sample has the given id.
            return PlotMeasurementNoCreate(PlotMeasurementType.SS).SoilSamples.Single(ss => ss.Id == soilSampleId);
        }

        #endregion

        #region TreeDetail Query

        private IIdSelfTrackingCollection<TreeDetailVm> _treeDetails;
        public IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
        {
            get
            {
                // LockObj serializes the lazy load so concurrent readers cannot each load the
                // collection.
                lock (LockObj)
                {
                    if (_treeDetails == null)
                    {
                        // Tree details are loaded from the domain processor only when a site visit
                        // id is known; otherwise an empty collection is cached.
                        _treeDetails = (SiteVisitId != null) ? DomainProcessor.TreeDetailVms.ToIdSelfTrackingCollection() : new IdSelfTrackingCollection<TreeDetailVm>();
                        return _treeDetails;
                    }

                    // When OnlyShowSiteTrees is set, only site trees of the current site visit are
                    // returned.
                    return OnlyShowSiteTrees
                        ? _treeDetails.Where(td => td.IsSiteTree && td.SiteVisitId == SiteVisitId).ToIdSelfTrackingCollection()
                        : _treeDetails;
                }
            }

            set
            {
                _treeDetails = value;
                // Setting the collection to null also clears the selected tree and its dependent
                // selections.
                if (_treeDetails == null)
                {
                    SetTreeDetail((TreeDetailVm)null);
                }
            }
        }

        public bool SiteHasTrees()
        {
            // The site-tree filter is switched off so trees from any visit count. The flag is then
            // restored to its previous value.
            var oldOnlyShowSiteTrees = OnlyShowSiteTrees;
            OnlyShowSiteTrees = false;
            var ret = PlotClusters != null
                      && PlotClusters.Any()
                      && TreeDetails.Any();
            OnlyShowSiteTrees = oldOnlyShowSiteTrees;
            return ret;
        }

        public IIdSelfTrackingCollection<TreeDetailVm> SiteVisitTreeDetails(SiteVisitSequence siteVisitSequence)
        {
            var siteVisitId = GetSiteVisitId(siteVisitSequence);
            // Maps the sequence to its site visit id, then filters TreeDetails, which is itself
            // subject to OnlyShowSiteTrees.
            return TreeDetails.Where(t => t.SiteVisitId == siteVisitId).ToIdSelfTrackingCollection();
        }
        #endregion

        #endregion

        #region Lookup TreeCondition Processing

        #region Lookup TreeCondition Query

        public TreeLossIndicatorVm TreeLossIndicator { get; set; }

        #endregion

        #region Lookup TreeCondition Save & Validate Methods

        #endregion

        #endregion

        #region Validation

        #region ValidationResult Processing

        #region ValidationResult query

        public IIdSelfTrackingCollection<ValidationResult> ValidationResults { get; set; }
        #endregion

        #region ValidationResult Save & Validate Methods
        #endregion

        #endregion

        #endregion

        #region VriHeader Processing

        public VriHeaderVm VriHeaderVm(SiteVisitSequence siteVisitSequence)
        {
            VriHeaderVm retVal = null;
            // Returns null for an invalid sequence. Otherwise the header is fetched from the
            // domain processor once per sequence and cached in _vriHeaderVm.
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

                retVal = _vriHeaderVm[siteVisitSequence];
            }

            return retVal;
        }
        #endregion

        #region GCHeaderNav Processing

        public GcHeaderNavVm GcHeaderVm(SiteVisitSequence siteVisitSequence)
        {
            if (_gcHeaderVm == null)
            {
                _gcHeaderVm = new Dictionary<SiteVisitSequence, GcHeaderNavVm>();
            }

            // The ground-call header is built once per sequence and reused on later calls.
            if (!_gcHeaderVm.ContainsKey(siteVisitSequence))
            {
                var gcHeaderVm = new GcHeaderNavVm();

                var vriHeaderVm = VriHeaderVm(siteVisitSequence);
                vriHeaderVm.IsGroundCall = true;
                // The ground-call-flagged VRI header is written back into _vriHeaderVm, so the
                // cached header and the one inside the ground-call header are the same instance.
                gcHeaderVm.VriHeaderVm = _vriHeaderVm[siteVisitSequence] = vriHeaderVm;

                var siteNavVm = SiteNavigationVm(siteVisitSequence);
                siteNavVm.IsGroundCall = true;
                // The site navigation model is stored back into _siteNavigationVm in the same way,
                // so SaveSiteNavigationVm and SaveGcHeaderNavVm see the same instance.
                gcHeaderVm.SiteNavigationVm = _siteNavigationVm[siteVisitSequence] = siteNavVm;

                _gcHeaderVm.Add(siteVisitSequence, gcHeaderVm);
            }

            return _gcHeaderVm[siteVisitSequence];
        }
        #endregion

        #region Common Fields and Properties

        private IDomainProcessor DomainProcessor
        {
            get
            {
                // Resolved from the injector on first access and reused through the field
                // afterwards.
                return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());
            }
        }

        private IValidator Validator
        {
            get
            {
                // Resolved lazily in the same way as DomainProcessor.
                return _validator ?? (_validator = Injector.Resolve<IValidator>());
            }
        }

        #endregion

        #region Common Save & Validate Methods

        public ValidatorProgress ValidatorFeedback { private get; set; }

        public bool Validate()
        {
            // Sleep prevention is started here but not stopped in this method. BaseStation sets no power monitor.
            PowerMonitor?.StartPreventSleep("Global.Validate");
            // If plot clusters fail, no other validator runs and Validate returns false.
            var retVal = ValidatePlotClusters();
            if (retVal)
            {
                // Each validator is called and stored before the results are combined. This way a
                // failure does not short-circuit the rest, and every section gets validated.
                var okTransects = ValidateTransects();
                var okAccessNotes = ValidateAccessNotes();
                var okSiteNavigationVm = ValidateSiteNavigationVm();
                var okVriHeaderVm = ValidateVriHeaderVm();
                var okWalkThruVms = ValidateWalkThruVms();
                var okSiteFeatureAssessment = ValidateSiteFeatureAssessment();
                var okGcHeaderNavVm = ValidateGcHeaderNavVm();
                var okCalibrationCallVm = ValidateCalibrationCall();
                var okPlotMeasurements = ValidatePlotMeasurements();

                retVal = okAccessNotes
                    && okSiteNavigationVm
                    && okVriHeaderVm
                    && okWalkThruVms
                    && okPlotMeasurements
                    && okSiteFeatureAssessment
                    && okTransects
                    && okCalibrationCallVm
                    && okGcHeaderNavVm;
            }

            return retVal;
        }

        public bool SaveTransects()
        {
            // Returns true without saving when MustSaveTransects reports nothing to save.
            return !MustSaveTransects() || _domainProcessor.Save(Transects(SiteVisitSequence.Current));
        }

        //Save all domain objects if they are dirty (new, changed or deleted)
        public bool Save()
        {
            // Sleep prevention covers the whole save and is stopped just before returning.
            PowerMonitor?.StartPreventSleep("Global.Save");
            // Each save result is held in its own variable, so every save runs even after an
            // earlier one fails.
            var okAccessNotes = SaveAccessNotes();
            var okSiteNavigationVm = SaveSiteNavigationVm();
            var okVriHeaderVm = SaveVriHeaderVm();
            var okWalkThruVms = SaveWalkThruVms();
            var okValidationResults = SaveValidationResults();
            var okGcHeaderNavVm = SaveGcHeaderNavVm();
            var okCalibrationCallVm = SaveCalibrationCall();
            var okTransects = SaveTransects();

            // Save Last!!
            var okPlotMeasurements = SavePlotMeasurements();

            // Save reports success only when every save succeeded.
            var retVal = okTransects
                         && okAccessNotes
                         && okSiteNavigationVm
                         && okVriHeaderVm
                         && okWalkThruVms
                         && okPlotMeasurements
                         && okValidationResults
                         && okCalibrationCallVm
                         && okGcHeaderNavVm;
            PowerMonitor?.StopPreventSleep("Global.Save");
            return retVal;
        }
        /// <summary>
        /// Passes through the site visit count held by _dataGlobal.
        /// </summary>
        public int? SiteVisitCount
        {
            get
            {
                return _dataGlobal.SiteVisitCount;
            }
        }

        #endregion

        #region ValidationResult Save & Validate Methods

        public bool SaveValidationResults()
        {
            // Validation results are written only when MustSaveValidationResults says so.
            var shouldSave = MustSaveValidationResults();
            var filesSaved = false;
            if (shouldSave)
            {
                filesSaved = DomainProcessor.Save(ValidationResults);
            }

            // Returns true when nothing had to be saved, otherwise the outcome of the save.
            return shouldSave ? (filesSaved) : true;
        }
        #endregion

        #region AccessNote Save & Validate Methods

        public bool SaveAccessNotes()
        {
            // Unlike the other save methods, access notes are passed to the domain processor with
            // no must-save or current-sequence check.
            return DomainProcessor.Save(_accessNotes);
        }
        #endregion

        #region CalibrationCall Save & Validate Methods

        public bool SaveCalibrationCall()
        {
            // Short-circuit: the domain processor is called only when MustSaveCalibrationCall is
            // true, and the result is true otherwise.
            var retVal = !MustSaveCalibrationCall()
                       || DomainProcessor.SaveCalibrationCall(_calibrationCall);
            return retVal;
        }
        #endregion

        #region AccessNote Save & Validate Methods

        public bool ValidateAccessNotes()
        {
            if (_accessNotes != null)
            {
                // TryToPurge runs over a separate list built from the notes, so the loop does not
                // iterate the collection itself while notes are purged.
                _accessNotes.ToList().ForEach(an => an.TryToPurge());
                // Notes are renumbered from 1 in list order after purging. For example, if three
                // notes remain, they get 1, 2 and 3.
                for (var i = 0; i < _accessNotes.Count; i++)
                {
                    _accessNotes[i].SequenceNumber = i + 1;
                }
            }
            return Validator.Validate(_accessNotes);
        }
        #endregion

        #region SiteNavigationVm Save & Validate Methods

        public bool ValidateSiteNavigationVm()
        {
            var ret = true;
            // Only the current visit sequence's navigation model is validated; if none is loaded,
            // the result is true.
            if (_siteNavigationVm != null && _siteNavigationVm.ContainsKey(SiteVisitSequence.Current))
            {
                ret = Validator.Validate(_siteNavigationVm[SiteVisitSequence.Current]);
            }
            return ret;
        }
        #endregion

        #region VriHeaderVm Save & Validate Methods

        public bool SaveVriHeaderVm()
        {
            var retVal = true;
            // Only the current sequence's VRI header is saved; if none is cached, the result is
            // true.
            if (_vriHeaderVm != null && _vriHeaderVm.ContainsKey(SiteVisitSequence.Current))
            {
                retVal = DomainProcessor.Save(_vriHeaderVm[SiteVisitSequence.Current]);
            }

            return retVal;
        }
        #endregion

        #region GcHeaderNavVm Save & Validate Methods

        public bool SaveGcHeaderNavVm()
        {
            var retVal = true;
            var navRetVal = true;
            // The VRI header and site navigation parts are saved independently, so both are
            // attempted even if one fails. A missing part counts as success.
            if (_gcHeaderVm != null && _gcHeaderVm.ContainsKey(SiteVisitSequence.Current))
            {
                var gc = _gcHeaderVm[SiteVisitSequence.Current];
                if (gc != null)
                {
                    if (gc.VriHeaderVm != null)
                    {
                        retVal = DomainProcessor.Save(gc.VriHeaderVm);
                    }
                    if (gc.SiteNavigationVm != null)
                    {
                        navRetVal = DomainProcessor.Save(gc.SiteNavigationVm);
                    }
                }
            }
            // True only when both parts saved, or were absent.
            return retVal ? navRetVal : false;
        }
        #endregion
    }
}
