/*
 * Supplies domain helpers that sit between callers and the active domain repository and the shared
 * global data. It adds placeholder site feature and succession records, forwards many lookups to
 * _ActiveRepository, and deletes a site visit's database with retries. It also builds repository
 * identifiers, resolves tree ids, applies mode-based rules to tree detail fields, and picks the
 * plot for a plot measurement type. DeleteDatabase and the single-argument GetIdentifier
 * disconnect all repositories before they open or delete database files. VegetativePlotItem,
 * GetTreeId and GetPlot also read _Global, not just the repository.
 */
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Domain.Utility;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.IO.Xml;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Reports;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor
        : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor
    {
        #region IMetadataProcessor

        #region Helpers

        /// <summary>
        /// Ensures the plot measurement has one site feature assessment at location "P" and one at
        /// "D", adding a placeholder with every flag set to "N" for each location that is missing.
        /// Returns true if at least one was added, and false when both already existed. Tracking is
        /// turned off around the additions and turned back on before returning.
        /// </summary>
        private bool CreateSiteFeature(PlotMeasurement plotMeasurement)
        {
            bool created = false;

            // A null collection is replaced by an empty one, so the checks below always have a
            // collection to test.
            if (plotMeasurement.SiteFeatureAssessments == null)
                plotMeasurement.SiteFeatureAssessments = new IdSelfTrackingCollection<SiteFeatureAssessment>();

            plotMeasurement.TrackingOff();

            // All returns true on an empty collection, so a new collection receives both
            // placeholders.
            if (plotMeasurement.SiteFeatureAssessments.All(sfa => sfa.MeasurementLocation != "P"))
            {
                SiteFeatureAssessment siteFeatureAssessmentIntegrated = new SiteFeatureAssessment
                {
                    PlotMeasurementId = plotMeasurement.Id,
                    MeasurementLocation = "P",
                    HasSlopeFailureBetweenPlots = "N",
                    HasGulliesOnIntegratedPlot = "N",
                    HasBetweenPlotGullies = "N",
                    HasSlopeFailureOnIntegratedPlot = "N",
                    IsPlaceHolder = true
                };
                plotMeasurement.SiteFeatureAssessments.Add(siteFeatureAssessmentIntegrated);
                created = true;
            }

            if (plotMeasurement.SiteFeatureAssessments.All(sfa => sfa.MeasurementLocation != "D"))
            {
                SiteFeatureAssessment siteFeatureAssessmentDistant = new SiteFeatureAssessment
                {
                    PlotMeasurementId = plotMeasurement.Id,
                    MeasurementLocation = "D",
                    HasSlopeFailureBetweenPlots = "N",
                    HasGulliesOnIntegratedPlot = "N",
                    HasBetweenPlotGullies = "N",
                    HasSlopeFailureOnIntegratedPlot = "N",
                    IsPlaceHolder = true
                };
                plotMeasurement.SiteFeatureAssessments.Add(siteFeatureAssessmentDistant);
                created = true;
            }

            plotMeasurement.TrackingOn();

            return created;
        }

        /// <summary>
        /// Builds a new placeholder succession history with a fresh Id, empty child collections and
        /// empty text fields. It is only returned, not added to any collection or saved; the caller
        /// must do that.
        /// </summary>
        private SuccessionHistory CreateSuccessionHistory(Guid plotMeasurementId)
        {
            SuccessionHistory successionHistory = new SuccessionHistory
            {
                PlotMeasurementId = plotMeasurementId,
                Id = Guid.NewGuid(),
                PlotTreeTreatments = new IdSelfTrackingCollection<PlotTreeTreatment>(),
                TreeCoverOrigins = new IdSelfTrackingCollection<TreeCoverOrigin>(),
                StandStructure = string.Empty,
                SuccessionStage = string.Empty,
                WetlandClass = string.Empty,
                IsPlaceHolder = true

            };

            return successionHistory;
        }

        public IIdSelfTrackingCollection<VegetativePlotItem> VegetativePlotItems(Guid plotMeasurementId)
        {
            return _ActiveRepository.VegetativePlotItems(plotMeasurementId);
        }

        public IIdSelfTrackingCollection<VegetativeLayerSummary> VegetativeLayerSummaries(Guid plotMeasurementId)
        {
            return _ActiveRepository.VegetativeLayerSummaries(plotMeasurementId);
        }

        public VegetativePlotItem VegetativePlotItem(Guid vegetativePlotItemId)
        {
            // The global copy wins, and the repository is queried only when _Global returns null.
            return _Global.VegetativePlotItem(vegetativePlotItemId)
                ?? _ActiveRepository.VegetativePlotItem(vegetativePlotItemId);
        }

        public RangeMeasurement RangeMeasurement(Guid plotMeasurementId)
        {
            return _ActiveRepository.RangeMeasurement(plotMeasurementId);
        }

        public SoilFeatureAssessment SoilFeatureAssessment(Guid soilFeatureAssessmentId)
        {
            return _ActiveRepository.SoilFeatureAssessment(soilFeatureAssessmentId);
        }

        public bool CrewMemberHasCertification(Guid crewMemberId, string requiredCertification)
        {
            // Returns false when no crew member holds the certification.
            return _ActiveRepository.CrewMemberIdsWithCertification(requiredCertification).Any(cmId => cmId == crewMemberId);
        }

        public bool DeleteDatabase(Guid siteVisitId, bool deleteDocuments)
        {
            // Connections are dropped first so that the database file can be released for
            // deletion.
            DisconnectAllRepositories();

            string databasePath = _Repositories[siteVisitId];
            if (deleteDocuments)
                DocumentPaths(databasePath)
                    .ForEach(document => File.Delete(Path.Combine(_Settings.DocumentsDirectory, document)));
            // The backup copy uses the database's file name inside the backup directory.
            File.Delete(Path.Combine(_Settings.DatabaseBackupDirectory, Path.GetFileName(databasePath)));

            bool notDeleted = true;

            int attempts = 0;

            // Up to 80 attempts 100 ms apart (about 8 seconds) wait for the file lock to be
            // released after disconnecting. The flag stays true while the file is not yet deleted,
            // and it turns false once the file and its metadata entry are gone.
            while (notDeleted && attempts < 80)
            {
                try
                {
                    // If Remove throws after the file is already gone, the next attempt deletes
                    // the missing file without error and retries Remove. After 80 failures the
                    // method returns false.
                    File.Delete(databasePath);
                    _DomainMetadataRepository.Remove(databasePath);
                    notDeleted = false;
                }
                catch
                {
                    Thread.Sleep(100);
                    attempts++;
                }
            }
            return !notDeleted;
        }

        /// <summary>
        /// Opens a separate repository on the given path only to read its document paths, then
        /// disposes it and forces a garbage collection, as GetIdentifier also does after disposing.
        /// </summary>
        public IEnumerable<string> DocumentPaths(string databasePath)
        {
            IDomainRepository repository = CreateRepository<IDomainRepository>(databasePath);
            var paths = repository.DocumentPaths;
            repository.Dispose();
            System.GC.Collect();
            return paths;
        }

        #endregion

        /// <summary>
        /// Makes sure a Tree row exists for each tree detail that was created or whose Number
        /// changed. Only missing trees are created, with the detail's TreeId, number and plot, and
        /// saved through SaveNoReset. An existing tree is left unchanged even if its number
        /// differs. PlotId must have a value for any detail that leads to a new tree.
        /// </summary>
        private void EnsureTreeIdCorrect(IIdSelfTrackingCollection<TreeDetailVm> treeDetailVms)
        {
            IEnumerable<TreeDetailVm> treeIdTreeDetailVMs = 
                treeDetailVms.Updated.Where(updated => updated.UpdatedFields.Any(field => field.Key == nameof(TreeDetailVm.Number))).Concat(treeDetailVms.Created).Cast<TreeDetailVm>();

            if (treeIdTreeDetailVMs.Any())
            {

                IIdSelfTrackingCollection<Tree> trees = _ActiveRepository.Trees;
                
                treeIdTreeDetailVMs
                    .ForEach(td =>
                    {
                        // SingleOrDefault throws if two trees share the id.
                        Tree tree = trees.SingleOrDefault(t => t.Id == td.TreeId);

                        if (tree == null)
                        {
                            tree = new Tree { Id = td.TreeId, IsNetVolumeAdjustmentFactorTree = false, Number = td.Number, PlotId = td.PlotId.Value };
                            SaveNoReset(tree);
                        }
                    });
            }

        }

        #endregion

        #region Abstract Method Overrides

        /// <summary>
        /// Returns the cached identifier from the metadata repository when one exists. Otherwise it
        /// disconnects everything, opens the database, and builds the identifier from the site and
        /// the visit returned by LastVisit. The built identifier is returned but not stored back
        /// into the metadata repository here.
        /// </summary>
        protected override RepositoryIdentifier GetIdentifier(string databasePath)
        {
            RepositoryIdentifier identifier = _DomainMetadataRepository.Identifier(databasePath);

            if (identifier == null)
            {
                DisconnectAllRepositories();
                IDomainRepository repository = CreateRepository<IDomainRepository>(databasePath);
                Site site = repository.Site(false, false, false);
                SiteVisit initialVisit = repository.SiteVisits.LastVisit();

                identifier = new RepositoryIdentifier
                {
                    MeasurementStatus = site.MeasurementStatus, 
                    Path = databasePath,
                    SiteVisitId = initialVisit.Id,
                    ProjectId = site.ProjectId.ToString(),
                    ProjectName = site.ProjectName,
                    SiteId = site.Id.ToString(),
                    SiteIdentifier = site.SiteIdentifier, SitePurpose = initialVisit.SitePurpose.ToString(),
                    PspSiteIdentifier = site.PspSiteIdentifier,
                    PspSitePurpose = site.PspSitePurpose.ToString(),
                    SiteVisitNumber = initialVisit.Number,
                    SiteVisitPolygonNumber = initialVisit.PolygonNumber,
                    SiteVisitPurpose = initialVisit.Purpose.ToString()
                };

                repository.Dispose();
                System.GC.Collect();
            }
            return identifier;
        }

        /// <summary>
        /// Same lookup as above, but a missing identifier is built from the supplied visit and
        /// metadata without opening the file. MeasurementStatus is not set on this path.
        /// </summary>
        protected override RepositoryIdentifier GetIdentifier(string databasePath, SiteVisit siteVisit, DomainMetadata domainMetadata)
        {
            RepositoryIdentifier identifier = _DomainMetadataRepository.Identifier(databasePath);
            if (identifier == null)
            {
                identifier = new RepositoryIdentifier
                {
                    Path = databasePath,
                    SiteVisitId = siteVisit.Id,
                    ProjectId = domainMetadata.ProjectId.ToString(),
                    ProjectName = domainMetadata.ProjectName,
                    SiteId = siteVisit.SiteId.ToString(),
                    SiteIdentifier = domainMetadata.SiteIdentifier,
                    SitePurpose = siteVisit.SitePurpose.ToString(),
                    PspSiteIdentifier = domainMetadata.PspSiteIdentifier,
                    PspSitePurpose = domainMetadata.PspSitePurpose.ToString(),
                    SiteVisitNumber = siteVisit.Number,
                    SiteVisitPolygonNumber = siteVisit.PolygonNumber,
                    SiteVisitPurpose = siteVisit.Purpose.ToString()
                };
            }

            return identifier;
        }
        #endregion

        public SiteNavigationVm GetSiteNavigationVm(Guid siteVisitGuid)
        {
            return _ActiveRepository.SiteNavigationVm(siteVisitGuid);
        }
        
        #region IDomainProcessor

        /// <summary>
        /// Starts from the repository's id for the tree number in the plot, but returns a fresh
        /// Guid when another tree detail in the current site visit (a different tree measurement)
        /// already uses the same number. A fresh Guid is also returned when no tree is found. For
        /// example, if tree 5 exists with id X and another measurement in this visit already has
        /// number 5, the result is a new Guid, not X. A null number always yields a new Guid.
        /// </summary>
        public Guid GetTreeId(int? treeNumber, Guid plotId, Guid plotMeasurementId, Guid treeMeasurementId)
        {
            Guid? treeId = treeNumber == null ? null : _ActiveRepository.TreeId(treeNumber.Value, plotId);

            if (_Global.PlotMeasurement(plotMeasurementId).TreeDetailVms
                .Where(td => td.SiteVisitId == _Global.SiteVisitId
                    && td.TreeMeasurementId != treeMeasurementId
                    && td.Number == treeNumber).Any())
                treeId = Guid.NewGuid();

            return treeId ?? Guid.NewGuid();
        }

        public bool TreeHeightToLiveCrownEnabled(string stance, string mode)
        {
            // Enabled when the stance is null or starts with "L" and the mode is not "P". For
            // example, stance "L S" with mode "F" gives true, while stance "D" always gives false.
            return (stance == null || stance.StartsWith("L")) && (mode == null || mode != "P");
        }

        public bool TreeCrownClassEnabled(string stance, string mode)
        {
            // Unlike the height check, the stance must be exactly "L S" or null.
            return (stance == null || stance == "L S") && (mode == null || mode != "P");
        }

        /// <summary>
        /// Applies the field rules for a tree mode and returns true when a rule applied. Mode "P"
        /// clears diameter, diameter source, crown class and height to live crown, and marks
        /// residual and walkthrough as not applying. Mode "F" only marks walkthrough. A null mode
        /// or any other mode changes nothing and returns false.
        /// </summary>
        public bool ClearEarlyTreePropertiesForMode(string mode, TreeDetailVm treeDetail)
        {
            if (mode == null)
                return false;

            #region P                        
            if (mode == "P")
            {
                treeDetail.Diameter = null;
                treeDetail.DiameterSource = null;
                treeDetail.CrownClass = null;
                treeDetail.HeightToLiveCrown = null;
                treeDetail.ResidualCode = StringConstants.DOES_NOT_APPLY;
                treeDetail.WalkthroughTree = StringConstants.DOES_NOT_APPLY;
                return true;
            }
            #endregion
            #region F
            else if (mode == "F")
            {
                treeDetail.WalkthroughTree = StringConstants.DOES_NOT_APPLY;
                return true;
            }
            #endregion

            return false;
        }

        /// <summary>
        /// Finds the plot for a measurement type, returning null when there is no active
        /// repository. Categories that live on a single plot match by category, and also by number
        /// when one is given. SingleOrDefault throws if several plots match. Any category not
        /// listed throws ArgumentOutOfRangeException.
        /// </summary>
        public Plot GetPlot(PlotMeasurementType plotMeasurementType, IEnumerable<PlotMeasurement> existingPlotMeasurements, int? plotNumber)
        {
            Plot plot = null;

            if (_ActiveRepository == null)
                return null;

            IEnumerable<Plot> plots = Plots;

            PlotCategory plotCategory = plotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose);
            switch (plotCategory)
            {
                case PlotCategory.TransectCWD:
                case PlotCategory.TransectFuel:
                case PlotCategory.PlotManagementLayers:
                case PlotCategory.PlotStandInitHC:
                case PlotCategory.Range:
                case PlotCategory.PlotTree:
                case PlotCategory.PlotSmallTree:
                    plot = plotNumber.HasValue ? plots.SingleOrDefault(p => p.Category == plotCategory && p.Number == plotNumber.Value) : plots.SingleOrDefault(p => p.Category == plotCategory);
                    break;
                case PlotCategory.EcoPlotRange:
                    // Without a radius for the type, no eco plot can be chosen and null is
                    // returned.
                    float? radius = plotMeasurementType.EcoPlotRadius();
                    if (radius == null) break;

                    // Looks across all global plot measurements for one eco plot measurement with
                    // the same radius. SingleOrDefault throws if there are two.
                    PlotMeasurement existingEcoPlotMeasurement = (from kvp in _Global.PlotMeasurements.Values.SelectMany(kvp => kvp.Values).SelectMany(pms => pms)
                                                                  where kvp.Category == plotCategory
                                                                    && ((radius == null && kvp.PlotRadius == null) || radius.FloatingPointEqual(kvp.PlotRadius))
                                                                  select kvp).SingleOrDefault();

                    if (existingEcoPlotMeasurement != null)
                    {
                        plot = plots.SingleOrDefault(p => p.Id == existingEcoPlotMeasurement.PlotId);
                        break;
                    }
                    else
                    {
                        // Plots already taken are those with same-radius eco measurements in the
                        // global data, plus every plot of this category in
                        // existingPlotMeasurements whatever its radius.
                        IEnumerable<Guid?> usedEcoPlotIds = (from kvp in _Global.PlotMeasurements.Values.SelectMany(kvp => kvp.Values).SelectMany(pms => pms)
                                                             where kvp.Category == plotCategory
                                                               && ((radius == null && kvp.PlotRadius == null) || radius.FloatingPointEqual(kvp.PlotRadius))
                                                             select kvp.PlotId).Concat(from pm in existingPlotMeasurements
                                                                                       where pm.Category == plotCategory
                                                                                       select pm.PlotId).Distinct();

                        // Takes the first free plot of the category. For example, with plots A and
                        // B where A is already used, B is chosen; null is returned when all are
                        // used.
                        plot = plots.FirstOrDefault(p => p.Category == plotCategory && usedEcoPlotIds.All(plotId => plotId != p.Id));
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("plotCategory", plotCategory.ToString());
            }

            return plot;
        }

        public bool HasPlotMeasurementType(PlotMeasurementType plotMeasurementType, SiteVisitSequence siteVisitSequence)
        {
            Guid? siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
            // False when the sequence has no site visit or no repository is active.
            return siteVisitId == null ? false : _ActiveRepository == null ? false : _ActiveRepository.HasPlotMeasurementType(plotMeasurementType, siteVisitId.Value);
        }

        public IList<object[]> SelectQueryPassThrough(string qry)
        {
            // The query text goes to the repository unchanged.
            return _ActiveRepository.SelectQuery(qry);
        }

        public int CommandQueryPassThrough(string qry)
        {
            return _ActiveRepository.CommandQuery(qry);
        }

        public IEnumerable<LogAssessment> LogAssessments(Guid treeMeasurementId)
        {
            return _ActiveRepository.LogAssessments(treeMeasurementId);
        }

        public IIdSelfTrackingCollection<PlotClusterVm> PlotClusterVms(SiteVisitSequence siteVisitSequence)
        {
            Guid? siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
            // An empty collection stands in when the sequence has no site visit.
            if (siteVisitId == null) return new IdSelfTrackingCollection<PlotClusterVm>();

            return _ActiveRepository.PlotClusterVms(siteVisitId.Value);
        }
        #endregion
    }
}
