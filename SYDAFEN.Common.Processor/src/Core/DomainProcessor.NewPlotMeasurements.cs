/*
 * Builds plot measurements for a site's latest visit and keeps per-file domain metadata in step
 * with the watched data files. AddNewPlotMeasurement seeds each new measurement from the previous
 * visit's measurement of the same type when there is one, through
 * CopyPreviousVisitPlotMeasurement. Otherwise it uses a given plot, or a new plot id with a number
 * from GetNextPlotNumber. CreatePlotMeasurement wraps that path to make placeholders, and
 * CreateSuccession makes placeholder succession records. Defaults depend on both the visit's
 * SitePurpose and the shared _DataGlobal.SitePurpose, while numbering reads _Global and
 * _ActiveRepository.
 */
using AutoMapper;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Constant;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data.Site;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.DataGlobal;
using SYDAFEN.Common.Processor.Global;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor, ITreeListJumpProcessor
    {
        #region Methods

        /// <summary>
        /// Replaces the caller's collection through ref with one whose items carry their page's log
        /// assessments, damages and loss indicators. When _ActiveRepository is null, vms is left as
        /// it was, though logs and damages are still fetched.
        /// </summary>
        private void AddTreeDetailDependents(ref IdSelfTrackingCollection<TreeDetailVm> vms)
        {
            var logs = TreeListPager.LogsForPage();
            var damages = TreeListPager.DamagesForPage();

            if (_ActiveRepository != null)
            {
                var losses = TreeListPager.LossForPage();
                // Each GroupJoin is a left outer join on the tree measurement id, so every view
                // model is kept and gets an empty collection when nothing matches.
                vms = vms.GroupJoin(logs, td => td.Id, la => la.TreeMeasurementId, (td, la) =>
                    {
                        td.LogAssessments = la.ToIdSelfTrackingCollection();
                        return td;
                    })
                    .GroupJoin(damages, td => td.Id, la => la.TreeMeasurementId, (td, la) =>
                    {
                        td.TreeDamages = la.ToIdSelfTrackingCollection();
                        return td;
                    })
                    .GroupJoin(losses, td => td.Id, la => la.TreeMeasurementId, (td, la) =>
                    {
                        td.TreeLossIndicators = la.ToIdSelfTrackingCollection();
                        return td;
                    })
                    .ToIdSelfTrackingCollection(true);
            }
        }

        /// <summary>
        /// Makes the metadata store match the watcher's file list: it removes entries whose path
        /// has no file and adds entries for files with no metadata. It saves once at the end, so a
        /// failure on any added file leaves these changes unsaved.
        /// </summary>
        private void AlignDbMetadata()
        {
            // Both lists are copied up front, so the two Except passes compare fixed snapshots.
            var files = _DirectoryWatcher.CurrentFiles.ToList(); 
            var metadataFiles = _DomainMetadataRepository.Paths.ToList();

            //Delete any metadata that does not have a corresponding Access file
            metadataFiles.Except(files).ForEach((m =>
            {
                _DomainMetadataRepository.Remove(m);
            }));

            //Add metadata for files that do not have metadata.
            files.Except(metadataFiles).ForEach(path =>
            {
                try
                {
                    // Metadata for a new file is mapped from its identifier. Its visit status is
                    // read by opening that file's repository, which the using block disposes
                    // before the next file.
                    var identifier = GetIdentifier(path);
                    var metadata = _Mapper.Map<DomainMetadata>(identifier);
                    using (var repo = CreateRepository(path))
                    {
                        metadata.SiteVisitStatus = repo.SiteVisits.LastVisit().Status;
                    }
                    // Forces a full collection once for every file added.
                    GC.Collect();
                    _DomainMetadataRepository.Add(metadata);
                }
                catch
                {

                    Log.Debug("DomainProcessor.AlignDbMetadata failed for " + path);
                    // The rethrow stops the ForEach, so later files are skipped and Save is not
                    // reached.
                    throw;
                }
            });
            _DomainMetadataRepository.Save();
        }

        /// <summary>
        /// The previous visit's measurement of the same type decides the walkthrough and
        /// out-of-polygon flags, segment and shape. Example: with no previous measurement, a
        /// purpose without transects gives segment "FULL" and shape "CI" for CMI or VRI, otherwise
        /// "RE". A CMI VRI_TREE plot gets radius 11.28, and CENTER_ESTABLISHMENT_ZONE gets 2.52.
        /// VriPlotMeasurementId is null for those two types and a fresh Guid for the rest.
        /// </summary>
        public PlotMeasurement AddNewPlotMeasurement(Site site, PlotMeasurementType plotMeasurementType, Plot plot)
        {
            var siteVisit = site.SiteVisits.LastVisit();
            var siteVisitId = siteVisit.Id;
            var prevSiteVisit = site.SiteVisits.PreviousVisit();
            var prevPlotMeasurement = prevSiteVisit != null
                ? prevSiteVisit.PlotMeasurements.FirstOrDefault(pm => pm.MeasurementType == plotMeasurementType)
                : null;
            var isCmiIpcWalkthrough = prevPlotMeasurement != null && prevPlotMeasurement.IsCmiIpcWalkthrough;
            var isOutOfPolygon = prevPlotMeasurement != null && prevPlotMeasurement.IsOutOfPolygon;
            var plotMeasurementId = Guid.NewGuid();
            var plotMeasurement = new PlotMeasurement
            {
                Id = plotMeasurementId,
                IsVariableRadius = siteVisit.SitePurpose.IsVri() && plotMeasurementType == PlotMeasurementType.VRI_TREE,
                Category = plotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose),
                MeasurementStatus = null,
                MeasurementType = plotMeasurementType,
                PlotDetailId = Guid.NewGuid(),
                PlotMeasurementId = plotMeasurementId,
                SiteId = siteVisit.SiteId,
                SiteVisitId = siteVisit.Id,
                VriPlotMeasurementId = plotMeasurementType == PlotMeasurementType.VRI_TREE ||
                                       plotMeasurementType == PlotMeasurementType.CENTER_ESTABLISHMENT_ZONE
                    ? (Guid?) null
                    : Guid.NewGuid(),
                PlotRadius = siteVisit.SitePurpose.IsCmi() && (plotMeasurementType == PlotMeasurementType.VRI_TREE)
                    ? (float?)11.28f
                    : (plotMeasurementType == PlotMeasurementType.CENTER_ESTABLISHMENT_ZONE? (float?)2.52f : null),
                PlotSegment = _DataGlobal.SitePurpose.HasTransects() ? null : prevPlotMeasurement != null ? prevPlotMeasurement.PlotSegment : "FULL",
                PlotShape = _DataGlobal.SitePurpose.HasTransects() ? null : prevPlotMeasurement != null ? prevPlotMeasurement.PlotShape : siteVisit.SitePurpose.IsCmi() || siteVisit.SitePurpose.IsVri() ? "CI" : "RE",
                IsCmiIpcWalkthrough = isCmiIpcWalkthrough,
                IsOutOfPolygon = isOutOfPolygon
            };

            // A VRI_TREE plot on a VRI_TALLY visit starts with status "NOC" rather than null.
            if (siteVisit.SitePurpose == SitePurpose.VRI_TALLY &&
                plotMeasurementType == PlotMeasurementType.VRI_TREE)
            {
                plotMeasurement.MeasurementStatus = "NOC";   
            }
            // Precedence: the previous measurement wins and may overwrite plot id, number,
            // category, shape and radius. A supplied plot comes next, and only then a new plot
            // numbered from existing ones.
            if (prevPlotMeasurement!=null)
            {
                CopyPreviousVisitPlotMeasurement(plotMeasurement, prevPlotMeasurement, siteVisit.SitePurpose);
            }
            else if (plot != null)
            {
                plotMeasurement.PlotId = plot.Id;
                plotMeasurement.PlotNumber = plot.Number;
            }
            else
            {
                plotMeasurement.PlotId = Guid.NewGuid();
                plotMeasurement.PlotNumber = GetNextPlotNumber(plotMeasurement.Category);
            }
            // Outside ground-call purposes a TV_TREE plot may only be number 1 or lower. Example:
            // if existing TV_TREE plots reach 1, the next number is 2 and this throws. Copied
            // numbers are checked too.
            if (plotMeasurement.Category == PlotCategory.TV_TREE
                && !_DataGlobal.SitePurpose.IsGroundCall()
                && plotMeasurement.PlotNumber > 1)
            {
                // The message includes project, site and purposes when the global visit chain is
                // available, and falls back to the number alone.
                if (_Global != null && _Global.SiteVisit != null && _Global.SiteVisit.Site != null)
                {
                    throw new Exception(string.Format("Invalid TD Plot Number Sample {0}-{1} {2} {3} next TD plot number ={4}", _Global.SiteVisit.Site.ProjectName, _Global.SiteVisit.Site.SiteIdentifier, _DataGlobal.SitePurpose,_DataGlobal.SiteVisitPurpose, plotMeasurement.PlotNumber));
                }
                throw new Exception(string.Format("Invalid TD next plot number ={0}", plotMeasurement.PlotNumber));
            }
                // The measurement joins the visit only after the number check passes, so a thrown
                // exception leaves the visit unchanged.
                siteVisit.PlotMeasurements.Add(plotMeasurement);
            return plotMeasurement;
        }

        /// <summary>
        /// Adds a measurement through the same path as AddNewPlotMeasurement, then flags it as a
        /// placeholder. The flag is set after it is already in the visit's collection.
        /// </summary>
        private PlotMeasurement CreatePlotMeasurement(PlotMeasurementType plotMeasurementType, int? plotNumber)
        {
            var site = SiteWithSiteVisitsAndPlotMeasurements;
            var siteVisit = site.SiteVisits.LastVisit();
            var plot = GetPlot(plotMeasurementType, siteVisit.PlotMeasurements, plotNumber);
            var plotMeasurement = AddNewPlotMeasurement(site, plotMeasurementType, plot);
            plotMeasurement.IsPlaceHolder = true;

            return plotMeasurement;
        }

        /// <summary>
        /// Yields copyPurpose when it has a value, else the global site purpose.
        /// </summary>
        private SitePurpose? CurrentPurpose=> copyPurpose ?? _DataGlobal.SitePurpose;

        /// <summary>
        /// Does nothing when there is no previous measurement. Identity, segment, subplot radius,
        /// category and type are always copied. Then one of three branches picked by copyPurpose
        /// sets radius and shape.
        /// </summary>
        public void CopyPreviousVisitPlotMeasurement(PlotMeasurement plotMeasurement,
            PlotMeasurement prevPlotMeasurement, SitePurpose? copyPurpose)
        {
            if (prevPlotMeasurement == null)
                return;
            plotMeasurement.EfrUnitId = prevPlotMeasurement.EfrUnitId;
            plotMeasurement.PlotId = prevPlotMeasurement.PlotId;
            plotMeasurement.PlotNumber = prevPlotMeasurement.PlotNumber;
            plotMeasurement.PlotSegment= prevPlotMeasurement.PlotSegment;
            plotMeasurement.SmallTreeSubplotRadius = prevPlotMeasurement.SmallTreeSubplotRadius;
            plotMeasurement.Category = prevPlotMeasurement.Category;
            plotMeasurement.MeasurementType = prevPlotMeasurement.MeasurementType;
            // PSP small-tree plots get the first small-tree tally radius and a circle with no
            // length or width. The early return skips the 2.5 adjustment and the length, width and
            // area copy below.
            if (copyPurpose.IsPsp() && plotMeasurement.Category == PlotCategory.SMALL_TREE)
            {
                plotMeasurement.PlotRadius = TreeConstants.SmallTreeTallyRadii[0];
                plotMeasurement.PlotShape = "CI";
                plotMeasurement.PlotLength = null;
                plotMeasurement.PlotWidth = null;
                return;
            }
            else if (copyPurpose.IsEarlyYsm())
            {
                // Early YSM drops basal area factor, variable radius and walkthrough, and forces a
                // circle.
                plotMeasurement.BasalAreaFactor = null;
                plotMeasurement.IsVariableRadius = false;
                plotMeasurement.IsCmiIpcWalkthrough = false;
                plotMeasurement.PlotRadius = prevPlotMeasurement.PlotRadius;
                plotMeasurement.PlotShape = "CI";
                // This assignment decides the radius: the previous one, or 11.28 when it was null.
                plotMeasurement.PlotRadius = prevPlotMeasurement.PlotRadius ??
                                             11.28f;
            }
            else
            {
                plotMeasurement.IsVariableRadius = prevPlotMeasurement.IsVariableRadius;
                plotMeasurement.BasalAreaFactor = prevPlotMeasurement.BasalAreaFactor;
                plotMeasurement.IsCmiIpcWalkthrough = prevPlotMeasurement.IsCmiIpcWalkthrough;
                plotMeasurement.PlotShape = prevPlotMeasurement.PlotShape;
                plotMeasurement.PlotRadius = prevPlotMeasurement.PlotRadius;
            }

            if (plotMeasurement.PlotRadius != null)
            {
                // A radius of exactly 2.5 becomes 2.52. The comparison is exact because 2.5 is
                // representable as a float, so 2.5001 is left as is.
                if (plotMeasurement.PlotRadius == 2.5) plotMeasurement.PlotRadius = 2.52f;
            }

            // Reached by the early YSM and default branches only.
            plotMeasurement.PlotLength = prevPlotMeasurement.PlotLength;
            plotMeasurement.PlotWidth = prevPlotMeasurement.PlotWidth;
            plotMeasurement.PlotArea = prevPlotMeasurement.PlotArea;
        }

        /// <summary>
        /// Auxiliary categories always get 0. Otherwise the result is one more than the highest
        /// number of that category across global measurements, active-repository plots and cluster
        /// 0's plot clusters. Example: numbers 1 and 3 plus a cluster numbered 2 give 4.
        /// </summary>
        public int GetNextPlotNumber(PlotCategory plotCategory)
        {
            var plotNumber = plotCategory.IsAuxiliaryTreePlotCategory() ? 0:
                _Global.PlotMeasurements.Select(pmt => pmt.Value)
                    .SelectMany(svs => svs.Values)
                    .SelectMany(svs => svs)
                    .Where(pm => pm.Category == plotCategory)
                    .Select(pm => pm.PlotNumber)
                    .Concat(_ActiveRepository.Plots
                        .Where(plot => plot.Category == plotCategory)
                        .Select(p => p.Number))
                    .Concat(_Global.GetTreePlotClusters(0).Values
                        .SelectMany(pc => pc)
                        .Where(pc => pc.Category == plotCategory)
                        .Select(pc => pc.Number))
                    .Max()+1;

            // Max over nullable numbers ignores nulls and is null when no numbers are found, so
            // the sum is null and the first plot becomes 1.
            return plotNumber ?? 1;
        }

        /// <summary>
        /// Makes an unsaved placeholder tied to the given measurement id, with empty disturbance
        /// and species collections ready to be filled.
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

        #endregion
    }
}
