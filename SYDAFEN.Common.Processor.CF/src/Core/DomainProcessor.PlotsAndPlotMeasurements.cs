/*
 * Finds plots and plot measurements for a site visit, using the active repository and the state
 * held in _Global, and builds placeholder records when a measurement is missing. GetPlot maps a
 * measurement type to a plot category and picks the matching plot. For ECO plots it reuses the
 * plot already tied to a measurement of the same radius, or else takes the first ECO plot not yet
 * in use. PlotMeasurement loads a visit's measurement and decides from its type whether children
 * are filled. It can create the measurement, then attaches tree details, small tree rows or stump
 * tallies with tracking switched off. The other methods pass queries or lookups straight through
 * to the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.CRUD;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor
    {
        /// <summary>
        /// Returns null when no repository is active, and also when no plot matches.
        /// </summary>
        public Plot GetPlot(PlotMeasurementType plotMeasurementType, IEnumerable<PlotMeasurement> existingPlotMeasurements, int? plotNumber)
        {
            Plot plot = null;

            if (_ActiveRepository == null)
                return null;

            IEnumerable<Plot> plots = Plots;

            // The category depends on the site purpose held in _DataGlobal as well as on the
            // measurement type.
            PlotCategory plotCategory = plotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose);
            switch (plotCategory)
            {
                case PlotCategory.TD:
                case PlotCategory.AuxE:
                case PlotCategory.AuxN:
                case PlotCategory.AuxS:
                case PlotCategory.AuxW:
                case PlotCategory.SM:
                case PlotCategory.ST:
                case PlotCategory.GC:
                    // With a number, the plot must match both category and number; without one,
                    // the category alone must identify the plot. SingleOrDefault throws if more
                    // than one plot matches.
                    plot = plotNumber.HasValue ? plots.SingleOrDefault(p => p.Category == plotCategory && p.Number == plotNumber.Value) : plots.SingleOrDefault(p => p.Category == plotCategory);
                    break;
                case PlotCategory.ECO:
                    // If the type yields no radius, no plot is chosen and the method returns null.
                    float? radius = plotMeasurementType.EcoPlotRadius();
                    if (radius == null) break;

                    // Flattens every plot measurement held in _Global (dictionary values, then
                    // inner dictionary values, then the lists) and looks for the one ECO
                    // measurement whose radius equals this one by FloatingPointEqual. A second
                    // match would make SingleOrDefault throw.
                    PlotMeasurement existingEcoPlotMeasurement = (from kvp in _Global.PlotMeasurements.Values.SelectMany(kvp => kvp.Values).SelectMany(pms => pms)
                                                                  where kvp.Category == plotCategory
                                                                    && ((radius == null && kvp.PlotRadius == null) || radius.FloatingPointEqual(kvp.PlotRadius))
                                                                  select kvp).SingleOrDefault();

                    if (existingEcoPlotMeasurement != null)
                    {
                        // Reusing that measurement's plot keeps ECO measurements of the same
                        // radius on the same plot.
                        plot = plots.SingleOrDefault(p => p.Id == existingEcoPlotMeasurement.PlotId);
                        break;
                    }
                    else
                    {
                        // No measurement of this radius exists yet, so the excluded plot ids are
                        // built from two sources. One is the same-radius ECO measurements in
                        // _Global. The other is every ECO measurement passed in, whatever its
                        // radius. Duplicates are removed.
                        IEnumerable<Guid?> usedEcoPlotIds = (from kvp in _Global.PlotMeasurements.Values.SelectMany(kvp => kvp.Values).SelectMany(pms => pms)
                                                             where kvp.Category == plotCategory
                                                               && ((radius == null && kvp.PlotRadius == null) || radius.FloatingPointEqual(kvp.PlotRadius))
                                                             select kvp.PlotId).Concat(from pm in existingPlotMeasurements
                                                                                       where pm.Category == plotCategory
                                                                                       select pm.PlotId).Distinct();

                        // Takes the first ECO plot whose id is not excluded; for plots A, B and C
                        // with A used, the result is B. If all are used the result is null.
                        plot = plots.FirstOrDefault(p => p.Category == plotCategory && usedEcoPlotIds.All(plotId => plotId != p.Id));
                    }
                    break;
                default:
                    // Any category not listed above is rejected with an exception.
                    throw new ArgumentOutOfRangeException("plotCategory", plotCategory.ToString());
            }

            return plot;
        }
        /// <summary>
        /// Returns false when the sequence has no visit id or no repository is active, without
        /// querying the repository.
        /// </summary>
        public bool HasPlotMeasurementType(PlotMeasurementType plotMeasurementType, SiteVisitSequence siteVisitSequence)
        {
            Guid? siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
            return siteVisitId != null && _ActiveRepository != null && _ActiveRepository.HasPlotMeasurementType(plotMeasurementType, siteVisitId.Value);
        }
        /// <summary>
        /// The query text goes to the active repository unchanged, and each result row comes back
        /// as an object array.
        /// </summary>
        public IList<object[]> SelectQueryPassThrough(string qry)
        {
            return _ActiveRepository.SelectQuery(qry);
        }
        /// <summary>
        /// Returns the integer that the repository's CommandQuery gives for the query text.
        /// </summary>
        public int CommandQueryPassThrough(string qry)
        {
            return _ActiveRepository.CommandQuery(qry);
        }
        public IEnumerable<LogAssessment> LogAssessments(Guid treeMeasurementId)
        {
            IEnumerable<LogAssessment> logAssessments = _ActiveRepository.LogAssessments(treeMeasurementId);

            return logAssessments;
        }
        /// <summary>
        /// When the sequence has no visit id, an empty collection is returned instead of null, so
        /// callers can enumerate the result directly.
        /// </summary>
        public IIdSelfTrackingCollection<PlotClusterVm> PlotClusterVms(SiteVisitSequence siteVisitSequence)
        {
            Guid? siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
            IIdSelfTrackingCollection<PlotClusterVm> plotClusterVms = siteVisitId != null ? _ActiveRepository.PlotClusterVms(siteVisitId.Value) : new IdSelfTrackingCollection<PlotClusterVm>();
            return plotClusterVms;
        }
        /// <summary>
        /// A null sequence means the current visit. The measurement is loaded first, created only
        /// if missing and createIfMissing is true, and then has its type-specific collections
        /// attached.
        /// </summary>
        public PlotMeasurement PlotMeasurement(PlotMeasurementType plotMeasurementType, SiteVisitSequence? siteVisitSequence, int? plotNumber, bool createIfMissing)
        {
            if (siteVisitSequence == null) siteVisitSequence = SiteVisitSequence.Current;
            Guid? siteVisitId = _Global.GetSiteVisitId(siteVisitSequence.Value);
            PlotMeasurement plotMeasurement = null;
            if (siteVisitId != null)
            {
                // Every supported type must appear in one of these case lists. A type that is
                // missing from both lists throws NotImplementedException before the repository is
                // read.
                bool fillChildren;
                switch (plotMeasurementType)
                {
                    case PlotMeasurementType.AuxE:
                    case PlotMeasurementType.AuxN:
                    case PlotMeasurementType.AuxS:
                    case PlotMeasurementType.AuxW:
                    case PlotMeasurementType.TM:
                    case PlotMeasurementType.SLTT:
                    case PlotMeasurementType.STUMPT:
                        fillChildren = false;
                        break;
                    case PlotMeasurementType.CWD:
                    case PlotMeasurementType.ECO:
                    case PlotMeasurementType.HAM:
                    case PlotMeasurementType.SD:
                    case PlotMeasurementType.RS:
                    case PlotMeasurementType.SHRUBT:
                    case PlotMeasurementType.TAS:
                    case PlotMeasurementType.SWD:
                    case PlotMeasurementType.SFA:
                    case PlotMeasurementType.SS:
                    case PlotMeasurementType.SI:
                    case PlotMeasurementType.SH:
                    case PlotMeasurementType.SURFS:
                        fillChildren = true;
                        break;
                    default: throw new NotImplementedException(string.Format("The plot measurement type, {0}, has NOT defined if it should fill its children", plotMeasurementType.ToString()));
                }
                plotMeasurement = _ActiveRepository.PlotMeasurement(false, fillChildren, false, plotMeasurementType, siteVisitId.Value, plotNumber);
            }

            // Creation can also happen when the sequence has no visit id, because then nothing was
            // loaded.
            if (plotMeasurement == null && createIfMissing)
            {
                plotMeasurement = CreatePlotMeasurement(plotMeasurementType, plotNumber);
                plotMeasurement.TrackingOff();
                // At most one branch runs. The SI, ECO and SH branches add their child record only
                // if it is absent, while the SFA branch calls CreateSiteFeature every time.
                if (plotMeasurementType == PlotMeasurementType.SI && plotMeasurement.SuccessionInterpretation == null)
                {
                    plotMeasurement.SuccessionInterpretation = CreateSuccession(plotMeasurement.Id);
                }
                else if (plotMeasurementType == PlotMeasurementType.SFA)
                {
                    CreateSiteFeature(plotMeasurement);
                }
                else if (plotMeasurementType == PlotMeasurementType.ECO && null == plotMeasurement.SiteEcosystemDescription)
                {
                    CreateSiteEcosystemDescription(plotMeasurement);
                }
                else if (plotMeasurementType == PlotMeasurementType.SH && plotMeasurement.SuccessionHistory == null)
                {
                    plotMeasurement.SuccessionHistory = CreateSuccessionHistory(plotMeasurement.Id);
                }
                else if (siteVisitSequence == SiteVisitSequence.Current && plotMeasurementType.IsAuxiliaryTreePlotMeasurement())
                {
                    PlotMeasurement contextPlotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.TM, SiteVisitSequence.Current);
                    if (contextPlotMeasurement == null)
                    {
                        contextPlotMeasurement = PlotMeasurement(PlotMeasurementType.TM, SiteVisitSequence.Current, plotNumber, false);
                    }
                    if (contextPlotMeasurement != null)
                    {
                        plotMeasurement.AzimuthBoundarySplit = contextPlotMeasurement.AzimuthBoundarySplit;
                        plotMeasurement.BasalAreaFactor = contextPlotMeasurement.BasalAreaFactor;
                        plotMeasurement.PlotRadius = contextPlotMeasurement.PlotRadius;
                        plotMeasurement.IsCmiIpcWalkthrough = contextPlotMeasurement.IsCmiIpcWalkthrough;
                        plotMeasurement.IsVariableRadius = contextPlotMeasurement.IsVariableRadius;
                    }
                    // A plot added on the plot cluster screen and not saved yet is that cluster's
                    // measurement: it takes the cluster's row, plot, number and status.
                    PlotClusterVm plotCluster = _Global.GetPlotCluster(plotMeasurement.Category, plotNumber);
                    if (plotCluster != null)
                    {
                        // Overwriting the new record's ids with the cluster's makes it the same
                        // row the cluster screen already shows.
                        plotMeasurement.Id = plotCluster.Id;
                        plotMeasurement.PlotMeasurementId = plotCluster.PlotMeasurementId;
                        plotMeasurement.PlotId = plotCluster.PlotId;
                        plotMeasurement.PlotNumber = plotCluster.PlotNumber;
                        plotMeasurement.MeasurementStatus = plotCluster.MeasurementStatus;
                    }
                }
            }
            // This step runs for both loaded and newly created measurements.
            if (plotMeasurement != null)
            {
                plotMeasurement.TrackingOff();
                if (siteVisitSequence.Value == SiteVisitSequence.Current && plotMeasurementType.IsTreePlotMeasurement())
                {
                    // OnlyShowSiteTrees is cleared while the plot's tree details are read, so the
                    // full tree list is loaded, and it is then restored to the caller's setting.
                    bool onlyShowSiteTrees = _Global.OnlyShowSiteTrees;
                    _Global.OnlyShowSiteTrees = false;
                    plotMeasurement.TreeDetailVms = _Global.PlotTreeDetails(plotMeasurement.PlotId.Value);
                    _Global.OnlyShowSiteTrees = onlyShowSiteTrees;
                }
                else if (plotMeasurementType == PlotMeasurementType.SLTT)
                {
                    // Small tree rows for this measurement are loaded first. On a current visit
                    // that is not the establishment visit, the previous visit's rows are loaded
                    // too. If the previous visit has any rows, SortSmallTreeSpecies merges the two
                    // sets; otherwise only this measurement's rows are kept.
                    IIdSelfTrackingCollection<SmallTreeGridVm> auxSmallTreeGridVms = SmallTreeGridVms(siteVisitSequence, plotMeasurement);

                    IIdSelfTrackingCollection<SmallTreeGridVm> macroSmallTreeGridVms = !_Global.IsCurrentSiteVisitEstablishment && siteVisitSequence == SiteVisitSequence.Current ? SmallTreeGridVms(SiteVisitSequence.Previous, _Global.PlotMeasurementNoCreate(PlotMeasurementType.SLTT, SiteVisitSequence.Previous)) : null;

                    plotMeasurement.SmallTreeGridVms = (macroSmallTreeGridVms != null && macroSmallTreeGridVms.Any()) ? SortSmallTreeSpecies(auxSmallTreeGridVms, macroSmallTreeGridVms) : auxSmallTreeGridVms;
                    // On the current visit, a small tree plot whose shape is anything other than
                    // "CI" is set to "CI".
                    if (plotMeasurement.PlotShape != "CI" && siteVisitSequence == SiteVisitSequence.Current)
                    {
                        plotMeasurement.PlotShape = "CI";
                    } 
                }
                else if (plotMeasurementType == PlotMeasurementType.STUMPT)
                {
                    // Stump tallies are loaded by visit sequence rather than by measurement, and
                    // they are merged with the previous visit's tallies under the same current,
                    // non-establishment rule used for small trees.
                    IIdSelfTrackingCollection<StumpTallyVm> auxStumpTallyVms = StumpTallyVms(siteVisitSequence.Value);

                    IIdSelfTrackingCollection<StumpTallyVm> macroStumpTallyVms = !_Global.IsCurrentSiteVisitEstablishment && siteVisitSequence == SiteVisitSequence.Current ? StumpTallyVms(SiteVisitSequence.Previous) : null;

                    plotMeasurement.StumpTallyVms = (macroStumpTallyVms != null && macroStumpTallyVms.Any()) ? SortStumpTreeSpecies(auxStumpTallyVms, macroStumpTallyVms, plotMeasurement) : auxStumpTallyVms;
                    
                } 
            }
            return plotMeasurement;
        }
        /// <summary>
        /// Counts the tree measurements of a plot measurement with a raw COUNT query and returns 0
        /// when the query returns no rows.
        /// </summary>
        public int PlotMeasurementTreeCount(Guid plotMeasurementId)
        {
            int count = 0;
            var result = SelectQueryPassThrough(string.Format("SELECT COUNT(*) FROM TreeMeasurement WHERE PlotMeasurementId = '{0}'", plotMeasurementId));
            if (result.Any())
            {
                // The first column of the first row is cast to int after DbNullable.
                count = (int)(result.First()[0]).DbNullable();
            }
            return count;
        }
        /// <summary>
        /// Builds a placeholder ecosystem description with a new id and fixed zone and subzone
        /// strings. It has three placeholder locations, "PC", "2" and "3", each with an empty id
        /// and linked to the description's id, and the description is then attached to the
        /// measurement.
        /// </summary>
        private void CreateSiteEcosystemDescription(PlotMeasurement plotMeasurement)
        {
            var siteEcosystemDescription = new SiteEcosystemDescription { PlotMeasurementId = plotMeasurement.Id ,
                BgcZone = "IDF" , BgcSubzone = "mmp" , Id = Guid.NewGuid() };
            var siteEcosystemLocationPc = new SiteEcosystemLocation { Id = Guid.Empty, SiteDescriptionLocation = "PC", SiteEcosystemDescriptionId = siteEcosystemDescription.Id, IsPlaceHolder = true };
            siteEcosystemDescription.SiteEcosystemLocations.Add(siteEcosystemLocationPc);
            var siteEcosystemLocationSe1 = new SiteEcosystemLocation { Id = Guid.Empty, SiteDescriptionLocation = "2", SiteEcosystemDescriptionId = siteEcosystemDescription.Id, IsPlaceHolder = true };
            siteEcosystemDescription.SiteEcosystemLocations.Add(siteEcosystemLocationSe1);
            var siteEcosystemLocationSe2 = new SiteEcosystemLocation { Id = Guid.Empty, SiteDescriptionLocation = "3", SiteEcosystemDescriptionId = siteEcosystemDescription.Id, IsPlaceHolder = true };
            siteEcosystemDescription.SiteEcosystemLocations.Add(siteEcosystemLocationSe2);
            siteEcosystemDescription.IsPlaceHolder = true;

            plotMeasurement.SiteEcosystemDescription = siteEcosystemDescription;
        }
        /// <summary>
        /// Reads the metadata stored for a path and wraps it in a SiteVm with exactly one
        /// SiteVisitVm. The project, site and visit fields are copied straight from that metadata.
        /// </summary>
        private SiteVm ProjectVmFromPath(string path)
        {
            
            DomainMetadata metadata = _DomainMetadataRepository.GetMetadataUsingPath(path);
            var site = new SiteVm {
                ProjectId = metadata.ProjectId,
                ProjectName = metadata.ProjectName,
                SiteVisits = { new SiteVisitVm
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

            return site;
        }
    }
}
