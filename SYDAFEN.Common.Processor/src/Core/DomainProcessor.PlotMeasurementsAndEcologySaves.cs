/*
 * Loads plot measurements for a site visit and saves the ecology-related records under them.
 * PlotMeasurement resolves the visit id through _Global and asks the active repository for the
 * record. It can create and prepopulate a missing record, then attaches view-model lists (tree
 * details, small tree grid, stump tally) after switching tracking off. The private save helpers
 * return true when nothing must be saved. Otherwise they save the parent with SaveNoReset and then
 * its child collections, chaining results with && so that once a save returns false the later Save
 * calls are skipped.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Domain.UserMetadata.DomainConfiguration;
using SYDAFEN.Common.Domain.ViewModel.Model.Site.Vri;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.Site.WtpFeature;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Validation;
using SYDAFEN.Common.ViewModel.Model.Site;
using ColumnDefinition = SYDAFEN.Common.Processor.Data.TreeListPager.ColumnDefinition;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Repository;

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListJumpProcessor
    {
        #region Parents

        /// <summary>
        /// Returns null when the visit id cannot be resolved or no record exists, unless
        /// createIfMissing is set. Records from the repository and newly created ones both leave
        /// this method with tracking switched off. The only difference between the switch branches
        /// is the second repository argument: false for the first group of types and true for every
        /// other listed type.
        /// </summary>
        public PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence, Int32? plotNumber, Boolean createIfMissing)
        {
            // A null sequence is treated as Establishment, so the later siteVisitSequence.Value
            // read cannot throw.
            if(siteVisitSequence == null)
                siteVisitSequence = SiteVisitSequence.Establishment;

            // With no id for this visit the switch is skipped entirely, so plotMeasurement stays
            // null.
            var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence.Value);
            PlotMeasurement plotMeasurement = null;

            if (siteVisitId != null)
            {
                switch (plotMeasurementType)
                {
                    // These six types pass false as the second repository argument; every later
                    // branch passes true.
                    case PlotMeasurementType.All:
                    case PlotMeasurementType.Attribute:
                    case PlotMeasurementType.Metadata:
                    case PlotMeasurementType.SmallTreeSubplot:
                    case PlotMeasurementType.StumpTally:
                    case PlotMeasurementType.Plot:
                        {
                            plotMeasurement = _ActiveRepository.PlotMeasurement(false,
                                                                               false,
                                                                               false,
                                                                               plotMeasurementType,
                                                                               siteVisitId.Value,
                                                                               plotNumber);
                        }
                        break;

                    // The VriHeader, tree and TreeAge/TreeItems branches below make the same call
                    // as this one; they are kept as separate cases.
                    case PlotMeasurementType.RangeMeasurement:
                    case PlotMeasurementType.OverstoryAssessment:
                    case PlotMeasurementType.SiteForestHealth:
                    case PlotMeasurementType.ClimateSiteDescription:
                    case PlotMeasurementType.RootDisease:
                    case PlotMeasurementType.EcologicalSiteDescription:
                    case PlotMeasurementType.SuccessionInterpretation:
                    case PlotMeasurementType.VriSurveyInformation:
                    case PlotMeasurementType.SuccessionHistory:
                    case PlotMeasurementType.SiteFeatureAssessment:
                        {
                            plotMeasurement = _ActiveRepository.PlotMeasurement(false,
                                                                               true,
                                                                               false,
                                                                               plotMeasurementType,
                                                                               siteVisitId.Value,
                                                                               plotNumber);
                        }

                        break;

                    case PlotMeasurementType.VriHeader:
                        {
                            plotMeasurement = _ActiveRepository.PlotMeasurement(false,
                                                                              true,
                                                                              false,
                                                                              plotMeasurementType,
                                                                              siteVisitId.Value,
                                                                              plotNumber);
                        }

                        break;

                    case PlotMeasurementType.TreeDetail:
                    case PlotMeasurementType.TreeLengthCrown:
                    case PlotMeasurementType.TreeMultiStemmed:
                    case PlotMeasurementType.TreeRotError:
                    case PlotMeasurementType.TreeWindthrow:
                    case PlotMeasurementType.SoilSamples:
                    case PlotMeasurementType.TreeDamage:
                        {
                            plotMeasurement = _ActiveRepository.PlotMeasurement(false,
                                                                               true,
                                                                               false,
                                                                               plotMeasurementType,
                                                                               siteVisitId.Value,
                                                                               plotNumber);
                        }
                        break;

                    case PlotMeasurementType.TreeAge:
                    case PlotMeasurementType.TreeItems:
                        plotMeasurement = _ActiveRepository.PlotMeasurement(false,
                                                                           true,
                                                                           false,
                                                                          plotMeasurementType,
                                                                          siteVisitId.Value,
                                                                          plotNumber);
                        break;
                    // A type with no case throws here, but only when the visit id resolved; with a
                    // null id the switch is never reached and no exception is raised.
                    default:
                        throw new NotImplementedException(String.Format("The plot measurement type, {0}, has NOT defined if it should fill its children",
                                                                        plotMeasurementType.ToString()));
                }
            }

            if (plotMeasurement == null && createIfMissing)
            {
                // Tracking is switched off straight after creation, so the prepopulated values
                // below are assigned while tracking is off.
                plotMeasurement = CreatePlotMeasurement(plotMeasurementType, plotNumber);
                plotMeasurement.TrackingOff();

                //Prepopulate
                if (plotMeasurementType == PlotMeasurementType.VriSurveyInformation && plotMeasurement.SuccessionInterpretation == null)
                {
                    // The new succession interpretation is keyed to the new measurement's Id.
                    plotMeasurement.SuccessionInterpretation = CreateSuccession(plotMeasurement.Id);
                }

                else if (plotMeasurementType == PlotMeasurementType.SiteForestHealth)
                {
                    // Site forest health gets its site feature built on the new measurement
                    // whether or not one is present, unlike the neighbouring branches, which check
                    // for null first.
                    CreateSiteFeature(plotMeasurement);
                }

                else if (plotMeasurementType == PlotMeasurementType.OverstoryAssessment &&
                         null == plotMeasurement.SiteEcosystemDescription)
                {
                    // The placeholder description created here is later turned into inserts by
                    // SaveEcoPlotMeasurement once any of its locations is new.
                    CreateSiteEcosystemDescription(plotMeasurement);
                }

                else if (plotMeasurementType == PlotMeasurementType.RangeMeasurement &&
                         plotMeasurement.SuccessionHistory == null)
                {
                    plotMeasurement.SuccessionHistory =
                        CreateSuccessionHistory(plotMeasurement.Id);
                }

                else if (siteVisitSequence == SiteVisitSequence.Establishment && plotMeasurementType.IsAuxiliaryTreePlotMeasurement() )
                {
                    // The _Global copy is tried first; the recursive call below passes
                    // createIfMissing false, so it never reaches this creation block and recursion
                    // stops after one level.
                    var plotMeasurementExisitng = _Global.PlotMeasurement(PlotMeasurementType.Plot, SiteVisitSequence.Establishment);
                    
                    if (plotMeasurementExisitng == null)
                    {
                        plotMeasurementExisitng = PlotMeasurement(PlotMeasurementType.Plot, SiteVisitSequence.Establishment, plotNumber, false);
                    }
                       

                    // If no Plot measurement exists either way, the new record keeps its default
                    // layout values.
                    if (plotMeasurementExisitng != null)
                    {
                        // These five settings are copied from the plot: azimuth boundary split,
                        // basal area factor, radius, walkthrough flag and variable-radius flag.
                        plotMeasurement.AzimuthBoundarySplit = plotMeasurementExisitng.AzimuthBoundarySplit;
                        plotMeasurement.BasalAreaFactor = plotMeasurementExisitng.BasalAreaFactor;
                        plotMeasurement.PlotRadius = plotMeasurementExisitng.PlotRadius;
                        plotMeasurement.IsCmiIpcWalkthrough = plotMeasurementExisitng.IsCmiIpcWalkthrough;
                        plotMeasurement.IsVariableRadius = plotMeasurementExisitng.IsVariableRadius;
                    }
                }
            }

            if (plotMeasurement != null)
            {
                // Tracking is switched off again so that records loaded from the repository, not
                // only newly created ones, carry the lists assigned below.
                plotMeasurement.TrackingOff();

                // For Establishment tree measurements the site-tree filter is switched off while
                // the plot's tree details are loaded, then put back. The full tree list is
                // therefore attached whatever the user's filter setting.
                if (siteVisitSequence.Value == SiteVisitSequence.Establishment &&  plotMeasurementType.IsTreePlotMeasurement())
                {
                    var onlyShowSiteTrees = _Global.OnlyShowSiteTrees;
                    _Global.OnlyShowSiteTrees = false;
                    plotMeasurement.TreeDetailVms = _Global.PlotTreeDetails(plotMeasurement.PlotId.Value);
                    _Global.OnlyShowSiteTrees = onlyShowSiteTrees;
                }

                else if (plotMeasurementType == PlotMeasurementType.SmallTreeSubplot)
                {
                    var smallTreeGridVms = SmallTreeGridVms(siteVisitSequence, plotMeasurement);
                    // The remeasurement grid is loaded only when the current visit is not
                    // Establishment and Establishment data is being requested. For example, while
                    // viewing a remeasurement the Establishment grid is ordered against the
                    // remeasurement grid; in all other cases visitTwoPlot is null and the grid is
                    // used as loaded.
                    var visitTwoPlot = !_Global.IsCurrentSiteVisitEstablishment && siteVisitSequence == SiteVisitSequence.Establishment ? SmallTreeGridVms(SiteVisitSequence.Remeasurement, _Global.PlotMeasurementNoCreate(PlotMeasurementType.SmallTreeSubplot, SiteVisitSequence.Remeasurement)): null;
                    // An empty remeasurement grid is treated the same as a missing one, so sorting
                    // only happens when both visits have rows.
                    plotMeasurement.SmallTreeGridVms = visitTwoPlot == null || !visitTwoPlot.Any() ? smallTreeGridVms : SortSmallTreeSpecies(smallTreeGridVms,visitTwoPlot);

                    // Establishment small tree subplots are always set to the "CI" shape; the
                    // assignment happens while tracking is off.
                    if (plotMeasurement.PlotShape != "CI" && siteVisitSequence == SiteVisitSequence.Establishment)
                    {
                        plotMeasurement.PlotShape = "CI";
                    }
                }

                else if (plotMeasurementType == PlotMeasurementType.StumpTally)
                {
                    // The same two-visit ordering as the small tree grid applies here, except that
                    // SortStumpTreeSpecies also receives the measurement itself.
                    var stumpTallyVms = StumpTallyVms(siteVisitSequence.Value);
                    var visitTwoPlot = !_Global.IsCurrentSiteVisitEstablishment && siteVisitSequence == SiteVisitSequence.Establishment ? StumpTallyVms(SiteVisitSequence.Remeasurement): null;
                    plotMeasurement.StumpTallyVms = visitTwoPlot == null || !visitTwoPlot.Any() ? stumpTallyVms : SortStumpTreeSpecies(stumpTallyVms, visitTwoPlot, plotMeasurement);
                }
            }

            return plotMeasurement;
        }

        /// <summary>
        /// Counts tree measurement rows for one plot measurement with a pass-through COUNT query.
        /// The Guid is formatted into a quoted literal in the WHERE clause. When the query returns
        /// no rows the result is 0.
        /// </summary>
        public Int32 PlotMeasurementTreeCount(Guid plotMeasurementId)
        {
            var treeCount = 0;

            var countInfo = SelectQueryPassThrough(String.Format("SELECT COUNT(*) FROM {0} WHERE {1} = '{2}'",
                                                           "TreeMeasurement", "PlotMeasurementId", plotMeasurementId));

            if (countInfo.Any())
            {
                treeCount = (Int32)countInfo.First()[0].DbNullable();
            }

            return treeCount;
        }

        

        /// <summary>
        /// Builds a placeholder ecosystem description with fixed BGC zone and subzone values and
        /// three placeholder locations ("PC", "2" and "3"). Each location points to the description
        /// through SiteEcosystemDescriptionId, which is why the description gets its Guid.NewGuid
        /// id before the locations are built.
        /// </summary>
        private void CreateSiteEcosystemDescription(PlotMeasurement plotMeasurement)
        {
            var siteEcosystemDescription = new SiteEcosystemDescription()
            {
                PlotMeasurementId = plotMeasurement.Id,
                Id = Guid.NewGuid(),
                BgcZone = "IDF",
                BgcSubzone = "mmp"
            };

            var pcSiteEcosystemLocation = new SiteEcosystemLocation()
            {
                Id = new Guid(),
                SiteDescriptionLocation = "PC",
                SiteEcosystemDescriptionId = siteEcosystemDescription.Id
            };
            // Placeholder locations are not saved on their own; SaveEcoPlotMeasurement marks them
            // new only when some location in the same description is new.
            pcSiteEcosystemLocation.IsPlaceHolder = true;
            siteEcosystemDescription.SiteEcosystemLocations.Add(pcSiteEcosystemLocation);


            var twentMeterSiteEcosystemLocation = new SiteEcosystemLocation()
            {
                Id = new Guid(),
                SiteDescriptionLocation = "2",
                SiteEcosystemDescriptionId = siteEcosystemDescription.Id
            };
            twentMeterSiteEcosystemLocation.IsPlaceHolder = true;
            siteEcosystemDescription.SiteEcosystemLocations.Add(twentMeterSiteEcosystemLocation);

            var siteEcosystemLocation = new SiteEcosystemLocation()
            {
                Id = new Guid(),
                SiteDescriptionLocation = "3",
                SiteEcosystemDescriptionId = siteEcosystemDescription.Id
            };
            siteEcosystemLocation.IsPlaceHolder = true;
            siteEcosystemDescription.SiteEcosystemLocations.Add(siteEcosystemLocation);

            // The description itself is flagged as a placeholder as well, like its three
            // locations.
            siteEcosystemDescription.IsPlaceHolder = true;

            plotMeasurement.SiteEcosystemDescription = siteEcosystemDescription;
        }

        /// <summary>
        /// Maps path metadata into a SiteVm holding a single SiteVisitVm. The SiteVisits
        /// initializer has no new, so C# calls Add on the collection the SiteVm already holds.
        /// ProjectId is copied to both the site and the visit.
        /// </summary>
        private SiteVm ProjectVmFromPath(String path)
        {
            var metadata = _DomainMetadataRepository.GetMetadataUsingPath(path);
            return new SiteVm
            {
                ProjectId = metadata.ProjectId,
                ProjectName = metadata.ProjectName,

                SiteVisits =
                {
                    new SiteVisitVm
                    {
                        Id = metadata.SiteVisitId,
                        Number = metadata.SiteVisitNumber,
                        PolygonNumber = metadata.SiteVisitPolygonNumber,
                        ProjectId = metadata.ProjectId,
                        PspSiteIdentifier = metadata.PspSiteIdentifier,
                        PspSitePurpose = metadata.PspSitePurpose,
                        Purpose = metadata.SiteVisitPurpose,
                        SiteId = metadata.SiteId,
                        SiteIdentifier = metadata.SiteIdentifier,
                        SitePurpose = metadata.SitePurpose,
                        Status = metadata.SiteVisitStatus,
                        LastModifiedTime = metadata.LastModifiedTime,
                        MeasurementStatus = metadata.MeasurementStatus
                    }
                }
            };
        }


        #region Save

        /// <summary>
        /// Returns true without saving when the view model is null or not marked MustSave. Dates
        /// and empty BGC strings are normalised before saving. The header is saved without reset,
        /// and its crew collection is saved only if the header save succeeded. Tracking is reset
        /// only when both saves succeeded, so a failed save leaves the changes tracked.
        /// </summary>
        public Boolean Save(VriHeaderVm vriHeaderVm)
        {
            var saved = true;
            if (vriHeaderVm != null && vriHeaderVm.MustSave)
            {
                vriHeaderVm.StartDate = vriHeaderVm.StartDate.ToNullableDate();
                vriHeaderVm.EndDate = vriHeaderVm.EndDate.ToNullableDate();
                vriHeaderVm.BgcVariant = vriHeaderVm.BgcVariant.ConvertEmptyToNull();
                vriHeaderVm.BgcPhase = vriHeaderVm.BgcPhase.ConvertEmptyToNull();
                foreach (CrewMemberResponsibilityVm crew in vriHeaderVm.CrewMemberResponsibilities)
                {
                    if (crew.MustSave)
                    {
                        if (crew.IsUnregisteredCrew)
                        {
                            // Crew marked unregistered keep no link to a crew member record, and
                            // only crew that must be saved are changed.
                            crew.CrewMemberId = null;
                        }
                    }
                }

                saved = SaveNoReset(vriHeaderVm);
                saved = saved && Save(vriHeaderVm.CrewMemberResponsibilities);

                // The dates are normalised a second time with tracking off, so this conversion
                // after the save is not recorded as a change before ResetTracking runs.
                vriHeaderVm.TrackingOff();

                vriHeaderVm.StartDate = vriHeaderVm.StartDate.ToNullableDate();
                vriHeaderVm.EndDate = vriHeaderVm.EndDate.ToNullableDate();

                vriHeaderVm.TrackingOn();
                if (saved)
                    vriHeaderVm.ResetTracking();
            }

            return saved;
        }

        /// <summary>
        /// Returns true when there is no succession interpretation or nothing must be saved.
        /// Otherwise the parent is saved first, then Disturbances, then TreeSpecies. If the parent
        /// save fails, both child saves are skipped and tracking is not reset.
        /// </summary>
        private Boolean SaveSuccessionInterpretationPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var successionInterpretation = plotMeasurement.SuccessionInterpretation;

            var saved = successionInterpretation == null || !successionInterpretation.MustSave;

            Boolean reset = false;
            if (!saved)
            {
                saved = SaveNoReset(successionInterpretation);
                saved = saved && Save(successionInterpretation.Disturbances);
                saved = saved && Save(successionInterpretation.TreeSpecies);
                reset = saved;
            }

            if (reset)
                successionInterpretation.ResetTracking();

            return saved;
        }

        /// <summary>
        /// When any location is new, every placeholder location is also marked new so it is
        /// inserted in the same save. For example, if the user adds data at location "2" of a
        /// freshly created description, the "PC" and "3" placeholders become inserts too.
        /// </summary>
        private Boolean SaveEcoPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var siteEcosystemDescription = plotMeasurement.SiteEcosystemDescription;
            if (siteEcosystemDescription != null)
            {
                var siteEcosystemLocations = siteEcosystemDescription.SiteEcosystemLocations;
                if (siteEcosystemLocations.Any(x => x.IsNew))
                {
                    siteEcosystemLocations.ForEach(y =>
                    {
                        if (y.IsPlaceHolder)
                        {
                            y.IsNew = true;
                        }
                    });

                }
            }

            // A missing description, or one not marked MustSave, counts as saved.
            var saved = siteEcosystemDescription == null || !siteEcosystemDescription.MustSave;

            if (!saved)
            {
                // Locations are saved only if the description save succeeds; unlike the succession
                // helper, no tracking reset is done here.
                saved = SaveNoReset(siteEcosystemDescription) && Save(siteEcosystemDescription.SiteEcosystemLocations);
            }

            return saved;
        }

        private Boolean SaveSiteFeatureAssessmentPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var siteFeatureAssessments = plotMeasurement.SiteFeatureAssessments;

            // An empty list counts as saved unless it holds pending deletions.
            var saved = (!siteFeatureAssessments.Any() && !siteFeatureAssessments.Deleted.Any()) || !siteFeatureAssessments.MustSave;

            if (!saved)
            {
                // The whole list, including pending deletions, is passed to SaveNoReset in one
                // call.
                saved = SaveNoReset(siteFeatureAssessments);
            }

            return saved;
        }

        /// <summary>
        /// The range measurement is read without a null check, unlike the succession and ecosystem
        /// helpers.
        /// </summary>
        private Boolean SaveRangeMeasurementPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            
            var rangeMeasurement = plotMeasurement.RangeMeasurement;

            var saved = !rangeMeasurement.MustSave;

            if (!saved) 
            {
                saved = SaveNoReset(rangeMeasurement); 
                // Micro plots are saved only when at least one is dirty. Each plot's Layers are
                // then saved in list order. Once any save returns false, the remaining Layers
                // saves are skipped by the short-circuit inside the lambda.
                if (rangeMeasurement.RangeMicroPlots != null)
                {
                    if (rangeMeasurement.RangeMicroPlots.Any(rmp => rmp.IsDirty))
                    {
                        saved = saved && SaveNoReset(rangeMeasurement.RangeMicroPlots);
                        rangeMeasurement.RangeMicroPlots.ForEach(rmp =>
                            {
                                saved = saved && Save(rmp.Layers);
                            }
                        ); 
                    }
                }
            }

             return saved;
        }

        private Boolean SaveSoilSamplePlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var soilSamples = plotMeasurement.SoilSamples;
            // As with site feature assessments, an empty list counts as saved unless it holds
            // pending deletions.
            var saved = (!soilSamples.Any() && !soilSamples.Deleted.Any()) || !soilSamples.MustSave;

            if (!saved)
            {
                // Reset to true because the chained && below needs a true start value.
                saved = true;
                //Delete first
                soilSamples.Deleted.Cast<SoilSample>().ForEach(del =>
                    {
                        // Each deleted sample's Horizons are cleared and saved before the sample
                        // list itself is saved, so its horizon rows are handled ahead of the
                        // sample.
                        del.Horizons.Clear();
                        saved = saved && Save(del.Horizons);                    
                    });

                // The sample list, including its deletions, is saved without reset, before any
                // surviving sample's horizons.
                saved = saved && SaveNoReset(soilSamples);

                // Horizons of the remaining samples are saved one sample at a time, skipped once
                // any earlier save returned false.
                soilSamples.ForEach(td =>
                {
                    saved = saved && Save(td.Horizons);
                });
            }

            return saved;
        }

        /// <summary>
        /// The succession history is read without a null check. Unlike the other helpers, the
        /// parent is saved through the active repository's SaveNoReset directly. Tree cover
        /// origins, plot tree treatments and natural disturbances are then saved in that order,
        /// each only if everything before it succeeded.
        /// </summary>
        private Boolean SaveSuccessionHistoryPlotMeasurement(PlotMeasurement plotMeasurement)
        {
            var successionHistory = plotMeasurement.SuccessionHistory;
            var saved = !successionHistory.MustSave;
            if (!saved)
            {
                saved = _ActiveRepository.SaveNoReset(successionHistory);

                saved = saved && Save(successionHistory.TreeCoverOrigins);
                saved = saved && Save(successionHistory.PlotTreeTreatments);
                saved = saved && Save(successionHistory.NaturalDisturbances);
            }

            return saved;
        }

        #endregion

        #endregion
    }
}
