/*
 * Builds the succession interpretation report for one site visit. RunReport sets the active
 * repository from the sample, fills the shared ReportParameters from the site, the visit and the
 * lookup cache, and then reads the visit's SI plot measurement. Each coded field of that
 * measurement is turned into code-description text by FormatLookups and copied into a flat
 * ReportDetails record; when there is no succession data, only the visit id is sent. Parameters
 * and details are serialized with XmlSerializer and loaded into the typed report DataSet, which is
 * then either queued in datasetList for PDF output or printed through a Crystal Reports document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Report;
using ReportManager = SYDAFEN.BaseStation.UI.Report.ReportManager;
using CrystalDecisions.CrystalReports.Engine;

namespace SYDAFEN.BaseStation.UI.Report
{
    public class Report06SuccessionInterpretation
    {
        #region Fields

        private IDomainProcessor _domainProcessor;
        private IGlobal _global;
        /// <summary>
        /// Written into the DataSource and CreateUser report parameters.
        /// </summary>
        const string NOT_IMPLEMENTED = "Not Impl.";


        #endregion

        #region Properties

        /// <summary>
        /// Resolved from the Injector on the first read and cached in the field; Global and
        /// LookupCache follow the same pattern.
        /// </summary>
        private IDomainProcessor DomainProcessor
        {
            get
            {
                return _domainProcessor ??
                       (_domainProcessor = Injector.Resolve<IDomainProcessor>());
            }
        }

        private IGlobal Global
        {
            get
            {
                return _global ??
                       (_global = Injector.Resolve<IGlobal>());
            }
        }

        /// <summary>
        /// Backed by the _lookupCache field declared under Lookups.
        /// </summary>
        private SYDAFEN.Common.Domain.LookUp.ILookupCache LookupCache
        {
            get
            {
                return _lookupCache ??
                       (_lookupCache = Injector.Resolve<SYDAFEN.Common.Domain.LookUp.ILookupCache>());
            }
        }
        #endregion

        #region Data Properties


        /// <summary>
        /// Null when there is no SI plot measurement or when it has no SuccessionInterpretation.
        /// Every read goes through SuccessionPlotMeasurement again, so RunReport fetches the
        /// measurement once per property it copies.
        /// </summary>
        private SuccessionInterpretation SuccessionData { get { return SuccessionPlotMeasurement?.SuccessionInterpretation; } }
        /// <summary>
        /// Not cached: every read calls Global.PlotMeasurementNoCreate with the SI type and the
        /// current visit sequence.
        /// </summary>
        private PlotMeasurement SuccessionPlotMeasurement
        {
            get
            {
                return Global.PlotMeasurementNoCreate(PlotMeasurementType.SI, SiteVisitSequence.Current );
            }
        }

        #endregion
        #region Lookups

        private SYDAFEN.Common.Domain.LookUp.ILookupCache _lookupCache;

        /// <summary>
        /// Returns an empty string for a null, empty or whitespace value. Otherwise it returns the
        /// trimmed code, a dash and the trimmed description, or just the code when the lookup has
        /// no description. For example, " A " with description "Alpha" gives "A-Alpha", and an
        /// unknown code A gives "A".
        /// </summary>
        public string FormatLookups(string value, string lookupName)
        {
            var result = string.Empty;
            if (!string.IsNullOrWhiteSpace(value))
            {
                var id = value.Trim();
                // A null description is treated as empty, so Trim does not throw and the dash is
                // left out.
                var description = (LookupCache.Description(lookupName, id) ?? "").Trim();
                result = id + (!string.IsNullOrWhiteSpace(description) ? "-" : "") + description;
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Returns PrintError if building the XML throws, Cached when the dataset is queued, and
        /// Printed or PrintError from a print attempt. It returns NotPrinted when printing is
        /// requested but the report file does not exist. Without succession data, the report is
        /// still built, with HasData set to N.
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample, ReportManager.ReportParameters parms, IList<ReportManager.ReportDataset> datasetList)
        {
            var printStatus = ReportManager.PrintStatus.NotPrinted;
            XDocument document;
            // Only a starting value; it is replaced by the serialized document, and the method
            // returns before using it if serialization throws.
            var doc = new XDocument(new XElement("Rpt06SuccessionInterpretation"));

            #region Get Model

            (DomainProcessor as IMultiRepositoryProcessor<IDomainRepository>).SetActiveRepository(
                    sample.DatabasePath);
            // Global.SiteVisitId is read back below to fill parms.SiteVisitId, so it is set first.
            Global.SiteVisitId = siteVisitId;

            var site = DomainProcessor.SiteWithSiteVisits;

            // First throws if the site has no visit with this id.
            var selectedSiteVisit = site.SiteVisits.First(x => x.Id == siteVisitId);
            var sampleType = selectedSiteVisit.SitePurpose;
            parms.SampleType = sampleType.ToString();
            // Gives the looked-up description followed by the code in parentheses; a description D
            // for code C yields "D (C)".
            parms.SampleTypeName = LookupCache.Description("SitePurposeType", sampleType.ToString()) +
                                   " (" + sampleType + ")";
            // A sample with no map entry for this visit gives null here, and the next line then
            // throws on it.
            var newMap = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
            parms.MeasurementNo = newMap.MeasurementNo;
            var purpose = selectedSiteVisit.Purpose.ToCode();
            parms.SampleEventName = LookupCache.Description("SiteVisitPurpose", purpose) +
                                    " (" + purpose + ")";
            var programName = sample.Program;
            parms.ProgramName = LookupCache.Description("BusinessProgram", programName);

            parms.ProjectName = site.ProjectName;

            parms.ReportName = "Succession Interpretation";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = selectedSiteVisit.Comments;
            parms.PlotSampleNo = site.SiteIdentifier.ToString();
            parms.DataSource = NOT_IMPLEMENTED;
            parms.CreateUser = NOT_IMPLEMENTED;
            ReportManager.SetCrewNames(parms);
            parms.MeasurementDate =
                (Global.VriHeaderVm(SiteVisitSequence.Current).StartDate ?? DateTime.MinValue).ToString("yyyy-MM-dd");
            parms.SiteVisitId = (Global.SiteVisitId ?? Guid.Empty);

            // The default record carries only the visit id, so the serialized XML still has a
            // ReportDetails element when no succession data exists.
            ReportDetails details = new ReportDetails()
            {
                SiteVisitId = siteVisitId.ToString()
            };

            // Goes through SuccessionPlotMeasurement, as does every SuccessionData read in the
            // initializer below.
            if (SuccessionData == null)
            {
                parms.HasData = "N";
            }
            else
            {
                // Coded fields go through FormatLookups with their lookup table, and Comments is
                // copied as is. The old-tree counts and the percent are converted with ToString
                // without any lookup. The four disturbances share the Disturbance lookup, and the
                // four species fields share TreeSpecies.
                details = new ReportDetails()
                {
                    SiteVisitId = siteVisitId.ToString(),
                    PlotMeasurementId = SuccessionData.PlotMeasurementId.ToString() ?? "",
                    Comments = SuccessionData.Comments,
                    CanopyGaps = FormatLookups(SuccessionData.CanopyGaps, "CanopyGaps"),
                    OldGrowthForest = FormatLookups(SuccessionData.OldGrowthForest, "OldGrowthForest"),
                    SnagsCoarseWoodyDebrisRating = FormatLookups(SuccessionData.SnagsCoarseWoodyDebrisRating, "SnagsCwdRating"),
                    Snags = FormatLookups(SuccessionData.Snags, "Snags"),
                    StandAge = FormatLookups(SuccessionData.StandAge, "StandAge"),
                    StructuralStages = FormatLookups(SuccessionData.StructuralStages, "StructuralStages"),
                    SuccessionalStability = FormatLookups(SuccessionData.SuccessionalStability, "SuccessionalStability"),
                    TreeAge = FormatLookups(SuccessionData.TreeAge, "TreeAge"),
                    TreeHarvesting = FormatLookups(SuccessionData.TreeHarvesting, "TreeHarvesting"),
                    TreeSize = FormatLookups(SuccessionData.TreeSize, "TreeSize"),
                    VerticalStructure = FormatLookups(SuccessionData.VerticalStructure, "VerticalStructure"),
                    OldTreeLive = SuccessionData.OldTreeLive.ToString() ?? "",
                    OldTreeFallen = SuccessionData.OldTreeFallen.ToString() ?? "",
                    OldTreeDead = SuccessionData.OldTreeDead.ToString() ?? "",
                    OldTreeStumps = SuccessionData.OldTreeStumps.ToString() ?? "",
                    PercentLivingOldTrees = SuccessionData.PercentLivingOldTrees.ToString() ?? "",
                    SuccessionInterpretationDisturbance1 = FormatLookups(SuccessionData.SuccessionInterpretationDisturbance1, "Disturbance"),
                    SuccessionInterpretationDisturbance2 = FormatLookups(SuccessionData.SuccessionInterpretationDisturbance2, "Disturbance"),
                    SuccessionInterpretationDisturbance3 = FormatLookups(SuccessionData.SuccessionInterpretationDisturbance3, "Disturbance"),
                    SuccessionInterpretationDisturbance4 = FormatLookups(SuccessionData.SuccessionInterpretationDisturbance4, "Disturbance"),
                    CurrentSpp1 = FormatLookups(SuccessionData.CurrentSpp1, "TreeSpecies"),
                    CurrentSpp2 = FormatLookups(SuccessionData.CurrentSpp2, "TreeSpecies"),
                    PreviousSpp1 = FormatLookups(SuccessionData.PreviousSpp1, "TreeSpecies"),
                    PreviousSpp2 = FormatLookups(SuccessionData.PreviousSpp2, "TreeSpecies")
                };

                // Marks the report as having data only when the succession record exists.
                parms.HasData = "Y";
            }
            #endregion

            string reportFilePath;
            try
            {
                var rpt06SuccessionInterpretation = new Rpt06SuccessionInterpretation
                {
                    Parms = parms,
                    ReportDetails = details
                };

                // The serializer maps Parms and ReportDetails to child elements of the root, and
                // these elements must match the tables of the typed DataSet read below.
                var xmlSerializer = new XmlSerializer(typeof(Rpt06SuccessionInterpretation));

                // Holds the serialized XML until it is read back into an XDocument.
                var memoryStream = new MemoryStream();

                xmlSerializer.Serialize(memoryStream, rpt06SuccessionInterpretation);
                // Rewinds the stream so the reader starts at the XML just written rather than at
                // its end.
                memoryStream.Seek(0, SeekOrigin.Begin);

                var xmlReader = XmlReader.Create(memoryStream);
                document = XDocument.Load(xmlReader);
                xmlReader.Close();
                memoryStream.Close();

                doc = document;
            }
            catch (Exception ex1)
            {
                // A serialization failure is logged and returned as PrintError, and nothing is
                // added to datasetList.
                Log.Error("Report06: Succession Interpretation Report Error Constructing Xml Data", ex1);
                return ReportManager.PrintStatus.PrintError;
            }

            var ds = new Schema.Rpt06SuccessionInterpretation();
            // Turning constraints off lets the rows from the XML load without the DataSet checking
            // its keys and relations.
            ds.EnforceConstraints = false;

            // ReadSchema reads any inline schema and loads the XML elements into the DataSet's
            // tables; AcceptChanges then marks the rows Unchanged.
            ds.ReadXml(doc.CreateReader(), System.Data.XmlReadMode.ReadSchema);
            ds.AcceptChanges();
            reportFilePath = Path.Combine(ReportManager._ReportAssetPath + "rpt06SuccessionInterpretation.rpt");

            printStatus = ReportManager.PrintStatus.NotPrinted;
            // Any option other than Print defers output: the DataSet is queued with its report
            // path, a PDF file type and the SUCCESSINT tag.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                printStatus = ReportManager.PrintStatus.Cached;
                datasetList.Add(ReportManager.ReportDataset.Make(parms,  sample, site, ds,
                    newMap, ReportManager.FileType.pdf, reportFilePath, "SUCCESSINT", siteVisitId, sampleType.ToString()));
            }
            else
            {
                // Disposed when the else block ends.
                using var rpt = new ReportDocument();

                // With no report file, nothing prints and the status stays NotPrinted.
                if (File.Exists(reportFilePath))
                {
                    rpt.Load(reportFilePath);
                    rpt.SetDataSource(ds);
                    // PrintCrystalReport's boolean result decides between Printed and PrintError.
                    printStatus = (ReportManager.PrintCrystalReport(rpt, parms.ReportName)) ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
                }
            }

            return printStatus;
        }
        #region Serialization Classes
        /// <summary>
        /// Flat record serialized as one element. IsNullable makes a null property appear as an
        /// element marked xsi:nil instead of being left out, so each column's element is present
        /// even when its value is null.
        /// </summary>
        public class ReportDetails : Object
        {
            [XmlElement(IsNullable = true)] public string SiteVisitId { get; set; }
            [XmlElement(IsNullable = true)] public string PlotMeasurementId { get; set; }
            [XmlElement(IsNullable = true)] public string Comments { get; set; }
            [XmlElement(IsNullable = true)] public string CanopyGaps { get; set; }
            [XmlElement(IsNullable = true)] public string SuccessionInterpretationDisturbance3 { get; set; }
            [XmlElement(IsNullable = true)] public string SuccessionInterpretationDisturbance4 { get; set; }
            [XmlElement(IsNullable = true)] public string CurrentSpp1 { get; set; }
            [XmlElement(IsNullable = true)] public string CurrentSpp2 { get; set; }
            [XmlElement(IsNullable = true)] public string OldGrowthForest { get; set; }
            [XmlElement(IsNullable = true)] public string TreeSize { get; set; }
            [XmlElement(IsNullable = true)] public string VerticalStructure { get; set; }
            [XmlElement(IsNullable = true)] public string OldTreeLive { get; set; }
            [XmlElement(IsNullable = true)] public string OldTreeFallen { get; set; }
            [XmlElement(IsNullable = true)] public string OldTreeDead { get; set; }
            [XmlElement(IsNullable = true)] public string OldTreeStumps { get; set; }
            [XmlElement(IsNullable = true)] public string StandAge { get; set; }
            [XmlElement(IsNullable = true)] public string StructuralStages { get; set; }
            [XmlElement(IsNullable = true)] public string PercentLivingOldTrees { get; set; }
            [XmlElement(IsNullable = true)] public string PreviousSpp1 { get; set; }
            [XmlElement(IsNullable = true)] public string PreviousSpp2 { get; set; }
            [XmlElement(IsNullable = true)] public string SnagsCoarseWoodyDebrisRating { get; set; }
            [XmlElement(IsNullable = true)] public string Snags { get; set; }
            [XmlElement(IsNullable = true)] public string SuccessionalStability { get; set; }
            [XmlElement(IsNullable = true)] public string SuccessionInterpretationDisturbance1 { get; set; }
            [XmlElement(IsNullable = true)] public string SuccessionInterpretationDisturbance2 { get; set; }
            [XmlElement(IsNullable = true)] public string TreeAge { get; set; }
            [XmlElement(IsNullable = true)] public string TreeHarvesting { get; set; }

        }

        /// <summary>
        /// Root type given to XmlSerializer; its property names become the element names that the
        /// DataSet reads.
        /// </summary>
        public class Rpt06SuccessionInterpretation
        {
            public ReportManager.ReportParameters Parms { get; set; }
            public ReportDetails ReportDetails { get; set; }
        }

        #endregion
    }

}
