/*
 * Builds the small tree dot tally report for one site visit. It points the domain processor at the
 * sample's database and decides from the current/previous/both selection which visits' small tree
 * rows to include. It then fills the shared report parameters with site, visit, comment and plot
 * measurement details. Rows for the chosen visits are tagged "C" or "P", merged into one list,
 * serialized with XmlSerializer and loaded into the typed report dataset. If print options are not
 * Print, that dataset is queued in the caller's list as a PDF. Otherwise it is printed at once
 * through a Crystal Reports document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel;
using SYDAFEN.Common.ViewModel.Model.Report;

namespace SYDAFEN.BaseStation.UI.Report
{
    public class Report04SmallTree
    {
        #region Private Fields

        /// <summary>
        /// Text written into the DataSource and CreateUser parameters of every report this class
        /// builds.
        /// </summary>
        private const string _NOT_IMPLEMENTED = "Not Impl.";

        private IDomainProcessor _domainProcessor;

        private IGlobal _global;

        private ILookupCache _lookupCache;

        /// <summary>
        /// Instance flags set by RunReport from the selection and read by later steps of the same
        /// call; true here means current visit rows go into the report.
        /// </summary>
        private bool _useCurrentData;

        private bool _usePreviousData;

        /// <summary>
        /// True only when both current and previous rows are included; it also selects the combined
        /// "C: ... P: ..." comment format.
        /// </summary>
        private bool _useBothData;

        #endregion

        #region private properties

        /// <summary>
        /// Resolved from the injector on first access and cached in the backing field; Global and
        /// LookupCache follow the same pattern.
        /// </summary>
        private IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());

        private IGlobal Global => _global ?? (_global = Injector.Resolve<IGlobal>());

        private ILookupCache LookupCache => _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>());

        /// <summary>
        /// Returns an empty list when no SLTT measurement exists for the sequence, because the
        /// NoCreate lookup guards the call to PlotMeasurement.
        /// </summary>
        private List<SmallTreeGridVm> SmallTreeGridVms(SiteVisitSequence seq)
        {
            var list = new List<SmallTreeGridVm>();
            if (Global.PlotMeasurementNoCreate(PlotMeasurementType.SLTT, seq) != null)
            {
                // Rows come from the measurement for the given sequence, and only when that
                // measurement exists.
                list = Global
                    .PlotMeasurement(PlotMeasurementType.SLTT, seq)
                    .SmallTreeGridVms?.ToList() ?? new List<SmallTreeGridVm>();
                // Rows whose TreeSpecies IsNullOrWhiteSpace flags are dropped, so three rows with
                // one blank species yield two.
                list = list
                    .Where(x => !x.TreeSpecies.IsNullOrWhiteSpace())
                    .ToList();
            }

            return list;
        }

        /// <summary>
        /// Looked up without creation on every access, so it can be null; each use below goes
        /// through ?. or a null check.
        /// </summary>
        private PlotMeasurement SmallTreePlotMeasurementCurrent => Global.PlotMeasurementNoCreate(PlotMeasurementType.SLTT);

        private PlotMeasurement SmallTreePlotMeasurementPrevious => Global.PlotMeasurementNoCreate(PlotMeasurementType.SLTT, SiteVisitSequence.Previous);

        #endregion

        #region reportdetails

        /// <summary>
        /// Per-visit plot values serialized into the report XML as preformatted strings; RunReport
        /// fills the SmallTree fields, both visit ids and ReportJoinId.
        /// </summary>
        public class ReportDetails
        {
            public String SiteVisitId { get; set; }

            public String SiteVisitIdPrevious { get; set; }

            public String SmallTreeMeasurementDate { get; set; }

            public String SmallTreeMeasurementDatePrevious { get; set; }

            public String SmallTreePlotSize { get; set; }

            public String SmallTreePlotSizePrevious { get; set; }

            public String SmallTreePlotType { get; set; }

            public String SmallTreePlotTypePrevious { get; set; }

            public String SmallTreeRadius { get; set; }

            public String SmallTreeRadiusPrevious { get; set; }

            public String StumpMeasurementDate { get; set; }

            public String StumpMeasurementDatePrevious { get; set; }

            public String StumpPlotSize { get; set; }

            public String StumpPlotSizePrevious { get; set; }

            public String StumpPlotType { get; set; }

            public String StumpPlotTypePrevious { get; set; }

            public String StumpRadius { get; set; }

            public String StumpRadiusPrevious { get; set; }

            /// <summary>
            /// Set to "1", the same value RunReport gives parms.ReportJoinId and every grid row.
            /// </summary>
            public String ReportJoinId { get; set; }
        }

        /// <summary>
        /// Root object handed to XmlSerializer; its property names become the child elements of the
        /// XML that is read into the typed dataset.
        /// </summary>
        public class Rpt04SchemaSmallTrees
        {
            public ReportManager.ReportParameters Parms { get; set; }

            public ReportDetails ReportDetails { get; set; }

            public List<SmallTreeGridVm> SmallTreeGridVms { get; set; }

            /// <summary>
            /// RunReport always passes an empty list here.
            /// </summary>
            public List<StumpTallyVm> StumpTallyVms { get; set; }
        }

        #endregion

        #region batch report

        /// <summary>
        /// Run Report
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample, ReportManager.ReportParameters parms, IList<ReportManager.ReportDataset> datasetList)
        {
            var status = ReportManager.PrintStatus.NotPrinted;
            XDocument xdoc;
            // Starts as an empty root element and is replaced by the serialized document; on a
            // serialization failure the method returns before reading it.
            var doc = new XDocument(new XElement("Rpt04SchemaSmallTrees"));

            // Switches to the sample's database before the site and visit lookups below.
            DomainProcessor.SetActiveRepository(sample.DatabasePath, true);
            // Set before the Current/Previous site visit ids and plot measurements are looked up.
            Global.SiteVisitId = siteVisitId;

            var site = DomainProcessor.SiteWithSiteVisits;

            // First throws if the visit id is not among the site's visits.
            var currSiteVisit = site.SiteVisits.First(x => x.Id == siteVisitId);
            var siteVisitIdCurrent = Global.GetSiteVisitId(SiteVisitSequence.Current);

            // Get Current/Previous/Both flag
            var currPrevBothSelect = parms.CurrPrevBothSelect.ToUpper();

            // True when the current visit's purpose is Remeasurement; for "C" and "B" a false
            // value turns current data off.
            var isCruise = site.SiteVisits.FirstOrDefault(x => x.Id == siteVisitIdCurrent).Purpose == SiteVisitPurpose.Remeasurement;

            var siteVisitIdPrevious = Global.GetSiteVisitId(SiteVisitSequence.Previous);
            SiteVisit prevSiteVisit = null;
            var purpose = default(SiteVisitPurpose);
            var hasPrevData = true;
            // True for "P" or "B", the selections that need a previous visit.
            var reportPrevCurr = currPrevBothSelect == "P" || currPrevBothSelect == "B";
            // HasData is rebuilt here from empty and collects flags such as "SmallTree:Y,
            // TreeStatus:..., " as the sections below are decided.
            parms.HasData = "";
            parms.ReportJoinId = "1";

            // need to determine data state
            if (reportPrevCurr && siteVisitIdPrevious == null)
            {
                // previous requested but there is no previous visit
                parms.HasData += "SmallTreePrev:N,TreeStatusPrev:SKP";
                hasPrevData = false;
            }
            else if (reportPrevCurr)
            {
                // get previous siteVisit
                prevSiteVisit = site.SiteVisits.FirstOrDefault(x => x.Id == siteVisitIdPrevious);
                // For "P", this purpose decides whether previous data is used.
                purpose = prevSiteVisit.Purpose;
            }

            switch (currPrevBothSelect)
            {
                case "P":
                    // only previous was selected
                    _usePreviousData = hasPrevData && (purpose == SiteVisitPurpose.Remeasurement || purpose == SiteVisitPurpose.Establishment);
                    break;
                case "C":
                    _useCurrentData = true;
                    // and does data exist
                    if (!isCruise)
                    {
                        // not cruise, then no current data
                        _useCurrentData = false;
                        parms.HasData += "SmallTree:N,TreeStatus:SKP";
                    }

                    break;
                case "B":
                    _useCurrentData = true;
                    // Unlike "P", "B" checks only that a previous visit exists, not its purpose.
                    _usePreviousData = hasPrevData;
                    if (!isCruise)
                    {
                        // not cruise, then no current data
                        _useCurrentData = false;
                        parms.HasData += "SmallTree:N,TreeStatus:SKP";
                    }

                    break;
            }

            // With "P" the current flag is never set, so both-data is true only for "B" with a
            // remeasurement current visit and a previous visit.
            _useBothData = _useCurrentData && _usePreviousData;

            // Site Details
            var sampleType = currSiteVisit.SitePurpose.ToString();
            parms.SampleType = sampleType;
            // A lookup description "X" and sample type "Y" give "X (Y)".
            parms.SampleTypeName = $"{LookupCache.Description("SitePurposeType", sampleType)} ({sampleType})";

            var dmap = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
            parms.MeasurementNo = dmap.MeasurementNo;

            var sampleEventName = currSiteVisit.Purpose.ToCode();
            parms.SampleEventName = $"{LookupCache.Description("SiteVisitPurpose", sampleEventName)} ({sampleEventName})";

            var pcode = sample.Program;
            parms.ProgramName = LookupCache.Description("BusinessProgram", pcode);

            parms.ProjectName = site.ProjectName;
            parms.ReportName = "Small Tree Dot Tally Report";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            // Null comments become "" and are trimmed before being combined.
            var currComments = (currSiteVisit != null && currSiteVisit.Comments != null ? currSiteVisit.Comments : "").Trim();
            var prevComments = (prevSiteVisit != null && prevSiteVisit.Comments != null ? prevSiteVisit.Comments : "").Trim();

            // Current "wet" and previous "dry" give "C: wet P: dry"; an empty current and previous
            // "dry" give " P: dry", which the outer Trim makes "P: dry".
            parms.SiteVisitComments = (
                _useBothData ? (currComments != "" ? "C: " : "") + currComments + (prevComments != "" ? " P: " : "") + prevComments :
                _usePreviousData ? prevComments :
                    currComments).Trim();

            parms.PlotSampleNo = site.SiteIdentifier.ToString();
            parms.DataSource = _NOT_IMPLEMENTED;
            parms.CreateUser = _NOT_IMPLEMENTED;

            // Small Tree Data
            var smallTreeMeasurementStatus = SmallTreePlotMeasurementCurrent?.MeasurementStatus != null ? SmallTreePlotMeasurementCurrent.MeasurementStatus : "SKP";
            var smallTreeMeasurementStatusPrevious = SmallTreePlotMeasurementPrevious?.MeasurementStatus != null ? SmallTreePlotMeasurementPrevious.MeasurementStatus : "SKP";

            ReportManager.SetCrewNames(parms);

            var visitInfo = Global.VriHeaderVm(SiteVisitSequence.Current);
            // A missing start date prints as DateTime.MinValue, "0001-01-01".
            parms.MeasurementDate = visitInfo.StartDate?.ToString("yyyy-MM-dd") ?? DateTime.MinValue.ToString("yyyy-MM-dd");
            parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;
            // Size-class labels passed to the report for its three tree count columns.
            parms.TreeCount1Label = "10-29 cm.";
            parms.TreeCount2Label = "30-130 cm.";
            parms.TreeCount3Label = "> 130  cm.";

            var details = new ReportDetails
            {
                SiteVisitId = siteVisitIdCurrent.ToString(),
                SiteVisitIdPrevious = siteVisitIdPrevious.ToString(),
                ReportJoinId = "1",
                SmallTreeMeasurementDate = SmallTreePlotMeasurementCurrent?.MeasurementDate == null ? "" : SmallTreePlotMeasurementCurrent.MeasurementDate.Value.ToString("yyyy-MM-dd"),
                SmallTreeMeasurementDatePrevious = SmallTreePlotMeasurementPrevious?.MeasurementDate == null ? "" : SmallTreePlotMeasurementPrevious.MeasurementDate.Value.ToString("yyyy-MM-dd"),
                SmallTreeRadius = $"{SmallTreePlotMeasurementCurrent?.PlotRadius ?? 0:0.00}",
                SmallTreeRadiusPrevious = $"{SmallTreePlotMeasurementPrevious?.PlotRadius ?? 0:0.00}",
                SmallTreePlotSize = SmallTreePlotMeasurementCurrent?.PlotSegment ?? string.Empty,
                SmallTreePlotSizePrevious = SmallTreePlotMeasurementPrevious?.PlotSegment ?? string.Empty,
                SmallTreePlotType = SmallTreePlotMeasurementCurrent?.PartialPlotReason ?? string.Empty,
                SmallTreePlotTypePrevious = SmallTreePlotMeasurementPrevious?.PartialPlotReason ?? string.Empty
            };

            var scg = new List<SmallTreeGridVm>();
            var scgprev = new List<SmallTreeGridVm>();

            // Both-data implies current data, so the first flag alone decides this test.
            if (_useCurrentData || _useBothData)
            {
                scg = SmallTreeGridVms(SiteVisitSequence.Current);
                // With rows and status "X", HasData gains "SmallTree:Y, TreeStatus:X, ".
                parms.HasData = $"{parms.HasData}SmallTree:{(scg.Any() ? "Y," : "N")}";
                parms.HasData = $"{parms.HasData} TreeStatus:{smallTreeMeasurementStatus.Trim()}, ";

                if (!scg.Any())
                {
                    // With no valid rows, a single row with species "99" is added, so the current
                    // section always has at least one row.
                    scg.Add(new SmallTreeGridVm { TreeSpecies = "99" });
                }

                scg.ForEach(r =>
                {
                    r.ReportJoinId = "1";
                    // Sort marks each row as current or previous once the two lists are merged
                    // into one.
                    r.Sort = "C";
                });
            }

            if (_usePreviousData || _useBothData)
            {
                scgprev = SmallTreeGridVms(SiteVisitSequence.Previous);
                parms.HasData = $"{parms.HasData}SmallTreePrev:{(scgprev.Any() ? "Y," : "N")}";
                parms.HasData = $"{parms.HasData} TreeStatusPrev:{smallTreeMeasurementStatusPrevious.Trim()}, ";

                if (!scgprev.Any())
                {
                    scgprev.Add(new SmallTreeGridVm { TreeSpecies = "99" });
                }

                scgprev.ForEach(r =>
                {
                    r.ReportJoinId = "1";
                    r.Sort = "P";
                });
            }

            var stmp = new List<StumpTallyVm>();

            // The merged list holds current rows first, then previous rows.
            scg.AddRange(scgprev);

            try
            {
                var rpt = new Rpt04SchemaSmallTrees
                {
                    Parms = parms,
                    ReportDetails = details,
                    SmallTreeGridVms = scg,
                    StumpTallyVms = stmp
                };

                // Serializes into memory and reloads the result as an XDocument, which then feeds
                // the typed dataset through CreateReader.
                var serializer = new XmlSerializer(typeof(Rpt04SchemaSmallTrees));

                // memory stream to hold the serialized data
                var ms = new MemoryStream();


                // get xml document of serialized data

                serializer.Serialize(ms, rpt);
                ms.Seek(0, SeekOrigin.Begin);
                var xr = XmlReader.Create(ms);
                xdoc = XDocument.Load(xr);
                xr.Close();
                ms.Close();

                doc = xdoc;
            }
            catch (Exception ex)
            {
                // Any serialization failure is logged and returns PrintError without adding
                // anything to datasetList.
                Log.Error("Report04: Small Tree and Stump Report Error Constructing Xml Data", ex);
                return ReportManager.PrintStatus.PrintError;
            }

            var ds = new Schema.Rpt04SchemaSmallTrees();
            // Constraints are turned off, so rows that break the dataset's constraints do not
            // throw during ReadXml.
            ds.EnforceConstraints = false;
            ds.ReadXml(doc.CreateReader(), XmlReadMode.ReadSchema);
            // Marks all loaded rows as Unchanged.
            ds.AcceptChanges();

            var reportPath = Path.Combine($"{ReportManager._ReportAssetPath}rpt04SmallTree.rpt");

            status = ReportManager.PrintStatus.NotPrinted;
            // For any option other than Print, the dataset is queued as a PDF under the "SMTRSTMP"
            // key and the status is Cached.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                status = ReportManager.PrintStatus.Cached;
                datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, site, ds, dmap, ReportManager.FileType.pdf, reportPath, "SMTRSTMP", siteVisitId, sampleType));
            }
            else
            {
                using var rptdoc = new ReportDocument();

                // If the .rpt file is missing, nothing prints and the status stays NotPrinted.
                if (File.Exists(reportPath))
                {
                    rptdoc.Load(reportPath);
                    rptdoc.SetDataSource(ds);

                    // The status reflects the boolean result of PrintCrystalReport.
                    status = ReportManager.PrintCrystalReport(rptdoc, parms.ReportName)
                        ? ReportManager.PrintStatus.Printed
                        : ReportManager.PrintStatus.PrintError;
                }
            }

            return status;
        }

        #endregion
    }
}
