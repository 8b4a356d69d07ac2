/*
 * Part of the DomainProcessor class that prepares plot measurements for a new visit, hands out
 * plot numbers and tree ids, builds placeholder child records and manages the per-site database
 * files. Copying from a previous visit always carries over identity fields, but the plot geometry
 * depends on the copy purpose. Lookups read the in-memory _Global state where it has the data and
 * otherwise use _ActiveRepository. Any step that opens a database file directly, or deletes one,
 * first calls DisconnectAllRepositories and disposes its temporary repository when it is done.
 * Tree detail helpers keep tree ids, tree numbers and mode-dependent fields consistent with one
 * another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Constant;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Core
{   
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor
    {
        #region IDomainProcessor Members
        #region Plot Tables
        /// <summary>
        /// Overwrites fields of plotMeasurement in place from prevPlotMeasurement, and does nothing
        /// when prevPlotMeasurement is null. Plot id, number, segment, small tree subplot radius,
        /// category and measurement type are always copied before the purpose checks run, so the SM
        /// test below reads the category taken from the previous visit.
        /// </summary>
        public void CopyPreviousVisitPlotMeasurement(
            PlotMeasurement plotMeasurement, PlotMeasurement prevPlotMeasurement, SitePurpose? copyPurpose )
        {
            if( ( prevPlotMeasurement != null ) )
            {
                plotMeasurement.EfrUnitId = prevPlotMeasurement.EfrUnitId;
                plotMeasurement.PlotId = prevPlotMeasurement.PlotId;
                plotMeasurement.PlotNumber = prevPlotMeasurement.PlotNumber;
                plotMeasurement.PlotSegment = prevPlotMeasurement.PlotSegment;
                plotMeasurement.SmallTreeSubplotRadius = prevPlotMeasurement.SmallTreeSubplotRadius;
                plotMeasurement.Category = prevPlotMeasurement.Category;
                plotMeasurement.MeasurementType = prevPlotMeasurement.MeasurementType;

                // A PSP copy of an SM plot becomes a circle using the first small tree tally
                // radius, with width and length cleared. The early return skips the radius
                // adjustment and the copy of length, width and area below, so PlotArea keeps
                // whatever value it already had.
                if( copyPurpose.IsPsp() && plotMeasurement.Category == PlotCategory.SM )
                {
                    plotMeasurement.PlotRadius = TreeConstants.SmallTreeTallyRadii[ 0 ];
                    plotMeasurement.PlotShape = "CI";
                    plotMeasurement.PlotWidth = plotMeasurement.PlotLength = null;
                    return;
                }

                // An early YSM copy drops the basal area factor and turns off variable radius and
                // the walkthrough flag. It forces a circular shape and takes the previous radius,
                // or 11.28 when the previous visit had none.
                if( copyPurpose.IsEarlyYsm() )
                {
                    plotMeasurement.BasalAreaFactor = null;
                    plotMeasurement.IsVariableRadius = false;
                    plotMeasurement.IsCmiIpcWalkthrough = false;
                    plotMeasurement.PlotRadius = prevPlotMeasurement.PlotRadius;

                    plotMeasurement.PlotShape = "CI";
                    plotMeasurement.PlotRadius = prevPlotMeasurement.PlotRadius.HasValue
                                                     ? prevPlotMeasurement.PlotRadius
                                                     : 11.28F;
                }
                else
                {
                    // Any other purpose copies the fixed or variable radius setup from the
                    // previous visit unchanged, including its shape.
                    plotMeasurement.IsVariableRadius = prevPlotMeasurement.IsVariableRadius;
                    plotMeasurement.BasalAreaFactor = prevPlotMeasurement.BasalAreaFactor;
                    plotMeasurement.IsCmiIpcWalkthrough = prevPlotMeasurement.IsCmiIpcWalkthrough;
                    plotMeasurement.PlotShape = prevPlotMeasurement.PlotShape;
                    plotMeasurement.PlotRadius = prevPlotMeasurement.PlotRadius;
                }

                // A radius of exactly 2.5 becomes 2.52. For example, a previous radius of 2.5 is
                // stored as 2.52, while 2.52 or 3.99 pass through unchanged.
                if( plotMeasurement.PlotRadius != null && plotMeasurement.PlotRadius == 2.5F )
                {
                    plotMeasurement.PlotRadius = 2.52F;
                }

                // These run after either branch, so an early YSM plot that was forced to a circle
                // can still carry the previous visit's length and width.
                plotMeasurement.PlotLength = prevPlotMeasurement.PlotLength;
                plotMeasurement.PlotWidth = prevPlotMeasurement.PlotWidth;
                plotMeasurement.PlotArea = prevPlotMeasurement.PlotArea;
            }
        }
        /// <summary>
        /// Returns one more than the highest number already used for this category. It gathers
        /// numbers from the plot measurements held in _Global, from the plots in the active
        /// repository, and from the current visit's tree plot clusters. For example, numbers {1, 3}
        /// and {2} give 4. When no number exists, Max yields null and the result falls back to 1.
        /// Auxiliary tree plot categories always get 0.
        /// </summary>
        public int GetNextPlotNumber(PlotCategory plotCategory)
        {
            return ( plotCategory.IsAuxiliaryTreePlotCategory() ? 0 :
                _Global.PlotMeasurements.SelectMany( pmt => pmt.Value.Values ).SelectMany( svs => svs ).Where( pm => pm.Category == plotCategory ).Select( pm => pm.PlotNumber )
                .Concat( _ActiveRepository.Plots.Where( plot => plot.Category == plotCategory ).Select( p => p.Number ) )
                .Concat( _Global.GetTreePlotClusters( SiteVisitSequence.Current ).Values.SelectMany( pc => pc ).Where( pc => pc.Category == plotCategory).Select( pc => pc.Number ) ).Max() + 1 ) ?? 1;
        }

        /// <summary>
        /// Builds an unsaved placeholder succession interpretation with a fresh id and empty
        /// disturbance and tree species collections, linked to the given plot measurement.
        /// </summary>
        private SuccessionInterpretation CreateSuccession(Guid plotMeasurementId)
        {
            var succession = new SuccessionInterpretation
            {
                Id = Guid.NewGuid(),
                PlotMeasurementId = plotMeasurementId,
                Disturbances = new IdSelfTrackingCollection<SuccessionInterpretationDisturbance>(),
                TreeSpecies = new IdSelfTrackingCollection<SuccessionInterpretationTreeSpecies>(),
                IsPlaceHolder = true,
            };
            succession.IsPlaceHolder = true;

            return succession;
        }

        /// <summary>
        /// Makes sure the plot measurement has exactly one assessment for location "P" and one for
        /// "D". A missing one is added as a placeholder with every hazard flag set to "N". An
        /// existing assessment for a location is left alone, so calling this again adds nothing.
        /// Returns true when at least one assessment was added. The collection is created if null
        /// before tracking is switched off, and both adds happen while tracking on the plot
        /// measurement is off.
        /// </summary>
        private bool CreateSiteFeature( PlotMeasurement plotMeasurement )
        {
            var siteFeaturesCreated = false;
            if( plotMeasurement.SiteFeatureAssessments == null )
            {
                plotMeasurement.SiteFeatureAssessments = new IdSelfTrackingCollection<SiteFeatureAssessment>();
            }
            plotMeasurement.TrackingOff();
            if( plotMeasurement.SiteFeatureAssessments.All(sfa => sfa.MeasurementLocation != "P" ) )
            {
                plotMeasurement.SiteFeatureAssessments.Add( new SiteFeatureAssessment
                {
                    PlotMeasurementId = plotMeasurement.Id,
                    MeasurementLocation = "P",
                    HasSlopeFailureBetweenPlots = "N",
                    HasGulliesOnIntegratedPlot = "N",
                    HasBetweenPlotGullies = "N",
                    HasSlopeFailureOnIntegratedPlot = "N",
                    IsPlaceHolder = true,
                } );
                siteFeaturesCreated = true;
            }
            if( plotMeasurement.SiteFeatureAssessments.All(sfa => sfa.MeasurementLocation != "D" ) )
            {
                plotMeasurement.SiteFeatureAssessments.Add( new SiteFeatureAssessment
                {
                    PlotMeasurementId = plotMeasurement.Id,
                    MeasurementLocation = "D",
                    HasSlopeFailureBetweenPlots = "N",
                    HasGulliesOnIntegratedPlot = "N",
                    HasBetweenPlotGullies = "N",
                    HasSlopeFailureOnIntegratedPlot = "N",
                    IsPlaceHolder = true,
                } );
                siteFeaturesCreated = true;
            }
            plotMeasurement.TrackingOn();
            return siteFeaturesCreated;
        }

        /// <summary>
        /// Builds a placeholder succession history with a fresh id, empty treatment and cover
        /// origin collections, and empty strings, not null, for structure, stage and wetland class.
        /// </summary>
        private SuccessionHistory CreateSuccessionHistory( Guid plotMeasurementId )
        {
            return new SuccessionHistory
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
        }

        #endregion
        #region VegetativePlot Tables
        /// <summary>
        /// Passes straight through to the active repository. The same applies to the layer summary
        /// lookup below.
        /// </summary>
        public IIdSelfTrackingCollection<VegetativePlotItem> VegetativePlotItems( Guid plotMeasurementId )
        {
            return _ActiveRepository.VegetativePlotItems( plotMeasurementId );
        }
        public IIdSelfTrackingCollection<VegetativeLayerSummary> VegetativeLayerSummaries( Guid plotMeasurementId )
        {
            return _ActiveRepository.VegetativeLayerSummaries( plotMeasurementId );
        }
        #endregion
        #region RangeHeight Table
        /// <summary>
        /// The in-memory copy in _Global takes precedence. The repository is queried only when
        /// _Global returns null, so the result can still be null if neither has the item.
        /// </summary>
        public VegetativePlotItem VegetativePlotItem( Guid vegetativePlotItemId )
        {
            var item = _Global.VegetativePlotItem( vegetativePlotItemId ) ??
                       _ActiveRepository.VegetativePlotItem( vegetativePlotItemId );
            return item;
        }

        /// <summary>
        /// Reads directly from the active repository, with no _Global lookup. The soil feature
        /// assessment lookup below works the same way.
        /// </summary>
        public RangeMeasurement RangeMeasurement( Guid plotMeasurementId )
        {
            return _ActiveRepository.RangeMeasurement( plotMeasurementId );
        }
        public SoilFeatureAssessment SoilFeatureAssessment( Guid soilFeatureAssessmentId )
        {
            SoilFeatureAssessment soilFeatureAssessment = _ActiveRepository.SoilFeatureAssessment( soilFeatureAssessmentId );
            return soilFeatureAssessment;
        }
        #endregion
        #endregion
        /// <summary>
        /// Loads every crew member id holding the certification, then checks for this one. Returns
        /// false when nobody holds it.
        /// </summary>
        public bool CrewMemberHasCertification( Guid crewMemberId, string requiredCertification )
        {
            var crewMemberIdsWithCertification = _ActiveRepository.CrewMemberIdsWithCertification( requiredCertification );
            return crewMemberIdsWithCertification.Any( cmId => cmId == crewMemberId );
        }
        /// <summary>
        /// Deletes a site visit's database along with its backup copy and, optionally, its
        /// documents. Repositories are disconnected first because the file is deleted while the
        /// processor may still have it open.
        /// </summary>
        public bool DeleteDatabase( Guid siteVisitId, bool deleteDocuments )
        {
            DisconnectAllRepositories();
            
            var databasePath = _Repositories[ siteVisitId ];

            if( deleteDocuments )
            {
                // DocumentPaths opens its own temporary repository on the database, so the
                // document list is read after the disconnect and before the file is removed. Each
                // path is resolved relative to the documents directory.
                var documents = DocumentPaths( databasePath );
                documents.ForEach( document => System.IO.File.Delete( System.IO.Path.Combine( _Settings.DocumentsDirectory, document ) ) );
            }

            // The backup is found by the database file name alone inside the backup directory.
            System.IO.File.Delete( System.IO.Path.Combine( _Settings.DatabaseBackupDirectory, System.IO.Path.GetFileName( databasePath ) ) );

            bool delete = true;
            int times = 0;
            // Retries up to 80 times, 100 ms apart, which is about 8 seconds in total. The
            // metadata entry is removed only after the file delete succeeds, and an exception from
            // either call leads to another attempt. Returns false if every attempt fails.
            while( delete && times < 80 )
            {
                try
                {
                    System.IO.File.Delete( databasePath );
                    _DomainMetadataRepository.Remove( databasePath );
                    delete = false;
                }
                catch
                {
                    Thread.Sleep( 100 );
                    times += 1;
                }
            }
            return delete == false;
        }
        /// <summary>
        /// Opens a short-lived repository on the given file, reads its document paths, then
        /// disposes the repository and forces a garbage collection before returning the paths.
        /// </summary>
        public IEnumerable<string> DocumentPaths( string databasePath )
        {
            var repository = CreateRepository<IDomainRepository>( databasePath );
            var paths = repository.DocumentPaths;
            repository.Dispose();
            GC.Collect();
            return paths;
        }
        /// <summary>
        /// Handles tree details that are new, plus updated ones whose changed fields include
        /// "Number". A detail without a matching tree in the repository gets a tree created with
        /// the detail's id, number and plot and saved through SaveNoReset, so PlotId must have a
        /// value. A detail with an existing tree is renumbered from the tree's stored number to the
        /// detail's number.
        /// </summary>
        private void EnsureTreeIdCorrect( IIdSelfTrackingCollection<TreeDetailVm> treeDetailVms )
        {   // Tree detail models can be new due to app resets or updated due to renumbering, if the underlying tree it not found then create it.
            var treeDetailModels = from updated in treeDetailVms.Updated.Where( ( updated ) => updated.UpdatedFields.Any( ( field ) => field.Key == "Number" ) )
                                   .Concat( treeDetailVms.Created )
                                   select (TreeDetailVm)updated;
            if( treeDetailModels.Any() )
            {
                treeDetailModels.ForEach( ( td ) =>
                                          {
                                              var tree = _ActiveRepository.GetTree( td.TreeId );

                                              if( tree == null )
                                              {
                                                  tree = new Tree
                                                  {
                                                      Id=td.TreeId,   
                                                      IsNetVolumeAdjustmentFactorTree = false,
                                                      Number=td.Number,
                                                      PlotId=td.PlotId.Value,
                                                  };
                                                  SaveNoReset( tree );
                                              }
                                              else
                                              {
                                                  RenumberPagedTree( td, tree.Number, td.Number );
                                              }
                                          } );
            }
        }
        /// <summary>
        /// Returns the identifier cached in the metadata repository for this path. On a miss, it
        /// disconnects every repository, opens the database, and builds the identifier from the
        /// site and its last visit. This method does not store the result back into the metadata
        /// repository.
        /// </summary>
        protected override RepositoryIdentifier GetIdentifier( string databasePath )
        {
            var identifier = _DomainMetadataRepository.Identifier( databasePath );
            if( identifier == null )
            {
                DisconnectAllRepositories();
                var repository = CreateRepository<IDomainRepository>( databasePath );
                var site = repository.Site( false, false, false );
                var siteVisit = repository.SiteVisits.LastVisit();
                identifier = new RepositoryIdentifier
                {
                    MeasurementStatus = site.MeasurementStatus,
                    Path = databasePath,
                    SiteVisitId = siteVisit.Id,
                    ProjectId = site.ProjectId.ToString(),
                    ProjectName = site.ProjectName,
                    SiteId = site.Id.ToString(),
                    SiteIdentifier = site.SiteIdentifier,
                    SitePurpose = siteVisit.SitePurpose.ToString(),
                    PspSiteIdentifier = site.PspSiteIdentifier,
                    PspSitePurpose = site.PspSitePurpose.ToString(),
                    SiteVisitNumber = siteVisit.Number,
                    SiteVisitPolygonNumber = siteVisit.PolygonNumber,
                    SiteVisitPurpose = siteVisit.Purpose.ToString()
                };
                repository.Dispose();
                GC.Collect();
            }
            return identifier;
        }
        /// <summary>
        /// Same cache lookup, but a miss is filled from the supplied visit and metadata without
        /// opening the database. MeasurementStatus is left unset in that case.
        /// </summary>
        protected override RepositoryIdentifier GetIdentifier( string databasePath, SiteVisit siteVisit,
                                                               DomainMetadata domainMetadata )
        {
            var identifier = _DomainMetadataRepository.Identifier( databasePath );
            if( identifier == null )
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
        #region SiteNavigationVm
        public SiteNavigationVm GetSiteNavigationVm( Guid siteVisitGuid )
        {
            return _ActiveRepository.SiteNavigationVm( siteVisitGuid );
        }
        #endregion
        #region TreeDetailVms
        /// <summary>
        /// Starts from the id of the tree with this number on the plot, if a number is given. If
        /// another tree detail in the same visit on this plot measurement already has that number,
        /// a fresh id is used instead. A missing number or a failed lookup also yields a fresh id.
        /// A null treeNumber matches details whose number is null.
        /// </summary>
        public Guid GetTreeId( int? treeNumber, Guid plotId, Guid plotMeasurementId, Guid treeMeasurementId )
        {
            Guid? treeId = treeNumber.HasValue ? _ActiveRepository.TreeId( treeNumber.Value , plotId ) : null;
            var pm = _Global.PlotMeasurement( plotMeasurementId );
            if( pm.TreeDetailVms.Where( ( td ) =>
                                        {
                                            var sameVisit = td.SiteVisitId == _Global.SiteVisitId;
                                            return sameVisit && ( td.TreeMeasurementId == null || td.TreeMeasurementId != treeMeasurementId );
                                        } ).Any( ( td ) => td.Number == treeNumber ) )
            {   // only occurs if tree is being moved to a different td, when the td is initially saved it will have the old treeId
                // create a tree for it and the tree processor will update it later.
                treeId = Guid.NewGuid();
            }
            return treeId ?? Guid.NewGuid();
        }
        /// <summary>
        /// Enabled when stance is null or starts with "L", and mode is not "P". For example, stance
        /// "L S" with mode "F" gives true, and the same stance with mode "P" gives false.
        /// </summary>
        public bool TreeHeightToLiveCrownEnabled( string stance, string mode )
        {
            return( stance == null || stance.StartsWith( "L" ) ) && ( mode == null || mode != "P" );
        }
        /// <summary>
        /// Stricter than the live crown check above: stance must be exactly "L S", or null.
        /// </summary>
        public bool TreeCrownClassEnabled( string stance, string mode )
        {
            return ( stance == null || stance == "L S" ) && ( mode == null || mode != "P" );
        }
        /// <summary>
        /// Mode "P" clears diameter, diameter source, crown class and height to live crown, the
        /// fields its enable checks turn off, and marks residual and walkthrough as not applicable.
        /// Mode "F" only marks walkthrough as not applicable. Returns true only when one of these
        /// two modes changed the detail. A null or any other mode leaves it untouched.
        /// </summary>
        public bool ClearEarlyTreePropertiesForMode(string mode, TreeDetailVm treeDetail )
        {
            if( mode != null )
            {
                if( mode == "P" )
                {
                    treeDetail.Diameter = null;
                    treeDetail.DiameterSource = null;
                    treeDetail.CrownClass = null;
                    treeDetail.HeightToLiveCrown = null; 
                    treeDetail.ResidualCode = StringConstants.DOES_NOT_APPLY;
                    treeDetail.WalkthroughTree = StringConstants.DOES_NOT_APPLY;
                    return true;
                }
                
                if( mode == "F" )
                {
                    treeDetail.WalkthroughTree = StringConstants.DOES_NOT_APPLY;
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
