/*
 * Moves forest sample data between this base station's per-site databases and the JSON and zip
 * files exchanged with field devices and ground call sources. On download, the External property
 * stages incoming files. Download then loads them, keeps the selected sites whose visit status
 * matches or is confirmed, repairs incoming trees and validation results, adds records the
 * application needs, saves each site and trims the staged files. On upload, each site database is
 * made active in turn, QA totals and outgoing tree fixes are applied, and the result is written as
 * JSON inside a zip. Ground call data is imported from an MDB file or exported as JSON, and
 * progress text goes through the optional TransferFeedback callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.BaseStation.Domain.Model;
using SYDAFEN.BaseStation.Proxy.Core;
using SYDAFEN.BaseStation.Proxy.GroundCallContractorLink;
using SYDAFEN.BaseStation.Proxy.Mapping;
using SYDAFEN.Common.Data.Clone;
using SYDAFEN.Common.Data.Mapping;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Transfer;
using SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;

using SYDAFEN.Common.Processor.Validation;
using SiteNavigation = SYDAFEN.Common.Domain.Data.SiteNavigation;
using TreeMeasurement = SYDAFEN.Common.Domain.Data.TreeMeasurement;
using IntegratedPlotCenter = SYDAFEN.Common.Domain.Data.IntegratedPlotCenter;
using Plot = SYDAFEN.Common.Domain.Data.Plot;
using ReferenceFeature = SYDAFEN.Common.Domain.Data.ReferenceFeature;
using ReferencePoint = SYDAFEN.Common.Domain.Data.ReferencePoint;
using TiePoint = SYDAFEN.Common.Domain.Data.TiePoint;
using ValidationResult = SYDAFEN.Common.Domain.Data.ValidationResult;
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable IDE0018 // Inline variable declaration
#pragma warning disable IDE0063 // Use simple 'using' statement

namespace SYDAFEN.BaseStation.Proxy.Host
{
   /// <summary>
   /// Builds on TransferableSiteProxy, whose settings (_Settings) supply every directory and file
   /// name template used below, and whose _DomainProcessor and _DomainMetadataRepository are used
   /// alongside this class's own fields.
   /// </summary>
   public class HostProxy : TransferableSiteProxy, IHostProxy
   {
      /// <summary>
      /// Signature of the per-plot step in AdjustTrees; it runs after every tree of the plot has
      /// been handled, so it may remove trees from the plot's collection.
      /// </summary>
      private delegate void AdjustPlotTreesDelegate(PlotMeasurement plot, SiteVisit visit);
      /// <summary>
      /// Signature of the per-tree step in AdjustTrees; AdjustIncomingTree and AdjustOutgoingTree
      /// both fit it.
      /// </summary>
      private delegate void AdjustTreeDelegate(TreeMeasurement tree, PlotMeasurement plot, SiteVisit visit);

      /// <summary>
      /// Reads, converts and writes the SYDAFEN JSON exchange files, and saves converted sites to
      /// their databases.
      /// </summary>
      private readonly ISydafenFileTransferConverter _sydafenFileTransferConverter;
      /// <summary>
      /// Switched between site databases during export; the base class's _DomainProcessor handles
      /// plot creation and import validation instead.
      /// </summary>
      private readonly IDomainProcessor _processor;
      /// <summary>
      /// Shared application state: read for the establishment flag, and written to clear the
      /// current site visit and to flag ground call export.
      /// </summary>
      private readonly IGlobal _global;
      private readonly IGroundCallFileTransferConverter _groundCallFileTransferConverter;
      /// <summary>
      /// Used to announce ground call projects removed from the staging files.
      /// </summary>
      private readonly IRepositoryChangeEvent _repositoryChange;
      /// <summary>
      /// Deep-copies navigation records and polygon boundaries taken from a previous visit.
      /// </summary>
      private readonly ISydafenClone _cloner;

      /// <summary>
      /// The converters and the cloner come from the injector rather than from the parameters;
      /// appDirectory reaches both converters as a named injection parameter, and domainProcessor
      /// goes to the base class while processor is kept here.
      /// </summary>
      public HostProxy(IDatabaseDirectoryInfo directory, IDomainProcessor processor, ISettings settings, IGlobal global, IRepositoryChangeEvent repositoryChange, IDomainMetadataRepository domainMetadataRepository, string appDirectory, IDomainProcessor domainProcessor)
         : base(directory, domainMetadataRepository, settings, domainProcessor)
      {
         _global = global;
         _repositoryChange = repositoryChange;
         _sydafenFileTransferConverter = Injector.Resolve<ISydafenFileTransferConverter>(Injector.IsParameter((object)appDirectory, "appDirectory"));
         _groundCallFileTransferConverter = Injector.Resolve<IGroundCallFileTransferConverter>(Injector.IsParameter((object)appDirectory, "appDirectory"));

         _processor = processor;
         _cloner = Injector.Resolve<ISydafenClone>();
      }

      /// <summary>
      /// Reading this property changes the file system: every loose JSON file and every zip in the
      /// download directory is moved into the staging directories and the original is deleted, so
      /// each read only picks up files that arrived since the last one. The returned sites are
      /// whatever the converter lists from the whole JSON staging directory, including files staged
      /// earlier.
      /// </summary>
      public override IEnumerable<TransferableSite> External
      {
         get
         {
            //move any sydafen sample json files in the download zip directory files to the standard directory and delete the files
            //  do the same with sydafen sample zip files, but also inflate the zip and get at the json files
            string jsonTemplate = Path.Combine(_Settings.JsonStagingDirectory, _Settings.JsonFileNameTemplate);

            // Each file is copied and then deleted, under a fresh GUID-based name built from the
            // template so staged files do not overwrite each other.
            Directory.GetFiles(_Settings.DownloadZipFileDirectory, "*.json").ForEach(jFile =>
            {
               string destinationFile = string.Format(jsonTemplate, Guid.NewGuid().ToString());
               File.Copy(jFile, destinationFile);
               File.Delete(jFile);
            });

            Directory.GetFiles(_Settings.DownloadZipFileDirectory, "*.zip").ForEach(zipFile =>
            {
               // Each zip gets its own GUID-named temporary folder, so archives with the same
               // inner file names do not mix.
               DirectoryInfo tempDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
               ZipFile.ExtractToDirectory(zipFile, tempDir.FullName);
               // Only JSON files matching the configured filter are staged; other files in the
               // archive root are ignored.
               string[] jsonFiles = Directory.GetFiles(tempDir.FullName, _Settings.JsonFileFilter);
               jsonFiles.ForEach(jsonFile =>
               {
                  string destinationFile = string.Format(jsonTemplate, Guid.NewGuid().ToString());
                  File.Copy(jsonFile, destinationFile);
               });

               // Documents in the archive's documents folder overwrite same-named files already in
               // the documents staging directory.
               string docsDir = Path.Combine(tempDir.FullName, _Settings.ZipFileDocumentsDirectoryName);
               if (Directory.Exists(docsDir))
               {
                  Directory.GetFiles(docsDir).ForEach(document =>
                  {
                     File.Copy(document, Path.Combine(_Settings.DocumentsStagingDirectory, Path.GetFileName(document)), true);
                  });
               }
               // The zip and its extracted copy are removed only after all copies succeed; an
               // exception during copying leaves both in place.
               File.Delete(zipFile);
               Directory.Delete(tempDir.FullName, true);
            });
            return _sydafenFileTransferConverter.SydafenFileSites(_Settings.JsonStagingDirectory);
         }
      }

      /// <summary>
      /// Lists the sites in a ground call MDB file without a progress callback; ImportGroundCallMdb
      /// later imports the chosen ones.
      /// </summary>
      public virtual IEnumerable<TransferableSite> GroundCallImports(string path)
      {
         var groundCallMdb = new GroundCallMdb(path, null);
         return groundCallMdb.FetchSites();
      }

      /// <summary>
      /// Copies the polygon boundaries of the previous visit, the one with the second highest
      /// Number, onto the given visit. If that visit has none, the given visit keeps whatever it
      /// already had; otherwise its list is replaced.
      /// </summary>
      private void AddPolygonBoundaries(Site site, SiteVisit siteVisit)
      {
         var previousSiteVisit = site.SiteVisits.OrderByDescending(sv => sv.Number).Skip(1).FirstOrDefault();
         if (previousSiteVisit != null && previousSiteVisit.PolygonBoundaries != null && previousSiteVisit.PolygonBoundaries.Any())
         {
            siteVisit.PolygonBoundaries = null;
            siteVisit.PolygonBoundaries = _cloner.CloneList(previousSiteVisit.PolygonBoundaries);
            siteVisit.PolygonBoundaries.ForEach(pb =>
            {
               // Cloned boundaries get new ids and point at the new visit, so they are stored as
               // new rows rather than as the previous visit's records.
               pb.Id            = Guid.NewGuid();
               pb.SiteVisitId   = siteVisit.Id;
               pb.IsNew         = true;
            });
         }
      }

      /// <summary>
      /// Makes sure the visit has a full navigation tree by filling each missing part: the
      /// navigation, its "AP" location, the integrated plot center with an "Actual" location, the
      /// reference point and feature, and the tie point with a "TP" location and reference feature.
      /// Parts that already exist are kept. Ground call purposes get no "AP" location and no
      /// reference point. Called by BuildRequiredSiteDatabaseRecords for the last visit.
      /// </summary>
      private int AddSiteNavigation(Site site, SiteVisit siteVisit)
      {
         Log.Debug($"Adding Site Navigation to {site.ProjectName}-{site.SiteIdentifier}");

         int counter = 0;

         Guid siteVisitId              = siteVisit.Id;
         var siteNavigation            = siteVisit.SiteNavigation;
         // A navigation cloned from the previous visit is preferred over a blank one, so a repeat
         // visit starts from the last known navigation.
         if (siteNavigation == null)
         {
            //for disposition changes, clone the navigation from the previous site visit
            siteNavigation = ClonePreviousSiteNavigation(site, siteVisitId);
            siteVisit.SiteNavigation      = siteNavigation;
         }

         // Reached when there was no previous visit or the previous visit had no navigation.
         if (siteNavigation == null)
         {
            siteNavigation = new SiteNavigation { SiteVisitId = siteVisitId };
            siteVisit.SiteNavigation = siteNavigation;
         }

         var location                  = siteNavigation.Location;
         if (location == null && !siteVisit.SitePurpose.IsGroundCall())
         {
            location = new Location { Type = "AP" };
            siteNavigation.Location       = location;
            siteNavigation.LocationId     = location.Id;
         }
         var integratedPlotCenter      = siteNavigation.IntegratedPlotCenter;
         if (integratedPlotCenter == null)
         {
            integratedPlotCenter = new IntegratedPlotCenter { SiteNavigationId = siteNavigation.Id };
            siteNavigation.IntegratedPlotCenter = integratedPlotCenter;
         }
         var integratedPlotCenterLocation = integratedPlotCenter.Location;
         if (integratedPlotCenterLocation == null)
         {
            integratedPlotCenterLocation = new Location { Type = "Actual" };
            integratedPlotCenter.Location = integratedPlotCenterLocation;
            integratedPlotCenter.LocationId = integratedPlotCenterLocation.Id;
         }

         // Magnetic declination from the site's ground sample location is used only when the plot
         // center has none of its own, and the date travels with the value. Example: center
         // declination null and site location 16.5 give the center 16.5 and the site's date.
         if (integratedPlotCenterLocation != null)
         {
            //use the ground sample value, if it exists
            if (!integratedPlotCenterLocation.CalculatedMagneticDeclination.HasValue && (site.Location != null))
            {
               integratedPlotCenterLocation.CalculatedMagneticDeclination       = site.Location.CalculatedMagneticDeclination;
               integratedPlotCenterLocation.CalculatedMagneticDeclinationDate   = site.Location.CalculatedMagneticDeclinationDate;
            }
         }

         // Reference point and feature are built only for purposes other than ground calls; a new
         // reference feature defaults to type "T" with tree diameter 0.
         if (!siteVisit.SitePurpose.IsGroundCall())
         {
            var referencePoint = siteNavigation.ReferencePoint;
            if (referencePoint == null)
            {
               referencePoint = new ReferencePoint
               {
                  Id = Guid.NewGuid(),
                  SiteNavigationId = siteNavigation.Id,
                  IsNew = true
               };
               siteNavigation.ReferencePoint = referencePoint;
            }

            // Read through siteNavigation.ReferencePoint, which is non-null here because of the
            // step above.
            var referenceFeature = siteNavigation.ReferencePoint.ReferenceFeature;
            if (referenceFeature == null)
            {
               referenceFeature = new ReferenceFeature
               {
                  Id = Guid.NewGuid(),
                  ReferenceTreeDiameter = 0,
                  Type = "T",
                  ReferencePointId = referencePoint.Id,
                  IsNew = true,
               };
               siteNavigation.ReferencePoint.ReferenceFeature = referenceFeature;
            }
         }

         // Tie point parts are built for every purpose, ground calls included.
         var tiePoint                  = siteNavigation.TiePoint;
         if (tiePoint == null)
         {
            tiePoint = new TiePoint
            {
               Id                = Guid.NewGuid(),
               SiteNavigationId  = siteNavigation.Id,
               IsNew             = true
            };
            siteNavigation.TiePoint       = tiePoint;
         }
         var tiePointLocation          = tiePoint.Location;
         if (tiePointLocation == null)
         {
            tiePointLocation = new Location { Type = "TP" };
            tiePoint.Location = tiePointLocation;
            tiePoint.LocationId = tiePointLocation.Id;
         }
         var tiePointReferenceFeature  = tiePoint.ReferenceFeature;
         if (tiePointReferenceFeature == null)
         {
            tiePointReferenceFeature = new ReferenceFeature
            {
               ReferenceTreeDiameter = 0,
               Type = "T",
               TiePointId = tiePoint.Id
            };
            tiePoint.ReferenceFeature = tiePointReferenceFeature;
         }
         return counter + 1;
      }

      /// <summary>
      /// Repairs one incoming tree. Outside site visit establishment, a position of distance 0 and
      /// azimuth 0 is treated as unmeasured and cleared. The last log assessment then gets a
      /// JsonLength of 99 whenever its Length is not already 99; 99 is the value AdjustOutgoingTree
      /// looks for on the last log.
      /// </summary>
      private void AdjustIncomingTree(TreeMeasurement tree, PlotMeasurement plot, SiteVisit visit)
      {
         if (!_global.IsCurrentSiteVisitEstablishment)
         {
            // Both values must be present and zero; a tree at distance 0 with azimuth 45 keeps its
            // position.
            if (tree.Distance.HasValue && tree.Distance == 0 && tree.Azimuth.HasValue && tree.Azimuth == 0)
            {
               tree.Distance = null;
               tree.Azimuth = null;
            }
         }

         if (tree.LogAssessments.Count > 1)
         {
            foreach (var la in tree.LogAssessments.OrderBy(l => l.LogNumber).ToIdSelfTrackingCollection(true))
            {
            }
         }
         //fix any issue with incoming bad data
         if (tree.LogAssessments.Count > 0 &&
             tree.LogAssessments.Last().Length != 99)
         {
            tree.LogAssessments.Last().JsonLength = 99;
         }
      }

      /// <summary>
      /// Removes trees from a plot before upload: every tree when the plot's status is anything
      /// other than "COL" (null included), and otherwise only trees with neither species nor
      /// diameter. Example: status "NOC" with 12 trees removes all 12; status "COL" with one tree
      /// lacking both removes that one.
      /// </summary>
      private static void AdjustOutgoingPlotTrees(PlotMeasurement plot, SiteVisit visit)
      {
         bool notCollected = plot.MeasurementStatus == null || plot.MeasurementStatus != "COL";

         // ToList takes a snapshot, so removing from TreeMeasurements below does not disturb the
         // query.
         var orphanedTrees = plot.TreeMeasurements.Where(tm => notCollected || (tm.Species.IsNullOrEmpty() && tm.Diameter.IsNull())).ToList();

         //for a plot that is not collected, we remove all trees to prevent any orphaned data
         //otherwise only trees with neither species nor diameter are removed

         bool tracked = plot.Tracked;
         // The plot's tracking is switched off for the removals and turned back on afterwards only
         // if it was on before; removed trees have their tracking switched off too.
         plot.TrackingOff();

         orphanedTrees.ForEach(pt =>
         {
            pt.TrackingOff();
            plot.TreeMeasurements.Remove(pt);
         });

         if (tracked)
            plot.TrackingOn();
      }

      /// <summary>
      /// Prepares one tree for upload. Damages and logs are renumbered from 1 in their current
      /// order. A broken top tree drops a trailing "N" grade log of length 99 with 0 percent sound,
      /// and the log before it becomes the last. When the last log has length 99 and total height
      /// is known, its JsonLength becomes total height minus the other logs' lengths, rounded to
      /// one decimal.
      /// </summary>
      private static void AdjustOutgoingTree(TreeMeasurement tree, PlotMeasurement plot, SiteVisit visit)
      {
         if (tree.TreeDamages.Any())
         {
            //keep all damages, but renumber them
            int counter = 1;
            // The lambda shares counter, so damages numbered 3, 7, 9 become 1, 2, 3.
            tree.TreeDamages.ForEach(d => d.SequenceNumber = counter++);
         }

         if (tree.LogAssessments.Any())
         {
           
            // Numbering runs before the broken top removal, so dropping the trailing log leaves
            // the remaining numbers contiguous.
            int counter = 1;
            tree.LogAssessments.ForEach(la => la.LogNumber = counter++);
            var lastLog = tree.LogAssessments.Last();

            //for a broken top, the last log is removed when it is an errant "N" grade log of length 99
            if (tree.IsBrokenTop.IsYes() &&
                               lastLog.Grade == "N" &&
                               lastLog.Length == 99 &&
                               lastLog.PercentSound == 0 )

            {
               tree.LogAssessments.Remove(lastLog);

               if (tree.LogAssessments.Any())
               {
                  tree.LogAssessments.Last().IsLastLog = true;
                  lastLog = tree.LogAssessments.Last();
               }

            }

            if (lastLog.Length == 99 && tree.TotalHeight.HasValue)
            {
               //the last log length is the total height less the length of the other logs
               lastLog.IsLastLog = true;

               var totalHeight = tree.TotalHeight.Value;

               // The sum includes the 99 itself, so subtracting 99 leaves the total of the other
               // logs. Example: logs 5.2, 4.8, 99 with TotalHeight 31.26 give other logs 10,
               // adjusted height 21.26 and JsonLength 21.3.
               var stumpRemoved = tree.LogAssessments.Sum(l => l.Length) - 99;
               var adjustedHeight = totalHeight - stumpRemoved;
               // The decimal cast makes Math.Round use decimal banker's rounding, so an adjusted
               // height of 21.25 gives 21.2 rather than 21.3.
               lastLog.JsonLength = (float) Math.Round((decimal) adjustedHeight, 1); 
            }
               
            
         }
      }

      /// <summary>
      /// Walks every visit of every site. For each plot whose measurement type is a tree plot
      /// measurement, it applies treeAdjuster to each tree and then plotTreeAdjuster to the plot.
      /// The plot step runs after the tree loop because it may remove trees, which would disturb
      /// the foreach if done inside it; a null plot step is skipped.
      /// </summary>
      private static void AdjustTrees(IEnumerable<Site> sites, AdjustTreeDelegate treeAdjuster, AdjustPlotTreesDelegate plotTreeAdjuster)
      {
         foreach (var site in sites)
         {
            foreach (var visit in site.SiteVisits)
            {
               visit.PlotMeasurements.Where(p => p.MeasurementType.IsTreePlotMeasurement()).ForEach(plot =>
               {
                  foreach (var tree in plot.TreeMeasurements)
                  {
                     treeAdjuster(tree, plot, visit);
                  }

                  plotTreeAdjuster?.Invoke(plot, visit);
               });
            }
         }
      }

      /// <summary>
      /// Points tree validation results at the physical tree record. A result whose InstanceId
      /// names a tree by its VriTreeMeasurementId, or in a second pass by its TreeMeasurementId, is
      /// given that tree's Id instead when the two differ, and each change is logged. Visits with
      /// no validation results or no tree plots are skipped.
      /// </summary>
      private void AdjustIncomingTreeBvrs(IEnumerable<Site> sites)
      {
         foreach (var site in sites)
         {
            foreach (var visit in site.SiteVisits)
            {
               if (visit.ValidationResults.Any())
               {
                  var tpPlots = visit.PlotMeasurements.Where(pm => pm.MeasurementType.IsTreePlotMeasurement());
                  if (tpPlots.Any())
                  {
                     var trees = new List<TreeMeasurement>();
                     // Gathers the trees of all tree plots in the visit into one list that both
                     // passes search.
                     tpPlots.ForEach(tp => { trees = trees.Concat(tp.TreeMeasurements).ToList(); });

                     // Deferred query, run by the ForEach below. Only tree views qualify. Example:
                     // a tree with Id A and VriTreeMeasurementId B, and a result with InstanceId
                     // B, gives the result InstanceId A.
                     var toBeFixed = visit.ValidationResults.Where(v => DomainProcessor.ViewNameIsTreeView(v.ViewName) && 
                                                                        trees.Any(t => t.VriTreeMeasurementId == v.InstanceId && 
                                                                                       t.Id != t.VriTreeMeasurementId));

                     var sb = new StringBuilder();
                     toBeFixed.ForEach(v =>
                     {
                        sb.AppendLine($"BVR.Id {v.Id}   {v.Message}");
                        // First picks the first matching tree, so trees sharing one
                        // VriTreeMeasurementId all map to the first of them.
                        v.InstanceId = trees.First(t => t.VriTreeMeasurementId == v.InstanceId).Id;
                     });

                     if (sb.Length > 0)
                        Log.Debug($"Adjusting tree BVR InstanceId from tm.VriTreeMeasurementId to tm.Id for:\r\n{sb}");

                     //these are not removed, because tree BVRs must be flagged
                     //with the correct InstanceId (i.e. the physical tm.Id).

                     var toBeRemoved = visit.ValidationResults.Where(v => DomainProcessor.ViewNameIsTreeView(v.ViewName) &&
                                                                          trees.Any(t => t.TreeMeasurementId == v.InstanceId &&
                                                                                         t.Id != t.TreeMeasurementId));

                     // The builder is reused for the second pass; that query runs only after the
                     // first pass, so it sees the InstanceIds already changed there.
                     sb.Clear();
                     toBeRemoved.ForEach(v =>
                     {
                        sb.AppendLine($"BVR.Id {v.Id}   {v.Message}");
                        v.InstanceId = trees.First(t => t.TreeMeasurementId == v.InstanceId).Id;
                     });

                     if (sb.Length > 0)
                        Log.Debug($"Adjusting tree BVR InstanceId from tm.TreeMeasurementId to tm.Id for:\r\n{sb}");
                  }
               }
            }
         }
      }

      /// <summary>
      /// For each imported site, adds records the application needs but the exchange file does not
      /// carry, always on the last visit: navigation and polygon boundaries, a validation result
      /// when the site has no access notes, and a small tree plot measurement when the purpose has
      /// one and the visit lacks it. Sites with no visits are logged and skipped.
      /// </summary>
      private void BuildRequiredSiteDatabaseRecords(IEnumerable<Site> sites)
      {
         sites.ForEach(site =>
         {
            //new site purposes can be from different contractors, so we exit if there is no site visit
            //  and otherwise add the site navigation and polygon boundaries to the last visit.

            if (!site.SiteVisits.Any())
            {
               // Only this site is skipped; the remaining sites are still processed.
               Log.Error($"Unable to generate required records since Site Visit Record is missing in import for Project: {site.ProjectName} Number: {Convert.ToString(site.ProjectNumber)}");
               return;
            }

            //split off adding records for site visit specific parts of the site
            var visit = site.SiteVisits.LastVisit();
            // Runs before AddPolygonBoundaries; both treat the visit with the second highest
            // Number as the previous one.
            AddSiteNavigation(site, visit);
            AddPolygonBoundaries(site, visit);

            //ad hoc rule that there obviously has to be at least one access note
            if (!site.AccessNotes.Any())
            {
               // The result copies the access notes rule's metadata, with InstanceId set to
               // Guid.Empty so it is not tied to one record.
               var accessNotesRule = AccessNoteListValidationMetadata.AccessNotesRequiredBr();
               visit.ValidationResults.Add(new ValidationResult
               {
                  InstanceId = Guid.Empty,
                  Message = "Access Notes - cannot be empty.",
                  SiteVisitId = visit.Id,
                  ControlNames = accessNotesRule.ControlNames,
                  ErrorType = accessNotesRule.ErrorType,
                  Properties = accessNotesRule.Properties,
                  ValidationId = accessNotesRule.ValidationId,
                  ViewName = accessNotesRule.ViewName
               });
            }

            //the secondary plot is added whenever the site purpose has a small tree plot,
            //so that its records exist when they are needed
            if (visit.SitePurpose.HasSmallTreePlot(site.PspSitePurpose))
            {
               // Looks for an SM plot measurement on the visit. If none is found, it reuses the
               // site's SM plot or creates plot number 1, then has the domain processor add an
               // SLTT measurement for it. SingleOrDefault throws if the site has more than one SM
               // plot.
               if (visit.PlotMeasurements.FirstOrDefault(pm => pm.Category == PlotCategory.SM) == null)
               {
                  var secPlot = site.Plots.SingleOrDefault(p => p.Category == PlotCategory.SM);
                  if (secPlot == null)
                  {
                     secPlot = new Plot { Id = Guid.NewGuid(), Category = PlotCategory.SM, Number = 1, SiteId = site.Id };
                     site.Plots.Add(secPlot);
                  }

                  //add in missing plot measurements for tree plot measurements
                  _DomainProcessor.AddNewPlotMeasurement(site, PlotMeasurementType.SLTT, secPlot);
               }
            }
         });
      }

      /// <summary>
      /// Copies the previous visit's navigation for the current visit, where the current visit is
      /// the highest numbered and the previous one is next; returns null when there is no previous
      /// visit or it has no navigation. The navigation, its location, the plot center and its
      /// location, the reference point and the tie point with their features get new Ids linked to
      /// their new parents. Final dispositions keep the tie point location but lose the calculated
      /// declination and reference tree diameters.
      /// </summary>
      private SiteNavigation ClonePreviousSiteNavigation(Site site, Guid visitId)
      {
         SiteNavigation navigation = null;
         var visits                 = site.SiteVisits.OrderByDescending(sv => sv.Number);
         var currentPurpose         = visits.First().SitePurpose;
         var previousSiteVisit      = visits.Skip(1).FirstOrDefault();
         // Purposes D and G count as final dispositions, which change several rules below.
         bool isFinalDisp           = currentPurpose == SitePurpose.D || currentPurpose == SitePurpose.G;

         if (previousSiteVisit != null && previousSiteVisit.SiteNavigation != null)
         {
            navigation = _cloner.Clone(previousSiteVisit.SiteNavigation);
            navigation.Id = Guid.NewGuid();
            navigation.SiteVisitId = visitId;
            navigation.IsNew = true;

            if (navigation.Location != null)
            {
               navigation.Location.GpsFileId = null;
               navigation.Location.Id = Guid.NewGuid();
               navigation.LocationId = navigation.Location.Id;
               navigation.Location.IsNew = true;
            }
            else
            {
               navigation.Location = null;
               navigation.LocationId = null;
            }

            if (navigation.IntegratedPlotCenter != null)
            {
               navigation.IntegratedPlotCenter.SiteNavigationId = navigation.Id;
               navigation.IntegratedPlotCenter.Id = Guid.NewGuid();
               navigation.IntegratedPlotCenter.IsNew = true;
               navigation.IntegratedPlotCenter.GpsProcessedFileName = null;

               if (navigation.IntegratedPlotCenter.Location != null)
               {
                  // InitClonedGps wipes coordinates and GPS links and returns the new location Id,
                  // which must be stored on LocationId to keep the link.
                  navigation.IntegratedPlotCenter.LocationId      = InitClonedGps(navigation.IntegratedPlotCenter.Location);
                  navigation.IntegratedPlotCenter.Location.MagneticDeclination = null;

                  //IF the incoming data has NO CalculatedMagneticDeclination, COPY from the ground sample (site.Location), if needed.
                  //IF there's either an incoming one or a copied over one, and this is a final disposition, blank out those two values

                  if (!navigation.IntegratedPlotCenter.Location.CalculatedMagneticDeclination.HasValue && site.Location != null)
                  {
                     navigation.IntegratedPlotCenter.Location.CalculatedMagneticDeclination     = site.Location.CalculatedMagneticDeclination;
                     navigation.IntegratedPlotCenter.Location.CalculatedMagneticDeclinationDate = site.Location.CalculatedMagneticDeclinationDate;
                  }
                  // The copy step above and this clearing step run in order, so on a final
                  // disposition the declination and its date end null whether they came with the
                  // clone or from the site. Example: clone has none, site has 16.5, purpose D: the
                  // value is copied, then cleared.
                  if ((navigation.IntegratedPlotCenter.Location.CalculatedMagneticDeclination.HasValue) && isFinalDisp)
                  {
                     navigation.IntegratedPlotCenter.Location.CalculatedMagneticDeclination      = null;
                     navigation.IntegratedPlotCenter.Location.CalculatedMagneticDeclinationDate  = null;
                  }
               }
            }

            if (navigation.ReferencePoint != null)
            {
               navigation.ReferencePoint.Id = Guid.NewGuid();
               navigation.ReferencePoint.SiteNavigationId = navigation.Id;
               navigation.ReferencePoint.IsNew = true;

               if (navigation.ReferencePoint.ReferenceFeature != null)
               {
                  navigation.ReferencePoint.ReferenceFeature.Id = Guid.NewGuid();
                  navigation.ReferencePoint.ReferenceFeature.ReferencePointId = navigation.ReferencePoint.Id;
                  navigation.ReferencePoint.ReferenceFeature.IsNew = true;
                  if (isFinalDisp)
                     navigation.ReferencePoint.ReferenceFeature.ReferenceTreeDiameter = null;
               }
            }

            if (navigation.TiePoint != null)
            {
               navigation.TiePoint.Id = Guid.NewGuid();
               navigation.TiePoint.SiteNavigationId = navigation.Id;
               navigation.TiePoint.IsNew = true;

               if (navigation.TiePoint.ReferenceFeature != null)
               {
                  navigation.TiePoint.ReferenceFeature.Id = Guid.NewGuid();
                  navigation.TiePoint.ReferenceFeature.TiePointId = navigation.TiePoint.Id;
                  navigation.TiePoint.ReferenceFeature.IsNew = true;
               }

               // For a non-final disposition the tie point loses its location; for a final one the
               // cloned location stays.
               if (navigation.TiePoint.Location != null && !isFinalDisp)
               {
                  navigation.TiePoint.Location = null;
                  navigation.TiePoint.LocationId = null;
               }

               if (isFinalDisp)
               {
                  if (navigation.TiePoint.ReferenceFeature != null)
                     navigation.TiePoint.ReferenceFeature.ReferenceTreeDiameter = null;

                  if (previousSiteVisit.SiteNavigation.TiePoint != null)
                  {
                     //keep the GPS offsets of the previous tie point so the plot center projections still apply
                     navigation.TiePoint.GpsAzimuthOffset = previousSiteVisit.SiteNavigation.TiePoint.GpsAzimuthOffset;
                     navigation.TiePoint.GpsDistanceOffset = previousSiteVisit.SiteNavigation.TiePoint.GpsDistanceOffset;
                  }
               }
            }
         }
         return navigation;
      }

      /// <summary>
      /// Decides whether an incoming site may replace the local one. If the local last visit's
      /// status equals the incoming visit status, it passes without asking; otherwise a modal
      /// Yes/No warning asks the user, and only Yes lets the import go ahead.
      /// </summary>
      private static bool ConcurrencyOk(Site site, TransferableSite transferableSite)
      {
         var localVisitStatus = site.SiteVisits.LastVisit().Status;
         var incomingVisitStatus = transferableSite.SiteVisitStatus;

         bool retainy = (localVisitStatus == incomingVisitStatus);
         if (!retainy)
         {
            var lastvis = site.SiteVisits.LastVisit();
            retainy = DialogResult.Yes == MessageBox.Show($"The current project {site.ProjectName}, site {site.SiteIdentifier}, site purpose {lastvis.SitePurpose}, {lastvis.Purpose}.  The current site visit is {localVisitStatus} and the one being imported is {incomingVisitStatus}.\r\n\r\nAre you sure you want to replace the existing data?", "Site Visit Status Different", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
         }

         return retainy;
      }

      /// <summary>
      /// Imports the chosen transferable sites from their staged JSON files and returns true. The
      /// steps run in a fixed order. It loads and converts each distinct file, keeps only sites
      /// matching the selection and drops those the user declines in ConcurrencyOk. It strips QA000
      /// results, repairs trees and tree results, and adds required records and remeasure
      /// placeholders. It then saves, clears the current visit, removes imported sites and empty
      /// ground call projects from the staged files, and validates each saved database.
      /// </summary>
      public override bool Download(IEnumerable<TransferableSite> transferableSites, TransferProgress progress)
      {
         TransferFeedback?.Invoke($"Preparing Sample(s)");

         IEnumerable<string> sitePaths = transferableSites.Select(ts => ts.Path).Distinct(); // don't process the same file multiple times (which can happen with multiple main samples each with their own qa samples)
         // ToList loads the DTOs once, so the same objects are converted to sites here and later
         // edited and rewritten in the cleanup below.
         var dtos = sitePaths.Select(filePath => _sydafenFileTransferConverter.LoadSydafenFileTransfer(filePath)).ToList();

         // Deferred: the sites are produced when the Join below runs.
         IEnumerable<Site> sites = dtos.SelectMany(dto => _sydafenFileTransferConverter.ToSites(dto, true));

         // Each loaded site is reduced to a TransferableSite key built from its last visit and
         // joined to the caller's list with TransferableSiteComparer. Only sites the user selected
         // go on, each paired with the selection entry that carries its file Path.
         var selectedSites = sites.Join(transferableSites, site =>
         {
            var visit = site.SiteVisits.LastVisit();
            return new TransferableSite
            {
               Project = site.ProjectName,
               PspSitePurposeName = site.PspSitePurpose?.ToString(),
               SiteIdentifier = site.SiteIdentifier,
               SitePurposeName = visit.SitePurpose.ToString(),
               SiteVisitPurpose = visit.Purpose.ToString(),
               SiteVisitStatus = visit.Status                  //the site visit status which is either "C" (completed) or "I" (incomplete)
            };
         }, ts => ts, (site, ts) => new { Site = site, TransferableSite = ts }, new TransferableSiteComparer()).ToList();

         // Iterates over a copy so entries can be removed from selectedSites during the loop.
         selectedSites.ToList().ForEach(site =>
         {
            if (!ConcurrencyOk(site.Site, site.TransferableSite))
            {
               selectedSites.Remove(site);
            }
         });

         // Existing QA000 results are removed from every visit; UpdateQaScore creates one on
         // upload to carry the total QA score.
         selectedSites.ForEach(site =>
         {
            site.Site.SiteVisits.ForEach(siteVisit =>
            {
               List<ValidationResult> toRemoveList = new List<ValidationResult>();
               siteVisit.ValidationResults.ForEach(vr =>
               {
                  // ValidationId is matched case-insensitively anywhere in the string. Matches are
                  // collected first and removed afterwards, so the collection is not changed while
                  // ForEach walks it.
                  if (vr.ValidationId.ToLower().Contains("qa000"))
                  {
                     toRemoveList.Add(vr);
                  }
               });
               toRemoveList.ForEach(qa000 =>
               {
                  siteVisit.ValidationResults.Remove(qa000);
               });
            });
         });

         //adjust trees on plot measurements (2 values per tree)
         AdjustTrees(selectedSites.Select(site => site.Site), AdjustIncomingTree, null);

         //map the incoming tree validation results to the physical tree measurement records
         AdjustIncomingTreeBvrs(selectedSites.Select(site => site.Site));

         //some records are required in the application, but are not submitted to the base station, such as
         // site navigation, location, integrated plot center, and tie point
         BuildRequiredSiteDatabaseRecords(selectedSites.Select(site => site.Site));

         // Runs before saving so the placeholder plots and trees are stored with the site.
         CreateRemeasureTreePlaceHolders(selectedSites.Select(site => site.Site));
         
         TransferFeedback?.Invoke($"Saving Sample(s)...");
         // Returns the database paths written; they are validated only at the end, after the
         // staged files are cleaned up.
         IEnumerable<string> dbPaths = _sydafenFileTransferConverter.SaveSites(selectedSites.Select(site => site.Site), TransferFeedback);

         _global.SiteVisitId = null;

         //build a map of the ground project | sample site guid for the current transfer site paths
         Dictionary<string, ICollection<Guid>> fileSiteMappings = new Dictionary<string, ICollection<Guid>>();

         TransferFeedback?.Invoke($"Cleaning up...");

         // Groups imported SampleSiteIds by the file they came from, since several selected sites
         // can share one file.
         selectedSites.ForEach(ss =>
         {
            if (!fileSiteMappings.ContainsKey(ss.TransferableSite.Path))
            {
               fileSiteMappings.Add(ss.TransferableSite.Path, new List<Guid>());
            }
            fileSiteMappings[ss.TransferableSite.Path].Add(ss.Site.SampleSiteId);
         });

         // For each file, the one DTO holding any of its sites is found; Single throws when none
         // or more than one holds them. Those sites are removed from its projects and projects
         // left empty are dropped. The file is then rewritten with what remains, or deleted when
         // nothing remains. Example: a file with sites 1, 2, 3 where 1 and 3 were imported is
         // rewritten holding only site 2.
         fileSiteMappings.ForEach(fileSiteMapping =>
         {
            //locate then delete the site from the dto(rather than site) entity
            var sydafenFileTransfer = dtos.Single(d => d.GroundSampleProjects.SelectMany(project => project.SampleSites)

                                                    .Any(site => fileSiteMapping.Value.Any(id => id == site.SampleSiteGuid)));
            fileSiteMapping.Value.ForEach(siteId =>
            {
               sydafenFileTransfer.GroundSampleProjects.ForEach(project =>
               {
                  project.SampleSites = project.SampleSites.Except(project.SampleSites.Where(ss => fileSiteMapping.Value.Any(id => id == ss.SampleSiteGuid))).ToList();
               });
            });
            sydafenFileTransfer.GroundSampleProjects = sydafenFileTransfer.GroundSampleProjects.Except(sydafenFileTransfer.GroundSampleProjects.Where(gsp => !gsp.SampleSites.Any())).ToList();
            //save the dto to the same filename or delete the file and also remove the file
            //  from the list of dtos being worked on.
            if (sydafenFileTransfer.GroundSampleProjects.Any())
            {
               string jsonContent = _sydafenFileTransferConverter.SydafenFileTransferDtoJson(sydafenFileTransfer, false);
               File.WriteAllText(fileSiteMapping.Key, jsonContent);
            }
            else
            {
               // Also removed from dtos, so later Single lookups cannot match the deleted file.
               dtos.Remove(sydafenFileTransfer);
               File.Delete(fileSiteMapping.Key);
            }
         });

         //find and delete any ground call projects without any sample sites
         var groundCallTransferableSites = transferableSites.Where(ts => !ts.SiteIdentifier.HasValue);
         // Selections without a SiteIdentifier stand for ground call projects. Every staged file
         // is scanned for projects of those names that have no sample sites; these are removed and
         // announced as removed from the ground call projects database. A scanned file is
         // rewritten if any projects remain, even when nothing was removed, and deleted otherwise.
         if (groundCallTransferableSites.Any())
         {
            Directory.GetFiles(_Settings.JsonStagingDirectory).ForEach(path =>
            {
               var sydafenFileTransfer = _sydafenFileTransferConverter.LoadSydafenFileTransfer(path);
               var gcproject = groundCallTransferableSites.Join(sydafenFileTransfer.GroundSampleProjects.Where(gsp => gsp.SampleSites == null || !gsp.SampleSites.Any()), ts => ts.Project, gsp => gsp.ProjectName, (ts, gsp) => gsp).ToList();
               gcproject.ForEach(shouldDelete =>
               {
                  sydafenFileTransfer.GroundSampleProjects.Remove(shouldDelete);
                  _repositoryChange.Publish(new RepositoryChangePayload(_Settings.GroundCallProjectsDatabase, RepositoryChangeType.Removed, new RepositoryIdentifier { ProjectName = shouldDelete.ProjectName }));
               });
               if (sydafenFileTransfer.GroundSampleProjects.Any())
               {
                  string jsonContent = _sydafenFileTransferConverter.SydafenFileTransferDtoJson(sydafenFileTransfer, false);
                  File.WriteAllText(path, jsonContent);
               }
               else
               {
                  File.Delete(path);
               }
            });
         }

         //validate each saved database
         dbPaths.ForEach((dbPath) =>
         {
            TransferFeedback?.Invoke($"Checking {dbPath}...");
            // Validation uses the domain processor from the base class, once per path that
            // SaveSites returned.
            this._DomainProcessor.ValidateImportedVisit(dbPath);
         });

         return true;
      }

      /// <summary>
      /// For each site with more than one visit, carries the previous visit's trees into the last
      /// visit so remeasurement has a record for every tree. When the purpose has auxiliary plots,
      /// all tree measurement plots are carried; otherwise only TM plots. A missing plot
      /// measurement is created and seeded from the previous one, and a missing tree gets a new
      /// record copying the previous tree's identity and position.
      /// </summary>
      private void CreateRemeasureTreePlaceHolders(IEnumerable<Site> selectedSites)
      {
         foreach (var site in selectedSites)
         {
            // Ordering by Number makes the last entry the newest visit and the one before it the
            // previous visit.
            var visits = site.SiteVisits.OrderBy(siteVisit => siteVisit.Number).ToList();
            if (visits.Count > 1)
            {
               var sv = visits.Last();

               foreach (var prevPlot in sv.SitePurpose.HasAuxiliaryPlots() ? visits[visits.Count - 2].PlotMeasurements.Where(p => p.MeasurementType.IsTreeMeasurement()) :
                                                                             visits[visits.Count - 2].PlotMeasurements.Where(p => p.MeasurementType == PlotMeasurementType.TM))
               {
                  // Plots are matched by measurement type only, so the first current plot of that
                  // type is used.
                  var plotMeasurement = sv.PlotMeasurements.FirstOrDefault(p => p.MeasurementType == prevPlot.MeasurementType);
                  if (plotMeasurement == null)
                  {
                     var pmid = Guid.NewGuid();
                     // Id and PlotMeasurementId share one new Guid. Status is "COL" only when the
                     // previous plot's category is TD and the purpose has a center tree plot;
                     // every other case gets "NOC".
                     plotMeasurement = new PlotMeasurement
                     {
                        Id = pmid,
                        PlotDetailId = Guid.NewGuid(),
                        PlotMeasurementId = pmid,
                        SiteId = visits.Last().SiteId,
                        SiteVisitId = sv.Id,
                        // Initialize the measurement status
                        // COL is used for subsequent visits for center plot when the site purpose has a center tree plot
                        // Otherwise use NOC - this is a newly added plot
                        MeasurementStatus = prevPlot.Category == PlotCategory.TD ?
                                       sv.SitePurpose.HasCenterTreePlot() ? "COL" : "NOC" : "NOC"
                     };

                     // set the plot rotation so that we have a default value and limit the "changed by" and "change reason" required
                     _DomainProcessor.CopyPreviousVisitPlotMeasurement(plotMeasurement, prevPlot, sv.SitePurpose);

                     visits.Last().PlotMeasurements.Add(plotMeasurement);
                  }

                  // GroupJoin yields one entry per previous tree, matched on TreeId. Example:
                  // previous trees 1, 2, 3 with only tree 2 on the current plot reuses tree 2 and
                  // makes new records for 1 and 3. SingleOrDefault throws if the current plot
                  // holds two trees with the same TreeId.
                  prevPlot.TreeMeasurements.GroupJoin(plotMeasurement.TreeMeasurements, previous => previous.TreeId, current => current.TreeId, (previous, current) =>
                  {
                     var placeHolder = current.SingleOrDefault();
                     if (placeHolder == null)
                     {
                        // One new Guid serves as TreeMeasurementId, TreeDetailId and
                        // VriTreeMeasurementId.
                        var vriid = Guid.NewGuid();
                        placeHolder = new TreeMeasurement
                        {
                           PlotMeasurementId = plotMeasurement.Id,
                           SiteVisitId = plotMeasurement.SiteVisitId,

                           TreeMeasurementId = vriid,
                           TreeDetailId = vriid,

                           TreeId = previous.TreeId,

                           PlotId = previous.PlotId,
                           PlotMeasurementType = previous.PlotMeasurementType,
                           TreeNumber = previous.TreeNumber,
                           Azimuth = previous.Azimuth,
                           Distance = previous.Distance,
                           SiteSectorNumber = previous.SiteSectorNumber,
                           TaggingSectorNumber = previous.TaggingSectorNumber,
                           IsPlanted = previous.IsPlanted,
                           NearTreeNumber = previous.NearTreeNumber,
                           RequiredVerticalDistanceMeasurement = previous.RequiredVerticalDistanceMeasurement,  //Is Final Horizontal Distance, Is Initial Horizontal Distance

                           VriTreeMeasurementId = vriid,
                           IsPlaceHolder = false,
                           Tracked = true             //specifically to set its unchanged state  
                        };
                     }

                     return placeHolder;
                  }).ToList().ForEach(current =>
                  {
                     // Adds only records whose Id is not already on the plot, so trees found by
                     // the join are not added twice.
                     if (!plotMeasurement.TreeMeasurements.Any(t => t.Id == current.Id))
                        plotMeasurement.TreeMeasurements.Add(current);
                  });
               }
            }
         }
      }

      /// <summary>
      /// Exports the chosen ground call sites into one JSON file in the ground call export
      /// directory, named from the file template with a local timestamp; null or empty input does
      /// nothing. The global ExportingGroundCallJson flag is set while sites are loaded, converted
      /// and saved.
      /// </summary>
      public void ExportGroundCall(IEnumerable<TransferableSite> transferableSites)
      {
         if (transferableSites != null && transferableSites.Any())
         {
            _global.ExportingGroundCallJson = true;

            var sites = new List<Site>();
            transferableSites.Select(ts => ts.Path).ForEach(path =>
            {
               // Each path becomes the active repository before EntireSite is read, so the sites
               // are loaded one after another.
               _processor.SetActiveRepository(path);
               var site = _processor.EntireSite;
               sites.Add(site);
            });

            GroundCallFileTransfer gcProject = _groundCallFileTransferConverter.ToGroundCallFileTransfer(sites);
            _groundCallFileTransferConverter.SaveGroundCallFileTransfer(gcProject,
                                                                             _Settings.GroundCallExportDirectory,
                                                                             string.Format(_Settings.JsonFileNameTemplate, $"GroundCall.Export.{DateTime.Now:yyyyMMddHHmmss}"));

            _global.ExportingGroundCallJson = false;
         }
      }

      /// <summary>
      /// Resets a cloned location to a new record with no position: new Id, no coordinates, GPS
      /// file, elevation, mapsheet or coordinate source, and marked new. Returns the new Id for the
      /// caller's LocationId.
      /// </summary>
      private Guid InitClonedGps(Location loc)
      {
         loc.Id = Guid.NewGuid();

         loc.Longitude = loc.Latitude = null;
         loc.UtmEasting = loc.UtmNorthing = null;
         loc.GpsFile = null;
         loc.GpsFileId = null;
         loc.Elevation = null;
         loc.BcgsMapsheetNumber = null;
         loc.CoordinateSource = null;
         loc.IsNew = true;

         return loc.Id;
      }

      protected override void OnDisposing()
      {
      }

      /// <summary>
      /// Gives each QA visit a QA000 validation result and writes the sum of all other results'
      /// QualityAssuranceScore into its Comments. Example: scores 2.5, 4 and one null give "The
      /// total QA score is : 6.5". With no scores the sum is 0.
      /// </summary>
      private void UpdateQaScore(List<SiteVisit> qaSiteVisits)
      {
         foreach (SiteVisit sv in qaSiteVisits)
         {
            // The same case-insensitive substring test that Download uses to strip these results.
            ValidationResult qaPlaceholder = sv.ValidationResults.FirstOrDefault(vr => vr.ValidationId.ToLower().Contains("qa000"));
            if (null == qaPlaceholder)
            {
               qaPlaceholder = new ValidationResult()
               {
                  ValidationId = "QA000",
                  SiteVisitId = sv.Id,
                  ErrorType = ErrorType.QaTotalScore,
                  Message = "this is a placeholder entry to hold the QA score in the Comments field of ValidationResults",
                  InstanceType = GetType(),
               };
               sv.ValidationResults.Add(qaPlaceholder);
            }

            // The placeholder itself is left out of the sum, and null scores are skipped by Sum.
            Nullable<float> qa = (from valRslts in sv.ValidationResults where valRslts.QualityAssuranceScore != null && !valRslts.ValidationId.ToLower().Contains("qa000") select valRslts.QualityAssuranceScore).Sum();
            if (qa != null)
            {
               // "0.#" keeps at most one decimal: 6.5 stays 6.5, 6 prints as 6 and 6.46 prints as
               // 6.5.
               qaPlaceholder.Comments = "The total QA score is : " + qa.Value.ToString("0.#");
            }
         }
      }

      /// <summary>
      /// Exports the chosen site databases as one zip in the upload directory. Each database is
      /// made active, pruned of orphans and has its tree numbers aligned before the site is read.
      /// QA totals are written, and documents are copied when includeFiles is set. All sites then
      /// get outgoing tree adjustments and are written to one JSON file, zipped with the documents,
      /// and each site's database backup file is deleted.
      /// </summary>
      public override void Upload(IEnumerable<TransferableSite> transferableSites, bool includeFiles, TransferProgress progress)
      {
         List<Site> sites = new List<Site>();

         // A GUID-named temp folder holds everything that goes into the zip and is deleted after
         // zipping.
         string rootSampleDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
         Directory.CreateDirectory(rootSampleDir);

         string copyDocumentsDirPath = Path.Combine(rootSampleDir, _Settings.ZipFileDocumentsDirectoryName);

         if (includeFiles)
         {
            Directory.CreateDirectory(copyDocumentsDirPath);
         }

         transferableSites.Select(ts => ts.Path).ForEach(path =>
         {
            Log.Debug("Exporting " + path);
            _processor.SetActiveRepository(path, true);
            _processor.PruneOrphans();
            _processor.AlignTreeNumbers();

            var site = _processor.EntireSite;
            var qaVisits = site.SiteVisits.Where(sv => sv.Purpose == SiteVisitPurpose.QualityAssurance).ToList();
            UpdateQaScore(qaVisits);
            sites.Add(site);

            if (includeFiles)
            {
               _processor.DocumentPaths(path).ForEach(document =>
               {
                  // File.Copy does not overwrite here, so two sites referencing the same document
                  // name make the copy throw.
                  File.Copy(Path.Combine(_Settings.DocumentsDirectory, document), Path.Combine(copyDocumentsDirPath, document));
               });
            }
         });

         //adjust the outgoing trees and plots exactly once per site
         AdjustTrees(sites, AdjustOutgoingTree, AdjustOutgoingPlotTrees);

         var sydafenFileTransfer = _sydafenFileTransferConverter.ToSydafenFileTransfer(sites);
         // The converter saves the file to a location of its own; moving it into the temp folder
         // puts it inside the zip.
         string filePath = _sydafenFileTransferConverter.SaveSydafenFileTransfer(sydafenFileTransfer, null, null);
         File.Move(filePath, Path.Combine(rootSampleDir, Path.GetFileName(filePath)));
         // The zip name uses the UTC time down to fractions of a second, so back-to-back uploads
         // get distinct names.
         ZipFile.CreateFromDirectory(rootSampleDir, Path.Combine(_Settings.UploadZipFileDirectory, string.Format(_Settings.UploadZipFileTemplate, DateTime.UtcNow.ToString("yyyyMMddHHmmssFFFFF"))));

         Directory.Delete(rootSampleDir, true);

         // The backup file name comes from the metadata of each site's last visit.
         sites.ForEach(site =>
         {
            //remove the database backup file once the data is exported
            File.Delete(Path.Combine(_Settings.DatabaseBackupDirectory, _DomainMetadataRepository
               .GetMetadataUsingSiteVisitId(site.SiteVisits.LastVisit().Id).FileName));
         });
      }

      /// <summary>
      /// Like Upload, but null or empty input does nothing, and the repositories are reloaded
      /// first. Pruning and tree number alignment are skipped. Each sample site's visits are
      /// ordered newest first before saving through SaveAllSydafenFileTransfer, and the database
      /// backups are left in place.
      /// </summary>
      public virtual void UploadAll(IEnumerable<TransferableSite> transferableSites, bool includeFiles)
      {
         if (transferableSites != null && transferableSites.Any())
         {
            List<Site> sites = new List<Site>();

            string rootSampleDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(rootSampleDir);

            string copyDocumentsDirPath = Path.Combine(rootSampleDir, _Settings.ZipFileDocumentsDirectoryName);
            if (includeFiles)
            {
               Directory.CreateDirectory(copyDocumentsDirPath);
            }

            // The repositories are reloaded and the active one cleared before each path is
            // activated in turn.
            _processor.LoadRepositories();
            _processor.SetActiveRepository(null, true);
            transferableSites.Select(ts => ts.Path).ForEach(path =>
            {
               _processor.SetActiveRepository(path, true);
               var site = _processor.EntireSite;
               var qaVisits = site.SiteVisits.Where(sv => sv.Purpose == SiteVisitPurpose.QualityAssurance).ToList();
               UpdateQaScore(qaVisits);
               sites.Add(site);

               if (includeFiles)
               {
                  _processor.DocumentPaths(path).ForEach(document =>
                  {
                     File.Copy(Path.Combine(_Settings.DocumentsDirectory, document), Path.Combine(copyDocumentsDirPath, document));
                  });
               }
            });

            //adjust the outgoing trees and plots exactly once per site
            AdjustTrees(sites, AdjustOutgoingTree, AdjustOutgoingPlotTrees);

            var sydafenFileTransfer = _sydafenFileTransferConverter.ToSydafenFileTransfer(sites);
            // Sorting by VisitNumber descending puts the newest visit first in each sample site.
            sydafenFileTransfer.GroundSampleProjects.SelectMany(project => project.SampleSites)

               .ForEach(site => site.SampleSiteVisits = site.SampleSiteVisits.OrderByDescending(siteVisit => siteVisit.VisitNumber).ToList());
            string filePath = _sydafenFileTransferConverter.SaveAllSydafenFileTransfer(sydafenFileTransfer, null);
            File.Move(filePath, Path.Combine(rootSampleDir, Path.GetFileName(filePath)));
            ZipFile.CreateFromDirectory(rootSampleDir, Path.Combine(_Settings.UploadZipFileDirectory, string.Format(_Settings.UploadZipFileTemplate, DateTime.UtcNow.ToString("yyyyMMddHHmmssFFFFF"))));
            Directory.Delete(rootSampleDir, true);
         }
      }

      /// <summary>
      /// Imports the chosen sites from a ground call MDB file and returns true; an empty selection
      /// returns at once without opening the file. The project is looked up by name and reused
      /// while consecutive sites share it, and First throws if a project name is not in the file.
      /// </summary>
      public bool ImportGroundCallMdb(IEnumerable<TransferableSite> transferableSites, string mdbPath, TransferProgress progress)
      {
         if (!transferableSites.Any())
         {
            return true;
         }

         GroundCallMdb mdb = new GroundCallMdb(mdbPath, progress);
         // The first site's project is looked up before the loop, so a selection from one project
         // needs a single lookup.
         var project = mdb.Repository.Projects.First(p => p.ProjectName == transferableSites.First().Project);

         transferableSites.ForEach(site => 
         {
            TransferFeedback?.Invoke($"Importing Project {site.Project} Site {site.SiteIdentifier}");

            //if we are operating on a new project, find the correct project
            if (site.Project != project.ProjectName)
            {
               project = mdb.
                  Repository.Projects.First(p => p.ProjectName == site.Project);
            }

            //now, use the project to import the site
            mdb.ImportSite(project, site);
         });

         return true;
      }

      /// <summary>
      /// Optional progress text callback; every call site uses ?.Invoke, so it may be left null.
      /// </summary>
      public TransferProgress TransferFeedback { get; set; }
   }
}
