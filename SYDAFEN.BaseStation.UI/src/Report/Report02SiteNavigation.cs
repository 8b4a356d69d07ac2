/*
 * Builds the site navigation report for one site visit and either prints it or queues it for PDF
 * output. RunReport first points the domain processor at the sample database and sets the active
 * site visit on Global, because every view model read afterwards is scoped to them. It then fills
 * the shared report parameters and draws a stem map bitmap. Next it gathers coordinates, access
 * notes, reference points, bearings, walk-through rows, plot corners and variable plot rows into
 * the nested classes below. Those are serialized with XmlSerializer, reloaded into the typed
 * report dataset, and handed to Crystal Reports or added to the caller's dataset list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Report;
using SYDAFEN.Common.ViewModel.Model.Site;
using StringExtension = SYDAFEN.Common.Utility.Strings.StringExtension;

namespace SYDAFEN.BaseStation.UI.Report
{
    /// <summary>
    /// RunReport rebuilds most list fields on each call, so an instance carries little state
    /// between reports apart from the lazily resolved services and the tree detail cache.
    /// </summary>
    public class Report02SiteNavigation
    {
        #region properties

        /// <summary>
        /// Fixed text written into fields that this report does not fill from data: data source,
        /// create user, the CWD flag, and the access point and intended IPC offsets.
        /// </summary>
        private const string _NOT_IMPLEMENTED = "Not Impl.";

        /// <summary>
        /// Built inside RunReport and handed by reference to the serialized schema object.
        /// </summary>
        private List<ReportManager.AccessNote> _accessNotesList;
        /// <summary>
        /// Holds three rows in a fixed order: access point, tie point, then intended IPC.
        /// </summary>
        private List<ReportManager.Coordinate> _coordinatesList;
        /// <summary>
        /// This and the next two service fields stay null until their property is first read.
        /// </summary>
        private IDomainProcessor _domainProcessor;
        private IGlobal _global;

        private ILookupCache _lookupCache;

        /// <summary>
        /// Holds two rows: the tie point first, then the reference point.
        /// </summary>
        private List<ReportManager.ReferencePointDetail> _referencePointDetail;

        /// <summary>
        /// Filled once through the TreeDetails property. RunReport never clears it.
        /// </summary>
        protected IIdSelfTrackingCollection<TreeDetailVm> _TreeDetails = new IdSelfTrackingCollection<TreeDetailVm>();
        /// <summary>
        /// This and the plot corner list are reassigned near the start of RunReport, before the
        /// integrated plot branch fills them.
        /// </summary>
        private List<VariablePlotRec> _variablePlotDetails;
        private List<PlotCornerRec> _plotCornerData;

        #endregion

        #region classes

        /// <summary>
        /// Holds one row per variable plot cluster, with every value preformatted as text. With
        /// IsNullable set, XmlSerializer writes a null property as an element marked xsi:nil
        /// instead of leaving it out.
        /// </summary>
        public class VariablePlotRec
        {
            public string SiteVisitId { get; set; }

            /// <summary>
            /// Holds the one-digit key from CalcSort, which RunReport uses to reorder the rows.
            /// </summary>
            public string Sort { get; set; }

            /// <summary>
            /// Holds the letter from MapPlotCategory: N, E, S, W, I, or empty.
            /// </summary>
            [XmlElement(IsNullable = true)] public string Plot { get; set; }

            [XmlElement(IsNullable = true)] public string Status { get; set; }

            [XmlElement(IsNullable = true)] public string PlotSize { get; set; }

            [XmlElement(IsNullable = true)] public string PlotReason { get; set; }

            /// <summary>
            /// Holds the boundary split azimuth as text, or a single space when there is none.
            /// </summary>
            [XmlElement(IsNullable = true)] public string Bndry_SplitAzim { get; set; }

            /// <summary>
            /// Holds the plot number as text.
            /// </summary>
            [XmlElement(IsNullable = true)] public string Grid { get; set; }

            [XmlElement(IsNullable = true)] public string Slope { get; set; }

            [XmlElement(IsNullable = true)] public string Aspect { get; set; }
        }

        #endregion

        #region interface

        /// <summary>
        /// The root object that XmlSerializer writes. The class name becomes the root element and
        /// each property name becomes a child element, so renaming one changes the XML that the
        /// typed dataset reads.
        /// </summary>
        public class Rpt02SchemaSiteNavigation
        {
            public List<ReportManager.AccessNote> AccessNotes { get; set; }

            public List<ReportManager.Coordinate> Coordinates { get; set; }

            /// <summary>
            /// This is the same parameters object that RunReport fills in place, serialized along
            /// with the data.
            /// </summary>
            public ReportManager.ReportParameters Parms { get; set; }

            /// <summary>
            /// Receives at most one entry, the integrated plot cluster.
            /// </summary>
            public List<PlotClusterVm> PlotClusterData { get; set; }

            public List<ReportManager.ReferencePointDetail> ReferencePointDetails { get; set; }

            public SiteVisitData SiteVisitData { get; set; }

            public List<WalkThruRec> WalkThruData { get; set; }
            public List<VariablePlotRec> VariablePlotData { get; set; }
            public List<PlotCornerRec> PlotCornerData { get; set; }
        }

        /// <summary>
        /// Holds one record per report with the plot layout and header values, already formatted as
        /// strings. Properties that RunReport leaves unset are written as nil elements.
        /// </summary>
        public class SiteVisitData
        {
            public string SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)] public string RadiusType { get; set; }

            [XmlElement(IsNullable = true)] public string AuxPlotSpacing { get; set; }

            [XmlElement(IsNullable = true)] public string Baf { get; set; }

            [XmlElement(IsNullable = true)] public string PlotCategory { get; set; }

            [XmlElement(IsNullable = true)] public string Prfc { get; set; }

            [XmlElement(IsNullable = true)] public string Prff { get; set; }

            [XmlElement(IsNullable = true)] public string BecZoneMapBasedPhase { get; set; }

            [XmlElement(IsNullable = true)] public string BecZoneMapBasedSubZone { get; set; }

            [XmlElement(IsNullable = true)] public string BecZoneMapBasedVariant { get; set; }

            [XmlElement(IsNullable = true)] public string BecZoneMapBasedZone { get; set; }

            [XmlElement(IsNullable = true)] public string BecZoneObservedPhase { get; set; }

            [XmlElement(IsNullable = true)] public string BecZoneObservedSubZone { get; set; }

            [XmlElement(IsNullable = true)] public string BecZoneObservedVariant { get; set; }

            [XmlElement(IsNullable = true)] public string BecZoneObservedZone { get; set; }

            [XmlElement(IsNullable = true)] public string BecZonePhotosAdditionalPhotos { get; set; }

            [XmlElement(IsNullable = true)] public string BecZonePhotosPlotPin { get; set; }

            [XmlElement(IsNullable = true)] public string BecZonePhotosRandomAzimuth { get; set; }

            [XmlElement(IsNullable = true)] public string BecZonePhotosRepresentative { get; set; }

            [XmlElement(IsNullable = true)] public string ObservationComments { get; set; }

            [XmlElement(IsNullable = true)] public string PlotClusterCwd { get; set; }

            [XmlElement(IsNullable = true)] public string PlotClusterEast { get; set; }

            [XmlElement(IsNullable = true)] public string PlotClusterEco { get; set; }

            [XmlElement(IsNullable = true)] public string PlotClusterIntegrated { get; set; }

            [XmlElement(IsNullable = true)] public string PlotClusterNorth { get; set; }

            [XmlElement(IsNullable = true)] public string PlotClusterRange { get; set; }

            [XmlElement(IsNullable = true)] public string PlotClusterSouth { get; set; }

            [XmlElement(IsNullable = true)] public string PlotClusterTypicalEcology { get; set; }

            [XmlElement(IsNullable = true)] public string PlotClusterTypicalTrees { get; set; }

            [XmlElement(IsNullable = true)] public string PlotClusterWest { get; set; }

            [XmlElement(IsNullable = true)] public string PlotLayoutStandDisturbanceCode { get; set; }

            [XmlElement(IsNullable = true)] public string PlotLayoutUseDeadFallenTreesInAux { get; set; }

            [XmlElement(IsNullable = true)] public string PointLocationComments { get; set; }

            /// <summary>
            /// Has no IsNullable setting, but GetRelaskopBand returns an empty string rather than
            /// null, so the element is still written.
            /// </summary>
            public string RelaskopBand { get; set; }

            [XmlElement(IsNullable = true)] public string SampleSiteVisitComments { get; set; }

            /// <summary>
            /// Holds the radius with two decimals, for example 3.99 prints as "3.99", or a single
            /// space when the plot has none.
            /// </summary>
            public string SmallTreeSubPlotRadius { get; set; }

            /// <summary>
            /// Holds the area with four decimals and at least one integer digit, for example 0.01
            /// prints as "0.0100", or a single space when none.
            /// </summary>
            public string SubPlotArea { get; set; }
            /// <summary>
            /// Each of the three bearings serializes as a nested element holding its own azimuth,
            /// distance and declination.
            /// </summary>
            public StraightLineBearingToIpc StraightLineBearingAccessPtToIpc { get; set; }

            public StraightLineBearingToIpc StraightLineBearingTiePtToIpc { get; set; }

            public StraightLineBearingToIpc StraightLineBearingReferencePtToIpc { get; set; }
        }

        /// <summary>
        /// Holds a straight-line bearing to the integrated plot centre. RunReport sets only
        /// Azimuth, DeclinationUsed, DistanceToIntegratedPlot and SiteVisitId. The other properties
        /// stay null and serialize as nil.
        /// </summary>
        public class StraightLineBearingToIpc
        {
            /// <summary>
            /// RunReport coalesces nulls to 0, so these nullable values are never null in practice.
            /// </summary>
            [XmlElement(IsNullable = true)] public int? Azimuth { get; set; }
            [XmlElement(IsNullable = true)] public float? DeclinationUsed { get; set; }
            [XmlElement(IsNullable = true)] public float? DistanceToIntegratedPlot { get; set; }
            public Guid SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)] public string RadiusType { get; set; }

            [XmlElement(IsNullable = true)] public string Baf { get; set; }

            [XmlElement(IsNullable = true)] public string PlotCategory { get; set; }

            [XmlElement(IsNullable = true)] public string PlotShape { get; set; }

            [XmlElement(IsNullable = true)] public string AuxPlotSpacing { get; set; }

            [XmlElement(IsNullable = true)] public string Prfc { get; set; }

            [XmlElement(IsNullable = true)] public string Prff { get; set; }
        }

        /// <summary>
        /// Holds one row per walk-through entry. The boundary distance is rounded to a whole number
        /// and each pin value is shown with one decimal.
        /// </summary>
        public class WalkThruRec
        {
            [XmlElement(IsNullable = true)] public string Azimuth { get; set; }

            [XmlElement(IsNullable = true)] public string IpcToBoundaryDistance { get; set; }

            [XmlElement(IsNullable = true)] public string Pin1 { get; set; }

            [XmlElement(IsNullable = true)] public string Pin2 { get; set; }

            [XmlElement(IsNullable = true)] public string Pin3 { get; set; }

            [XmlElement(IsNullable = true)] public string Pin4 { get; set; }

            /// <summary>
            /// A Guid, not a string like the other records' ids. It is serialized in its standard
            /// text form.
            /// </summary>
            public Guid SiteVisitId { get; set; }
        }


        /// <summary>
        /// Holds one row per corner of the integrated plot, with each value preformatted as text.
        /// </summary>
        public class PlotCornerRec
        {
            public string SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)] public string Azimuth { get; set; }

            /// <summary>
            /// Uses the format ##0.00, which always gives two decimals and at least one integer
            /// digit. For example, 12.345 becomes "12.35" and 0.5 becomes "0.50". A missing
            /// distance becomes a single space.
            /// </summary>
            public string Distance { get; set; }

            public string Number { get; set; }
        }

        #endregion

        /// <summary>
        /// Resolved from the injector on first use and then reused. RunReport must call
        /// SetActiveRepository through it before any site data is read.
        /// </summary>
        private IDomainProcessor DomainProcessor
        {
            get { return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>()); }
        }
        /// <summary>
        /// Holds the active site visit id and supplies the navigation, walk-through, plot cluster
        /// and tree view models for that visit.
        /// </summary>
        private IGlobal Global
        {
            get { return _global ?? (_global = Injector.Resolve<IGlobal>()); }
        }
        /// <summary>
        /// Supplies code descriptions and the basal area factor table used by the three radius and
        /// band lookups.
        /// </summary>
        private ILookupCache LookupCache
        {
            get { return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>()); }
        }

        /// <summary>
        /// This gives the order variable plots are listed in: N, E, S, W as 1 to 4, and anything
        /// else, including I, as 0 so it sorts first. The keys are single digits, so string
        /// ordering matches numeric ordering.
        /// </summary>
        private string CalcSort(string val)
        {
            var sort = "0";
            switch (val)
            {
                case "N":
                    sort = "1";
                    break;
                case "E":
                    sort = "2";
                    break;
                case "S":
                    sort = "3";
                    break;
                case "W":
                    sort = "4";
                    break;
            }

            return sort;
        }
        /// <summary>
        /// The cache is filled lazily with only the editable tree details. If none are found, the
        /// filter is re-run on every access.
        /// </summary>
        private IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
        {
            get
            {
                // The first read happens in RunReport after Global.SiteVisitId is set, so the
                // cache holds the tree details of that visit.
                if (!_TreeDetails.Any())
                    _TreeDetails.AddRange(Global.TreeDetails.Where(r => r.IsReadOnly == false));
                return _TreeDetails;
            }
        }
        private string GetRelaskopBand(float? baselFactor)
        {
            // A null factor skips the lookup entirely and returns this empty string.
            var band = string.Empty;
            if (baselFactor != null)
            {
                // Basal area factors are floats, so the lookup matches on a ±0.00001 window rather
                // than on exact equality. For example, 5.0 matches any table value from 4.99999 to
                // 5.00001. The first match in the cache wins, and null or no match yields an empty
                // string.
                var tolerance = 0.00001;
                var bafPrecision = new { low = baselFactor - tolerance, high = baselFactor + tolerance };
                var bafValue = LookupCache.BasalAreaFactorValues.FirstOrDefault(x => x.BafValue >= bafPrecision.low.Value && x.BafValue <= bafPrecision.high.Value);
                if (bafValue != null)
                {
                    band = bafValue.Band;
                }
            }
            return band;
        }
        /// <summary>
        /// This uses the same tolerant basal area factor lookup as GetRelaskopBand, but returns the
        /// plot radius factor to face.
        /// </summary>
        private string GetPlotRadiusToFace(float? basalFactor)
        {
            // A null factor or a factor with no table match returns an empty string, never null.
            var prff = string.Empty;
            if (basalFactor != null)
            {
                var tolerance = 0.00001;
                var bafPrecision = new { low = basalFactor - tolerance, high = basalFactor + tolerance };
                var bafValue = LookupCache.BasalAreaFactorValues.FirstOrDefault(x => x.BafValue >= bafPrecision.low.Value && x.BafValue <= bafPrecision.high.Value);
                if (bafValue != null)
                {
                    prff = bafValue.PlotRadiusFactorToFace;
                }
            }
            return prff;
        }
        /// <summary>
        /// This uses the same tolerant basal area factor lookup as GetRelaskopBand, but returns the
        /// plot radius factor to centre.
        /// </summary>
        private string GetPlotRadiusToCentre(float? basalFactor)
        {
            // The table column read here is PlotRadiusFactorToCenter. It is written into
            // SiteVisitData.Prfc.
            var prfc = string.Empty;
            if (basalFactor != null)
            {
                var tolerance = 0.00001;
                var bafPrecision = new { low = basalFactor - tolerance, high = basalFactor + tolerance };
                var bafValue = LookupCache.BasalAreaFactorValues.FirstOrDefault(x => x.BafValue >= bafPrecision.low.Value && x.BafValue <= bafPrecision.high.Value);
                if (bafValue != null)
                {
                    prfc = bafValue.PlotRadiusFactorToCenter;
                }
            }
            return prfc;
        }
        /// <summary>
        /// Categories other than the five listed, such as Ecology, map to an empty string.
        /// </summary>
        private string MapPlotCategory(PlotCategory plotcategory)
        {
            // For example, AuxE gives "E" and TD gives "I". These letters feed CalcSort and the
            // Plot column.
            var rc = "";
            switch (plotcategory)
            {
                case PlotCategory.AuxN:
                    rc = "N";
                    break;
                case PlotCategory.AuxS:
                    rc = "S";
                    break;
                case PlotCategory.AuxE:
                    rc = "E";
                    break;
                case PlotCategory.AuxW:
                    rc = "W";
                    break;
                case PlotCategory.TD:
                    rc = "I";
                    break;
            }
            return rc;
        }
        /// <summary>
        /// This maps measurement status codes to display text. Any unknown or null code becomes an
        /// empty string.
        /// </summary>
        private string MapMeasurementStatus(string status)
        {
            // A null status matches no case, so it falls through to the empty string.
            var rc = "";
            switch (status)
            {
                case "ABS":
                    rc = "Nil Tally";
                    break;
                case "COL":
                    rc = "Collected";
                    break;
                case "SKP":
                    rc = "Not Collected";
                    break;
            }
            return rc;
        }

        /// <summary>
        /// Returns Cached when the dataset was queued, Printed or PrintError after printing,
        /// PrintError when XML construction fails, and NotPrinted when there is no integrated plot
        /// or the template file is missing. It fills parms in place and may append one entry to
        /// datasetList.
        /// </summary>
        public ReportManager.PrintStatus RunReport(
            Guid siteVisitId,
            ReportSelectVm sample,
            ReportManager.ReportParameters parms,
            IList<ReportManager.ReportDataset> datasetList)
        {
            // This status changes only inside the integrated plot branch further down.
            var rc = ReportManager.PrintStatus.NotPrinted;
            var plotClusters = new List<PlotClusterVm>();
            // Starts as a document with only an empty root element and is replaced by the
            // serialized document before it is read.
            var resultXml = new XDocument(new XElement("Rpt02SchemaSiteNavigation"));

            // The repository and the active site visit must be set before any Global or
            // DomainProcessor data is read. All the data below is scoped to them.
            DomainProcessor.SetActiveRepository(sample.DatabasePath,true);
            Global.SiteVisitId = siteVisitId;

            // navigation supplies the reference points and bearings. The coordinates and point
            // location comments come from a second SiteNavigationVm call below.
            var navigation = Global.SiteNavigationVm();
            var site = DomainProcessor.SiteWithSiteVisits;
            // First throws if the site has no visit with this id.
            var siteVisit = site.SiteVisits.First(x => x.Id == siteVisitId);

            // set parameters
            var sampleType = siteVisit.SitePurpose.ToString();

            parms.SampleType = sampleType;
            // Produces the description followed by the code in brackets. For example, description
            // D with code C gives "D (C)". The sample event name below follows the same pattern.
            parms.SampleTypeName = LookupCache.Description("SitePurposeType", sampleType) + " (" + sampleType + ")";

            // FirstOrDefault can return null here, and the next line then throws.
            var sampleSiteVisitMap = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
            // The same map entry is passed later to ReportDataset.Make when the report is cached.
            parms.MeasurementNo = sampleSiteVisitMap.MeasurementNo;
            var code = siteVisit.Purpose.ToCode();
            parms.SampleEventName = LookupCache.Description("SiteVisitPurpose", code) + " (" + code + ")";

            var programCode = sample.Program;
            // Unlike the sample type and event names, the program name carries no code in
            // brackets.
            parms.ProgramName = LookupCache.Description("BusinessProgram", programCode);
            parms.ProjectName = site.ProjectName;
            parms.ReportName = "Site Navigation Report";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = siteVisit.Comments;
            parms.PlotSampleNo = site.SiteIdentifier.ToString();
            parms.DataSource = _NOT_IMPLEMENTED;
            parms.CreateUser = _NOT_IMPLEMENTED;
            parms.SitePurpose = siteVisit.SitePurpose.ToString();
            ReportManager.SetCrewNames(parms);
            // A missing start date prints as DateTime.MinValue formatted as yyyy-MM-dd.
            parms.MeasurementDate = (Global.VriHeaderVm().StartDate ?? DateTime.MinValue).ToString("yyyy-MM-dd");
            // The visit's own dates, as the tree detail report gives them.
            if (siteVisit.StartDate != null) parms.VisitStartDate = siteVisit.StartDate.Value;
            if (siteVisit.EndDate != null) parms.VisitEndDate = siteVisit.EndDate.Value;

            // Materialized once because the walk-through rows are enumerated up to three times: in
            // two Any checks and in the loop.
            var walkThruVms = Global.WalkThruVms().ToList();

            // When any variable plot cluster exists, the radius type becomes VAR instead of FIX
            // and the graph flag is withheld.
            var variablePlots = Global.GetVariablePlotClusters();
            var isVariable = variablePlots.Any();


            // The graph is flagged only for fixed-radius visits that have tree details.
            // Variable-plot visits never report a stem map graph here, even when trees exist.
            parms.HasData = (TreeDetails.Any() && !isVariable) ? "Graph:Y," : "";
            // HasData builds a comma-separated flag string. For example, a fixed-radius visit with
            // trees and walk-through rows gives "Graph:Y, WalkThru:Y,", and " Ipc:Y," is appended
            // later once an integrated plot is found.
            parms.HasData += walkThruVms.Any() ? " WalkThru:Y," : "";
            // Reset on every run so that rows from an earlier report on this instance are not
            // carried over.
            _variablePlotDetails = new List<VariablePlotRec>();
            _plotCornerData = new List<PlotCornerRec>();

            var walkThruData = new List<WalkThruRec>();
            foreach (var wt in walkThruVms)
            {
                // Rounds half up to a whole number by adding 0.5 and truncating, e.g. 12.4 becomes
                // 12 and 12.5 becomes 13. Truncation goes toward zero, so this matches rounding
                // only for non-negative distances.
                float toround = wt.IpcToBoundaryDistance + 0.5f;
                // Pins use the format 0.0, so 3.14 prints as "3.1" and 7 prints as "7.0".
                walkThruData.Add(new WalkThruRec
                {
                    SiteVisitId = wt.SiteVisitId,
                    Azimuth = wt.Azimuth.ToString(),
                    IpcToBoundaryDistance = ((float) Math.Truncate(toround)).ToString(),
                    Pin1 = String.Format("{0:0.0}", wt.Pin1),
                    Pin2 = String.Format("{0:0.0}", wt.Pin2),
                    Pin3 = String.Format("{0:0.0}", wt.Pin3),
                    Pin4 = String.Format("{0:0.0}", wt.Pin4)
                });
            }

            // The stem map is drawn whenever tree details exist, variable plots included. The
            // bitmap is only written to the asset folder, under the site visit id, when at least
            // one tree was actually plotted.
            if (TreeDetails.Any())
                using (var dlg = Injector.Resolve<StemMapDlg>(
                    Injector.IsParameter(TreeDetails, "treeDetails"),
                    Injector.IsParameter(null, "currentTreeId"),
                    Injector.IsParameter(false, "useAll")))
                {
                    int treeCount;
                    // The method returns the bitmap to keep and reports through treeCount how many
                    // trees it drew.
                    var stemMapBmp = new Bitmap(800, 800);

                    // The returned bitmap replaces the one passed in, so that is the one saved
                    // below.
                    stemMapBmp = dlg.DrawStemMapOnBitmap(stemMapBmp, out treeCount);

                    if (treeCount > 0)
                    {
                        // The file name is built from Global.SiteVisitId, which was set from
                        // siteVisitId above.
                        var stemMapFile = Path.Combine(ReportManager._ReportAssetPath, Global.SiteVisitId + ".bmp");
                        // Any existing file with the same name in the asset folder is overwritten.
                        stemMapBmp.Save(stemMapFile);
                    }
                    else
                    {
                        // With no trees drawn, the graph flag is set to N and the walk-through
                        // flag is rebuilt, because this assignment replaces everything HasData
                        // held before.
                        parms.HasData = "Graph:N,";
                        parms.HasData += walkThruVms.Any() ? " WalkThru:Y," : "";
                    }
                }


            // --------------------------------------------------------------------------     Start of Report Main Block
            parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;

            #region create XML - start

            var siteNavigation = Global.SiteNavigationVm();
            _coordinatesList = new List<ReportManager.Coordinate>();
            // The IPC coordinate source is used as the GPS source for all three coordinate rows.
            var gpsSourceString = siteNavigation.IntegratedPlotCenterLocationCoordinateSource;
            var coordinateAccessPoint = new ReportManager.Coordinate
            {
                SiteVisitId = parms.SiteVisitId,
                Name = "Access Point",
                Zone = siteNavigation.SiteNavigationLocationUtmZone.ToString(),
                Easting = siteNavigation.SiteNavigationLocationUtmEasting.ToString(),
                Northing = siteNavigation.SiteNavigationLocationUtmNorthing.ToString(),
                Elevation = siteNavigation.SiteNavigationLocationElevation.ToString(),
                GpsSource = gpsSourceString,
                OffsetBearing = _NOT_IMPLEMENTED,
                OffsetDistance = _NOT_IMPLEMENTED
            };
            _coordinatesList.Add(coordinateAccessPoint);

            // The tie point offsets use aligned formats. The azimuth is right-aligned in 4
            // characters, so 45 prints as "  45". The distance is right-aligned in 10 characters
            // with one decimal and group separators, so 1234.56 prints as "   1,234.6" in the
            // current culture.
            var coordinateTiePoint = new ReportManager.Coordinate
            {
                SiteVisitId = parms.SiteVisitId,
                Name = "Tie Point",
                Zone = siteNavigation.TiePointLocationUtmZone.ToString(),
                Easting = siteNavigation.TiePointLocationUtmEasting.ToString(),
                Northing = siteNavigation.TiePointLocationUtmNorthing.ToString(),
                Elevation = siteNavigation.TiePointLocationElevation.ToString(),
                GpsSource = gpsSourceString,
                OffsetBearing = siteNavigation.TiePointGpsAzimuthOffset != null
                    ? $"{siteNavigation.TiePointGpsAzimuthOffset, 4}"
                    : string.Empty,
                OffsetDistance = siteNavigation.TiePointGpsDistanceOffset != null
                    ? $"{siteNavigation.TiePointGpsDistanceOffset, 10:N1}"
                    : string.Empty
            };
            _coordinatesList.Add(coordinateTiePoint);

            // The intended integrated plot centre. Its offsets are filled with the fixed text, the
            // same as the access point.
            var coordinateIpc = new ReportManager.Coordinate
            {
                SiteVisitId = parms.SiteVisitId,
                Name = "Intended IPC",
                Zone = siteNavigation.IntegratedPlotCenterLocationUtmZone.ToString(),
                Easting = siteNavigation.IntegratedPlotCenterLocationUtmEasting.ToString(),
                Northing = siteNavigation.IntegratedPlotCenterLocationUtmNorthing.ToString(),
                Elevation = siteNavigation.IntegratedPlotCenterLocationElevation.ToString(),
                GpsSource = gpsSourceString,
                OffsetBearing = _NOT_IMPLEMENTED,
                OffsetDistance = _NOT_IMPLEMENTED
            };
            _coordinatesList.Add(coordinateIpc);

            // Readings are shown with one decimal, so an odometer reading of 12.345 prints as
            // "12.3". Comments are trimmed.
            _accessNotesList = new List<ReportManager.AccessNote>();
            // Notes with empty comments are dropped. A reading not entered prints blank.
            foreach (var item in Global.AccessNotes)
                if (!string.IsNullOrEmpty(item.Comments))
                    _accessNotesList.Add(new ReportManager.AccessNote
                    {
                        Cum = item.OdometerReading?.ToString("N1") ?? string.Empty,
                        Inter = item.OdometerIncrement?.ToString("N1") ?? string.Empty,
                        Comments = item.Comments.Trim(),
                        SiteVisitId = parms.SiteVisitId
                    });

            _referencePointDetail = new List<ReportManager.ReferencePointDetail>();
            // This variable is reused for all four measurements below. The float values widen to
            // double before being compared with the cut-off.
            double verify;
            // A missing value falls back to -0.001, which is below the 0.001 cut-off. Null, zero
            // and tiny values therefore all print as blank rather than as 0.00.
            verify = navigation.TiePointFeatureToTiePointDistance ?? -.001f;
            // For example, 3.456 prints as "3.46", while 0.0005 or a null reading prints as blank.
            var tiePointFeatureToTiePointDistance = verify < .001f ? "" : verify.ToString("0.00");
            verify = navigation.TiePointReferenceFeatureReferenceTreeDiameter ?? -.001f;

            // Diameters keep one decimal, so 24.36 prints as "24.4".
            var tiePointReferenceFeatureReferenceTreeDiameter =
                verify < .001f ? "" : verify.ToString("0.0");
            // The tie point row comes first in the list. A missing species prints as an empty
            // string.
            _referencePointDetail.Add(new ReportManager.ReferencePointDetail
            {
                Name = "Tie Point",
                AzimuthToTreePin = navigation.TiePointFeatureToTiePointAzimuth,
                Diameter = tiePointReferenceFeatureReferenceTreeDiameter,
                Distance = tiePointFeatureToTiePointDistance,
                SiteVisitId = siteVisitId,
                Species = navigation.TiePointReferenceFeatureTreeSpecies ?? string.Empty,
                TagNo = navigation.TiePointReferenceFeatureReferenceTagNumber.ToString()
            });

            verify = navigation.ReferencePointFeatureToReferencePinDistance ?? -.001f;

            var referencePointFeatureToReferencePinDistance =
                verify < .001f ? "" : verify.ToString("0.00");
            verify = navigation.ReferencePointReferenceFeatureReferenceTreeDiameter ?? -.001f;

            var referencePointReferenceFeatureReferenceTreeDiameter =
                verify < .001f ? "" : verify.ToString("0.0");
            _referencePointDetail.Add(new ReportManager.ReferencePointDetail
            {
                Name = "Reference Point",
                AzimuthToTreePin = navigation.ReferencePointFeatureToReferencePinAzimuth,
                Diameter = referencePointReferenceFeatureReferenceTreeDiameter,
                Distance = referencePointFeatureToReferencePinDistance,
                SiteVisitId = siteVisitId,
                Species = navigation.ReferencePointReferenceFeatureTreeSpecies ?? string.Empty,
                TagNo = navigation.ReferencePointReferenceFeatureReferenceTagNumber.ToString()
            });

            // Null azimuths and distances become 0. The access point bearing always records a
            // declination of 0.
            var accessPointBearing = new StraightLineBearingToIpc
            {
                Azimuth = navigation.AccessPointToIpcAzimuth ?? 0,
                DistanceToIntegratedPlot = navigation.AccessPointToIpcDistance ?? 0,
                DeclinationUsed = 0.0f,
                SiteVisitId = siteVisitId
            };

            // Uses the reference point's own azimuth and distance, with the IPC magnetic
            // declination or 0 when it is null.
            var referencePointBearing = new StraightLineBearingToIpc
            {
                Azimuth = navigation.ReferencePointToIpcAzimuth ?? 0,
                DistanceToIntegratedPlot = navigation.ReferencePointToIpcDistance ?? 0,
                DeclinationUsed = navigation.IntegratedPlotCenterLocationMagneticDeclination ?? 0.0f,
                SiteVisitId = siteVisitId
            };

            // The tie point bearing reuses the access point azimuth and distance, but applies the
            // plot-centre magnetic declination. The access point bearing uses a declination of 0.
            var tiePointBearing = new StraightLineBearingToIpc
            {
                Azimuth = navigation.AccessPointToIpcAzimuth ?? 0,
                DistanceToIntegratedPlot = navigation.AccessPointToIpcDistance ?? 0,
                DeclinationUsed = navigation.IntegratedPlotCenterLocationMagneticDeclination ?? 0.0f,
                SiteVisitId = siteVisitId
            };


            // Defaults for the integrated plot values. Each is overwritten in the integrated plot
            // branch before SiteVisitData is built from them.
            var radiusType = string.Empty;
            var plotCategory = string.Empty;
            var prfcExtra = string.Empty;
            var prffExtra = string.Empty;
            var relaskopBand = string.Empty;
            var baf = string.Empty;
            var auxPlotSpacing = string.Empty;
            var smallTreeSubPlotRadius = string.Empty;
            var subPlotArea = string.Empty;
            PlotClusterVm ipc = null;

            // Collects the clusters of the integrated and auxiliary plots. It is also used to set
            // the Y/N presence flags for each direction.
            var ipcs = new List<PlotClusterVm>();
            // Only the integrated plot and the four cardinal auxiliary plots are gathered. The
            // Ecology check below runs over this same list.
            if (Global.PlotClusters != null && Global.PlotClusters.Any())
            {
                foreach (var item in Global.PlotClusters)
                    if (item.Key == PlotCategory.TD ||
                        item.Key == PlotCategory.AuxN ||
                        item.Key == PlotCategory.AuxS ||
                        item.Key == PlotCategory.AuxE ||
                        item.Key == PlotCategory.AuxW)
                    {
                        var plotCluster = item.Value.ToList();
                        ipcs.AddRange(plotCluster);
                    }

                // Only the first TD cluster is used. Any further TD clusters affect only the
                // presence flags.
                ipc = ipcs.FirstOrDefault(x => x.Category == PlotCategory.TD);

                // Everything after this point depends on an integrated plot. Without one, no XML
                // or dataset is produced, and the method returns NotPrinted.
                if (ipc != null)
                {
                    plotClusters.Add(ipc);

                    // The radius type reflects whether variable plot clusters exist at all, not
                    // any property of the integrated plot.
                    radiusType = isVariable ? "VAR" : "FIX";
                    // Uses the format #0.00, so a factor of 5 prints as "5.00" and 0.5 prints as
                    // "0.50". A missing factor becomes a single space.
                    baf = (ipc.BasalAreaFactor != null)
                        ? $"{ipc.BasalAreaFactor:#0.00}"
                        : " ";
                    plotCategory = MapPlotCategory(ipc.Category);

                    // ToString on the value never returns null, so the " " fallback is never used.
                    auxPlotSpacing = ipc.AuxPlotSpacing.ToString() ?? " ";
                    // The three lookups each repeat the same tolerant search on the same factor. A
                    // factor with no table match leaves all three values empty.
                    prfcExtra = GetPlotRadiusToCentre(ipc.BasalAreaFactor);
                    prffExtra = GetPlotRadiusToFace(ipc.BasalAreaFactor);
                    relaskopBand = GetRelaskopBand(ipc.BasalAreaFactor);
                    smallTreeSubPlotRadius = ipc.SmallTreeSubPlotRadius != null
                        ? $"{ipc.SmallTreeSubPlotRadius:0.00}"
                        : " ";
                    subPlotArea = ipc.SubPlotArea != null
                        ? $"{ipc.SubPlotArea:#0.0000}"
                        : " ";

                    // Corners are taken only from the integrated plot, in the order the cluster
                    // holds them.
                    if (ipc.PlotCorners != null)
                        foreach (var corner in ipc.PlotCorners)
                            _plotCornerData.Add(new PlotCornerRec
                            {
                                SiteVisitId = siteVisitId.ToString(),
                                Number = corner.Number != null ? corner.Number.ToString() : " ",
                                Distance = corner.Distance != null ? $"{corner.Distance:##0.00}" : " ",
                                Azimuth = corner.Azimuth != null ? corner.Azimuth.ToString() : " "
                            });

                    // Appended to whatever HasData holds after the stem map step. For example,
                    // "Graph:N," becomes "Graph:N, Ipc:Y,".
                    parms.HasData += " Ipc:Y,";

                    // The code appears in brackets after the stand disturbance description. When
                    // the code is null or blank, nothing is appended.
                    var standDisturbanceExtra = (siteVisit?.StandDisturbance ?? "").Trim() == "" ? "" : $" ({siteVisit.StandDisturbance.Trim()})";

                    // The stand disturbance field combines the looked-up description with the
                    // trimmed code. For example, description D and code " X " give "D (X)". The
                    // map-based BEC values come from the site, with nulls printed as empty
                    // strings.
                    var siteVisitData = new SiteVisitData
                    {
                        SiteVisitId = siteVisitId.ToString(),
                        RadiusType = radiusType,
                        RelaskopBand = relaskopBand,
                        Baf = baf,
                        PlotCategory = plotCategory,
                        Prfc = prfcExtra,
                        Prff = prffExtra,
                        AuxPlotSpacing = auxPlotSpacing,
                        SmallTreeSubPlotRadius = smallTreeSubPlotRadius,
                        SubPlotArea = subPlotArea,
                        StraightLineBearingAccessPtToIpc = accessPointBearing,

                        StraightLineBearingReferencePtToIpc = referencePointBearing,
                        StraightLineBearingTiePtToIpc = tiePointBearing,
                        PointLocationComments = siteNavigation.Comments ?? "",
                        SampleSiteVisitComments = siteVisit.Comments ?? "",
                        PlotLayoutStandDisturbanceCode =
                            LookupCache.Description("StandDisturbance", siteVisit.StandDisturbance) +
                            standDisturbanceExtra,
                        PlotLayoutUseDeadFallenTreesInAux =
                            StringExtension.ToYorN(siteVisit.CanUseAuxiliaryPlotDeadOrFallen),
                        PlotClusterIntegrated =
                            StringExtension.ToYorN(ipcs.Any(x => x.Category == PlotCategory.TD)),
                        PlotClusterNorth = StringExtension.ToYorN(ipcs.Any(x => x.Category == PlotCategory.AuxN)),
                        PlotClusterEast = StringExtension.ToYorN(ipcs.Any(x => x.Category == PlotCategory.AuxE)),
                        PlotClusterSouth = StringExtension.ToYorN(ipcs.Any(x => x.Category == PlotCategory.AuxS)),
                        PlotClusterWest = StringExtension.ToYorN(ipcs.Any(x => x.Category == PlotCategory.AuxW)),
                        PlotClusterEco = StringExtension.ToYorN(ipcs.Any(x => x.Category == PlotCategory.ECO)),
                        PlotClusterCwd = _NOT_IMPLEMENTED,
                        BecZoneMapBasedZone = site.BgcZone ?? string.Empty,
                        BecZoneMapBasedSubZone = site.BgcSubzone ?? string.Empty,
                        BecZoneMapBasedVariant = site.BgcVariant ?? string.Empty,
                        BecZoneMapBasedPhase = site.BgcPhase ?? string.Empty
                    };

                    // Every variable plot cluster gets a row, whatever its category. A category
                    // with no letter gets an empty Plot and the sort key 0.
                    foreach (var item in variablePlots)
                    {
                        var plotCategory1 = MapPlotCategory(item.Category);
                        // Boundary split, slope and aspect become a single space when null.
                        // PlotSize and PlotReason are copied unchanged and may be null.
                        _variablePlotDetails.Add(new VariablePlotRec
                        {
                            Sort = CalcSort(plotCategory1),
                            SiteVisitId = siteVisitId.ToString(),
                            Plot = plotCategory1,
                            Status = MapMeasurementStatus(item.MeasurementStatus),
                            PlotSize = item.PlotSegment,
                            PlotReason = item.PartialPlotReason,
                            Bndry_SplitAzim = item.AzimuthBoundarySplit == null ? " " : item.AzimuthBoundarySplit.ToString(),
                            Grid = item.PlotNumber.ToString(),
                            Slope = item.PlotSlope == null ? " " : item.PlotSlope.ToString(),
                            Aspect = item.PlotAspect == null ? " " : item.PlotAspect.ToString()
                        });
                    }

                    // OrderBy is lazy. ToList takes a snapshot first, so clearing the source list
                    // on the next line does not empty the sorted sequence. OrderBy is stable, so
                    // rows with equal sort keys keep their insertion order.
                    var sorted = _variablePlotDetails.ToList().OrderBy(x => x.Sort);
                    _variablePlotDetails.Clear();

                    foreach (var item in sorted) _variablePlotDetails.Add(item);

                    try
                    {
                        // The schema object holds the same list instances as the fields, so the
                        // sorted variable plot list is the one serialized.
                        var rpt02SchemaSiteNavigation = new Rpt02SchemaSiteNavigation
                        {
                            Parms = parms,
                            Coordinates = _coordinatesList,
                            AccessNotes = _accessNotesList,
                            ReferencePointDetails = _referencePointDetail,
                            SiteVisitData = siteVisitData,
                            WalkThruData = walkThruData,
                            PlotClusterData = plotClusters,
                            VariablePlotData = _variablePlotDetails,
                            PlotCornerData = _plotCornerData
                        };

                        // The view model graph is serialized to XML and then reloaded into the
                        // typed report dataset. Any failure here is logged and reported as
                        // PrintError.
                        var oSerializer = new XmlSerializer(typeof(Rpt02SchemaSiteNavigation));
                        // Serialize leaves the stream positioned at its end. Seek rewinds it so
                        // that the reader starts at the first byte rather than finding no content.
                        var ms = new MemoryStream();
                        oSerializer.Serialize(ms, rpt02SchemaSiteNavigation);
                        ms.Seek(0, SeekOrigin.Begin);

                        var xmlReader = System.Xml.XmlReader.Create(ms);
                        var doc = XDocument.Load(xmlReader);
                        // The reader is closed before the stream that it reads from.
                        xmlReader.Close();
                        ms.Close();

                         // Only reached when serialization and loading both succeed. The catch
                         // returns before resultXml would be used.
                         resultXml = doc;
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Report02: Site Navigation Report Error Constructing Xml Data", ex);
                        return ReportManager.PrintStatus.PrintError;
                    }

                    #endregion create XML - end

                    // This typed report dataset from the Schema namespace is a different type from
                    // the nested serialization class of the same name.
                    var rptSiteNavigation = new Schema.Rpt02SchemaSiteNavigation();
                    // Constraints are off so that loading the XML does not fail on key or
                    // relationship rules in the report schema.
                    rptSiteNavigation.EnforceConstraints = false;
                    // CreateReader streams the XDocument straight into ReadXml, without writing it
                    // out as text first.
                    rptSiteNavigation.ReadXml(resultXml.CreateReader(), System.Data.XmlReadMode.ReadSchema);

                    // The asset path must end with a separator, because it is concatenated
                    // directly with the file name.
                    var reportPath = Path.Combine($@"{ReportManager._ReportAssetPath}rpt02SiteNavigation.rpt");

                    // Reset so that the outcome depends only on the branch taken below.
                    rc = ReportManager.PrintStatus.NotPrinted;
                    // Any option other than Print caches a PDF dataset for later output.
                    if (parms.PrintOptions != ReportManager.PrintOptions.Print)
                    {
                        rc = ReportManager.PrintStatus.Cached;
                        // The report is not rendered here. The dataset, template path, pdf file
                        // type and the SITENAV key are stored for the caller to output later.
                        datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, site, rptSiteNavigation, sampleSiteVisitMap,
                            ReportManager.FileType.pdf, reportPath, "SITENAV", siteVisitId, sampleType));
                    }
                    else
                    {
                        // The using declaration disposes the report document when the else block
                        // ends, whether or not the template was found.
                        using var rptDocument = new ReportDocument();
                        // If the report template file is missing, nothing is printed, and the
                        // status stays NotPrinted.
                        if (File.Exists(reportPath))
                        {
                            rptDocument.Load(reportPath);
                            // The typed dataset loaded above is the data source for the template.
                            rptDocument.SetDataSource(rptSiteNavigation);
                            // A false result from PrintCrystalReport is reported as PrintError
                            // rather than NotPrinted.
                            rc = ReportManager.PrintCrystalReport(rptDocument, parms.ReportName)
                                ? ReportManager.PrintStatus.Printed
                                : ReportManager.PrintStatus.PrintError;
                        }
                    }
                }
            }

            // This is reached with NotPrinted when there are no plot clusters or no integrated
            // plot, because the whole report branch is skipped.
            return rc;
        }
    }
}
