/*
 * Saves a plot measurement and the child records that belong to its measurement type, and
 * separately a VRI header with its crew responsibilities. SavePlotMeasurement is the entry point
 * for measurements. It writes the measurement row, first writing its plot cluster when the
 * measurement is new, and then its plot corners. It then picks one private helper by
 * MeasurementType to save the matching child collections. Helpers mostly use SaveNoReset, and
 * steps are chained with && so a failure skips the later writes. Tracking on the measurement is
 * reset only when the whole chain returned true.
 */
#region

using System;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

#endregion

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor
    {
        #region Save Methods

        /// <summary>
        /// Returns true without writing when the header is null or has nothing pending. Before
        /// writing, dates pass through ToNullableDate and empty BGC variant and phase strings
        /// become null.
        /// </summary>
        public bool Save(VriHeaderVm vriHeaderVm)
        {
            var saved = true;
            if (vriHeaderVm != null && vriHeaderVm.MustSave)
            {
                vriHeaderVm.StartDate = vriHeaderVm.StartDate.ToNullableDate();
                vriHeaderVm.EndDate = vriHeaderVm.EndDate.ToNullableDate();
                vriHeaderVm.BgcVariant = vriHeaderVm.BgcVariant.ConvertEmptyToNull();
                vriHeaderVm.BgcPhase = vriHeaderVm.BgcPhase.ConvertEmptyToNull();

                // An unregistered crew entry is stored with no CrewMemberId, even if one was set
                // on the view model.
                foreach (var vm in vriHeaderVm.CrewMemberResponsibilities)
                {
                    if (vm.MustSave)
                    {
                        if (vm.IsUnregisteredCrew)
                        {
                            vm.CrewMemberId = null;
                        }
                    }
                }

                // The header row is written before its crew responsibilities, and the
                // responsibilities are skipped when the header fails.
                saved = SaveNoReset(vriHeaderVm) && Save(vriHeaderVm.CrewMemberResponsibilities);
                // Tracking is switched off while the dates are normalized again, so these
                // post-save assignments are not recorded as new edits. Tracking is reset only on
                // success, so a failed save keeps the header's pending changes for another
                // attempt.
                vriHeaderVm.TrackingOff();

                vriHeaderVm.StartDate = vriHeaderVm.StartDate.ToNullableDate();
                vriHeaderVm.EndDate = vriHeaderVm.EndDate.ToNullableDate();

                vriHeaderVm.TrackingOn();
                if (saved)
                {
                    vriHeaderVm.ResetTracking();
                }
            }

            return saved;
        }

        /// <summary>
        /// A null or unchanged interpretation counts as saved. Otherwise the interpretation row is
        /// written first, then its disturbances, then its tree species. Tracking is reset only if
        /// all three succeeded.
        /// </summary>
        private bool SaveSuccessionInterpretationPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var interpretation = plotMeasurement.SuccessionInterpretation;
            var saved = interpretation == null || !interpretation.MustSave;
            var reset = false;
            if (!saved)
            {
                saved = SaveNoReset(interpretation);
                saved = saved && Save(interpretation.Disturbances);
                saved = saved && Save(interpretation.TreeSpecies);
                reset = saved;
            }

            if (reset)
            {
                interpretation.ResetTracking();
            }

            return saved;
        }

        /// <summary>
        /// Saves the ecosystem description and then its locations. A null or unchanged description
        /// counts as saved.
        /// </summary>
        private bool SaveEcoPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var ecoSiteDescription = plotMeasurement.SiteEcosystemDescription;
            if (ecoSiteDescription != null)
            {
                var locations = ecoSiteDescription.SiteEcosystemLocations;
                // When at least one location is new, every placeholder location is flagged new as
                // well, so it is written along with it. When none is new, placeholders keep their
                // current state.
                if (locations.Any(x => x.IsNew))
                {
                    locations.ForEach(y =>
                        {
                            if (y.IsPlaceHolder)
                            {
                                y.IsNew = true;
                            }
                        });
                }
            }

            var saved = ecoSiteDescription == null || !ecoSiteDescription.MustSave;
            if (!saved)
            {
                saved = SaveNoReset(ecoSiteDescription) && Save(ecoSiteDescription.SiteEcosystemLocations);
            }

            return saved;
        }

        private bool SaveSiteFeatureAssessmentPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var siteFeatureAssessments = plotMeasurement.SiteFeatureAssessments;
            // An empty collection with no pending deletions is skipped without checking MustSave.
            var saved = (!siteFeatureAssessments.Any() && !siteFeatureAssessments.Deleted.Any()) || !siteFeatureAssessments.MustSave;
            if (!saved)
            {
                // Reached only when the collection has rows or deletions and reports pending
                // changes.
                saved = SaveNoReset(siteFeatureAssessments);
            }

            return saved;
        }

        /// <summary>
        /// RangeMeasurement is dereferenced without a null check. Micro plots are written only when
        /// at least one of them is dirty, and then each micro plot's layers are saved too.
        /// </summary>
        private bool SaveRangeMeasurementPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var rangeMeasurement = plotMeasurement.RangeMeasurement;
            var saved = !rangeMeasurement.MustSave;
            if (!saved)
            {
                saved = SaveNoReset(rangeMeasurement);
                if (rangeMeasurement.RangeMicroPlots != null)
                {
                    if (rangeMeasurement.RangeMicroPlots.Any(rmp => rmp.IsDirty))
                    {
                        saved = saved && SaveNoReset(rangeMeasurement.RangeMicroPlots);
                        // Once saved is false, && skips the Save call for every remaining micro
                        // plot's layers.
                        rangeMeasurement.RangeMicroPlots.ForEach(rmp => saved = saved && Save(rmp.Layers));
                    }
                }
            }

            return saved;
        }

        /// <summary>
        /// Empty with no pending deletions, or unchanged, counts as saved.
        /// </summary>
        private bool SaveSoilSamplePlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var soilSamples = plotMeasurement.SoilSamples;
            var saved = (!soilSamples.Any() && !soilSamples.Deleted.Any()) || !soilSamples.MustSave;
            if (!saved)
            {
                // Restarts from true because the flag was false on entering this branch.
                saved = true;
                // Each deleted sample has its horizons cleared and saved before the sample
                // collection is written, so those horizon removals are recorded ahead of their
                // parent sample's.
                soilSamples.Deleted.Cast<SoilSample>().ForEach(del =>
                    {
                        del.Horizons.Clear();
                        saved = saved && Save(del.Horizons);
                    });
                saved = saved && SaveNoReset(soilSamples);
                // Horizons of the remaining samples are saved after their parents, one sample at a
                // time, stopping at the first failure.
                soilSamples.ForEach(td => saved = saved && Save(td.Horizons));
            }

            return saved;
        }

        /// <summary>
        /// SuccessionHistory is dereferenced without a null check. It is written directly through
        /// the active repository, then its tree cover origins, treatments and natural disturbances
        /// are saved in that order.
        /// </summary>
        private bool SaveSuccessionHistoryPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var succesionHistory = plotMeasurement.SuccessionHistory;
            var saved = !succesionHistory.MustSave;
            if (!saved)
            {
                saved = _ActiveRepository.SaveNoReset(succesionHistory);
                saved = saved && Save(succesionHistory.TreeCoverOrigins);
                saved = saved && Save(succesionHistory.PlotTreeTreatments);
                saved = saved && Save(succesionHistory.NaturalDisturbances);
            }

            return saved;
        }

        /// <summary>
        /// A null or empty list counts as saved.
        /// </summary>
        private bool SaveStumpTallyVms(PlotMeasurement plotMeasurement)
        {
            var models = plotMeasurement.StumpTallyVms;
            var saved = models == null || !models.Any();
            if (!saved)
            {
                if (models.Any(st => st.IsNew))
                {
                    // Only new stump tallies are stamped with the measurement's Id, and existing
                    // rows keep theirs.
                    models.Where(st => st.IsNew).ForEach(vm => vm.PlotMeasurementId = plotMeasurement.Id);
                }
                saved = Save(models);
            }

            return saved;
        }

        /// <summary>
        /// Returns true at once for a null measurement. For an unchanged measurement, the row write
        /// is skipped but the type-specific children below are still saved. For example, an
        /// untouched measurement whose soil samples were edited reaches the SS case with retVal
        /// true.
        /// </summary>
        public bool SavePlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var retVal = plotMeasurement == null || !plotMeasurement.MustSave;
            if (!retVal)
            {
                // A date that is set but equal to default(DateTime) is treated as unset and
                // replaced with the current local time. A null date stays null.
                if (plotMeasurement.MeasurementDate != null && plotMeasurement.MeasurementDate == default(DateTime))
                {
                    plotMeasurement.MeasurementDate = DateTime.Now;
                }
                // A new tree plot's row is written by its plot cluster first, when the cluster is
                // not saved yet, so it holds what the plot cluster screen holds. Plot corners are
                // saved only when the measurement row saved.
                retVal = (!plotMeasurement.IsNew || SaveResetOnlyMe(_Global.GetPlotCluster(plotMeasurement.Category, plotMeasurement.PlotNumber)))
                         && SaveNoReset(plotMeasurement) && SaveNoReset(plotMeasurement.PlotCorners);

            }

            // Runs only after the measurement row, when it needed saving, succeeded. A measurement
            // type with no case here leaves retVal true.
            if (retVal && plotMeasurement != null)
            {
                switch (plotMeasurement.MeasurementType)
                {
                    case PlotMeasurementType.AuxE:
                    case PlotMeasurementType.AuxN:
                    case PlotMeasurementType.AuxS:
                    case PlotMeasurementType.AuxW:
                    // Tree measurement and the four auxiliary directions share the tree-detail
                    // save.
                    case PlotMeasurementType.TM:
                        retVal = SaveTreeDetails(plotMeasurement.TreeDetailVms);
                        break;
                    case PlotMeasurementType.CWD:
                        retVal = SaveCoarseWoodyDebrisPlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.ECO:
                        retVal = SaveEcoPlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.RS:
                        retVal = SaveRangeMeasurementPlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.SD:
                        retVal = SaveSoilDescriptionPlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.SFA:
                        retVal = SaveSiteFeatureAssessmentPlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.SH:
                        retVal = SaveSuccessionHistoryPlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.SURFS:
                        retVal = SaveSurfaceSubstrates(plotMeasurement);
                        break;
                    // HAM and TAS share one helper because both are saved through vegetative layer
                    // summaries and plot items.
                    case PlotMeasurementType.HAM:
                        retVal = SaveHamTasPlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.SLTT:
                        // The helper is told whether the site's purpose is PSP.
                        retVal = SaveSmallTreeGridVms(plotMeasurement, _DataGlobal.SitePurpose.IsPsp());
                        break;
                    case PlotMeasurementType.SWD:
                        retVal = SaveSmallWoodyDebrisPlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.SHRUBT:
                        retVal = SaveShrubPlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.SS:
                        retVal = SaveSoilSamplePlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.SI:
                        retVal = SaveSuccessionInterpretationPlotMeasurement(plotMeasurement);
                        break;
                    case PlotMeasurementType.STUMPT:
                        retVal = SaveStumpTallyVms(plotMeasurement);
                        break;
                    case PlotMeasurementType.TAS:
                        retVal = SaveHamTasPlotMeasurement(plotMeasurement);
                        break;
                }
            }

            // A false result leaves tracking untouched, so the measurement still reports its
            // pending changes.
            if (retVal && plotMeasurement != null)
            {
                plotMeasurement.ResetTracking();
            }

            return retVal;
        }


        /// <summary>
        /// Layer summaries are skipped when empty or unchanged, and plot items are saved only if
        /// the summaries succeeded. Deleted items have their layer coverages cleared and saved
        /// first, and clearing happens only while no earlier step has failed. Then the item
        /// collection is written, followed by each remaining item's coverages.
        /// </summary>
        private bool SaveHamTasPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var vegLayerSum = plotMeasurement.VegetativeLayerSummaries;
            var saved = !vegLayerSum.Any() || !vegLayerSum.MustSave;
            if (!saved)
            {
                saved = SaveNoReset(vegLayerSum);
            }
            if (saved)
            {
                var vegPlotItems = plotMeasurement.VegetativePlotItems;
                vegPlotItems.Deleted.Cast<VegetativePlotItem>().ForEach(vpi => { if (saved) { vpi.VegetativeLayerCoverages.Clear(); } saved = saved && Save(vpi.VegetativeLayerCoverages); });

                saved = saved && SaveNoReset(vegPlotItems);
                vegPlotItems.ForEach(vpi => saved = saved && Save(vpi.VegetativeLayerCoverages));
            }

            return saved;
        }

        /// <summary>
        /// Unlike soil samples, an empty collection with only deletions pending counts as saved
        /// here. When the assessments save, each one's organic soil descriptions and then its soil
        /// descriptions are written, stopping at the first failure.
        /// </summary>
        private bool SaveSoilDescriptionPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var siteFeatsAssesss = plotMeasurement.SoilFeatureAssessments;
            var saved = !siteFeatsAssesss.Any() || !siteFeatsAssesss.MustSave;
            if (!saved)
            {
                saved = SaveNoReset(siteFeatsAssesss);

                if (saved)
                {
                    siteFeatsAssesss.ForEach(
                        sfa =>
                        saved = saved && SaveNoReset(sfa.OrganicSoilDescriptions) && SaveNoReset(sfa.SoilDescriptions));
                }
            }

            return saved;
        }

        /// <summary>
        /// Coarse woody debris is a single collection save, with no MustSave check here.
        /// </summary>
        private bool SaveCoarseWoodyDebrisPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var saved = SaveNoReset(plotMeasurement.CoarseWoodyDebrisPieces);
            return saved;
        }

        private bool SaveSurfaceSubstrates(PlotMeasurement plotMeasurement)
        {
            var saved = SaveNoReset(plotMeasurement.SurfaceSubstrates);
            return saved;
        }

        private bool SaveSmallWoodyDebrisPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            // The tally collection is written only after the measurement row succeeds.
            var saved = SaveNoReset(plotMeasurement.SmallWoodyDebrisMeasurement) && SaveNoReset(plotMeasurement.SmallWoodyDebrisMeasurement.SmallWoodyDebrisTallies);
            return saved;
        }

        private bool SaveShrubPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var saved = SaveNoReset(plotMeasurement.ShrubTallies);
            return saved;
        }

        /// <summary>
        /// A null grid counts as saved and touches nothing. Otherwise every small tree tally for
        /// the current site visit is loaded, cleared and saved, and then replaced by tallies
        /// rebuilt from the grid. The whole set is rewritten on every save.
        /// </summary>
        private bool SaveSmallTreeGridVms(PlotMeasurement plotMeasurement, bool isPsp)
        {
            var saved = true;
            var vms = plotMeasurement.SmallTreeGridVms;
            if (vms != null)
            {
                // SiteVisitId.Value throws InvalidOperationException when no site visit is set.
                var stallies = _ActiveRepository.SmallTreeTallyVms(_Global.SiteVisitId.Value);
                stallies.Clear();

                var transformedTallies = TransformSmallTreeTallyGridtoVms(vms, plotMeasurement, isPsp);
                saved = Save(stallies) && SaveNoReset(transformedTallies);
            }

            return saved;

        }
        #endregion


    }
}
