/*
 * Builds the data for a range microplot report for one site visit, then either queues it for later
 * output or prints it through Crystal Reports. RunReport fills the shared report parameters from
 * the site, the site visit and the lookup cache. It then assembles the nested record classes below
 * into one root object. That object is XML-serialized, reloaded as an XDocument and read into a
 * typed dataset, which becomes the report's data source. Services are resolved lazily from the
 * injector and cached in fields, while the measurement and transect properties query Global again
 * on every read.
 */
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Report;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace SYDAFEN.BaseStation.UI.Report
{
    public class Report11MicroPlots
    {
        private const bool NO_CODE = false;
        /// <summary>
        /// Text written into the DataSource and CreateUser report parameters.
        /// </summary>
        private const string NOT_IMPLEMENTED = "Not Impl.";
        private const bool SHOW_CODE = true;
        /// <summary>
        /// Backing field that stays null until DomainProcessor is first read; the other two service
        /// fields work the same way.
        /// </summary>
        private IDomainProcessor _domainProcessor;

        private IGlobal _global;

        private ILookupCache _lookupCache;

        private IDomainProcessor DomainProcessor
        {
            get
            {
                // Resolves on the first read only, so every later read returns the same instance.
                return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());
            }
        }

        private IGlobal Global
        {
            get
            {
                return _global ?? (_global = Injector.Resolve<IGlobal>());
            }
        }

        private ILookupCache LookupCache
        {
            get
            {
                return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>());
            }
        }

        private string MicroPlotSize
        {
            get
            {
                // Uses four decimal places, so a size of 1.5 becomes "1.5000"; the decimal
                // separator follows the current culture.
                return Global.RangeMicroPlotSize.ToString("0.0000");
            }
        }

        private PlotMeasurement PlotMeasurement
        {
            get
            {
                // RunReport reads this with ?., so a null result makes the VRI case count as
                // having no data.
                return this.Global.PlotMeasurementNoCreate(PlotMeasurementType.RS, SiteVisitSequence.Current);
            }
        }

        private RangeMeasurement RangeMeasurement
        {
            get
            {
                // Goes through Global on every read, and RunReport reads it many times while
                // building the records.
                return this.Global.RangeMeasurement(SiteVisitSequence.Current);
            }
        }

        private List<Transect> Transects
        {
            get
            {
                // Builds a new list on each read; in the NFI case RunReport reads it once for
                // HasData and again for the transect loop.
                return this.Global.Transects(SiteVisitSequence.Current).ToList();
            }
        }
        #region Code Snippets

        /// <summary>
        /// Returns "code-description", or only the description when includeCode is false. For
        /// example, a value of " A " whose description is "Alpha" gives "A-Alpha", or "Alpha"
        /// without the code. If the description is missing, the result is "A" with the code and ""
        /// without it. A null or blank value gives "".
        /// </summary>
        public string FormatLookups(string value, string lookupName, bool includeCode)
        {
            string formatted = "";
            if (!string.IsNullOrWhiteSpace(value))
            {
                value = value.Trim();
                string description = (LookupCache.Description(lookupName, value) ?? "").Trim();
                formatted = includeCode ? value + ((string.IsNullOrWhiteSpace(description)) ? "" : "-")
                    : "";
                formatted += description;
            }

            return formatted;
        }

        #endregion Code Snippets

        /// <summary>
        /// Returns PrintError if building the XML throws, and Cached after adding a dataset to
        /// datasetList when not printing. When printing, it returns Printed or PrintError, and
        /// NotPrinted if the .rpt file is missing. Errors before the try block, such as First
        /// finding no matching visit, are not caught here and reach the caller.
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample, ReportManager.ReportParameters parms, IList<ReportManager.ReportDataset> datasetList)
        {
            var ReturnStatus = ReportManager.PrintStatus.NotPrinted;
            XDocument xDoc;

            #region Initialization of Variables

            // Empty root that the serialized report replaces; the catch block returns, so the
            // dataset is always loaded from the serialized XML.
            XDocument xdoc = new XDocument(new XElement("Rpt11SchemaRangeMicroPlot"));

            #endregion Initialization of Variables

            #region Construct XML Data

            // Points the domain processor at the sample's database before any site data is read
            // from it.
            DomainProcessor.SetActiveRepository(sample.DatabasePath);

            // Set before the Global-backed properties below are read; parms.SiteVisitId is later
            // copied back from this value.
            Global.SiteVisitId = siteVisitId;
            Site site = DomainProcessor.SiteWithSiteVisits;
            SiteVisit siteVisit = site.SiteVisits.First(x => x.Id == siteVisitId);
            string sampleType = siteVisit.SitePurpose.ToString();
            parms.SampleType = sampleType;
            // Produces "description (code)", with sampleType being the site purpose's string form.
            parms.SampleTypeName = LookupCache.Description("SitePurposeType", sampleType) + " (" + sampleType + ")";
            var siteVisitMap = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
            parms.MeasurementNo = siteVisitMap.MeasurementNo;
            {
                var visitPurpose = siteVisit.Purpose.ToCode();
                parms.SampleEventName = LookupCache.Description("SiteVisitPurpose", visitPurpose) + " (" + visitPurpose + ")";
            }
            {
                string prog = sample.Program;
                parms.ProgramName = LookupCache.Description("BusinessProgram", prog);
            }
            parms.ProjectName = site.ProjectName;

            // Only NFI reports are renamed here; otherwise ReportName keeps the value passed in.
            if (parms.IsNfi.IsYes())
            {
                parms.ReportName = "Transect and Range Microplots Report";
            }
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = siteVisit.Comments;
            parms.PlotSampleNo = site.SiteIdentifier.ToString();
            parms.DataSource = NOT_IMPLEMENTED;
            parms.CreateUser = NOT_IMPLEMENTED;
            ReportManager.SetCrewNames(parms);
            // A missing start date falls back to DateTime.MinValue, which formats as "0001-01-01".
            parms.MeasurementDate = Global.VriHeaderVm(SiteVisitSequence.Current).StartDate?.ToString("yyyy-MM-dd") ?? DateTime.MinValue.ToString("yyyy-MM-dd");
            parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;

            try
            {
                // The ?: applies to the whole || expression. It gives "Y" for an NFI report with
                // at least one transect, or for a VRI report whose RS plot measurement has a range
                // measurement.
                parms.HasData = (Transects.Any() && parms.IsNfi.IsYes()) || (parms.IsVri.IsYes() && PlotMeasurement?.RangeMeasurement != null) ? "Y" : "N";

                // Both lists start empty, so the root object always has them even when HasData is
                // "N".
                Rpt11SchemaRangeMicroPlot report = new Rpt11SchemaRangeMicroPlot
                       {
                           Parms = parms,
                           ReportData = new ReportData
                           {
                               SiteVisitId = siteVisitId.ToString(),
                               RangeMicroPlotSize = MicroPlotSize,
                               ReportLink = "1"
                           },
                           TransectData = new List<TransectRec>(),
                           MicroPlotData = new List<MicroPlotRec>()
                       };

                // With "N", RangeMeasurementData stays null and both lists stay empty, so only the
                // parameters and ReportData carry values.
                if (parms.HasData.IsYes())
                {
                    // Missing numbers become "", and missing flags become "Unk" instead of "Y" or
                    // "N"; for example, a ForbsWeight of 2.5 becomes "2.500".
                    report.RangeMeasurementData = new RangeMeasurementData
                    {
                        RangeMeasurementId = RangeMeasurement.Id.ToString(),
                        DefaultMeasuredArea = RangeMeasurement.DefaultMeasuredArea.HasValue ? RangeMeasurement.DefaultMeasuredArea.Value.ToString("F3") : "",
                        ForbsCollected = (RangeMeasurement.ForbsCollected.HasValue) ? (RangeMeasurement.ForbsCollected.Value ? "Y" : "N") : "Unk",
                        ForbsWeight = (RangeMeasurement.ForbsWeight.HasValue) ? RangeMeasurement.ForbsWeight.Value.ToString("F3") : "",
                        GraminoidsCollected = (RangeMeasurement.GraminoidsCollected.HasValue) ? (RangeMeasurement.GraminoidsCollected.Value ? "Y" : "N") : "Unk",
                        GraminoidsWeight = (RangeMeasurement.GraminoidsWeight.HasValue) ? RangeMeasurement.GraminoidsWeight.Value.ToString("F3") : "",
                        PlotSegment = (FormatLookups(RangeMeasurement.PlotSegment, "PlotSegment", true)),
                        Comments = (RangeMeasurement.Comments),

                        ReportLink = "1"
                    };

                    // A VRI report gets exactly one transect record, with a fresh random id and
                    // type "R". No microplot rows are added in this case.
                    if (parms.IsVri.IsYes())
                    {
                        report.TransectData.Clear();
                        report.TransectData.Add(new TransectRec
                        {
                            SiteVisitId = siteVisitId.ToString(),
                            TransectId = Guid.NewGuid().ToString(),
                            TransectType = "R"
                        });
                    }
                    else if (parms.IsNfi.IsYes())
                    {
                        // Takes transects in TransectType order and keeps only those whose Id
                        // matches some microplot's TransectId. The filter reads RangeMeasurement
                        // again for each transect it checks.
                        foreach (
                            var transect in
                                Transects.OrderBy(x => x.TransectType)
                                    .Where(x => RangeMeasurement.RangeMicroPlots.Select(a => a.TransectId).Contains(x.Id)))
                        {
                            // Every transect row repeats the formatted DefaultMeasuredArea from
                            // the range measurement as its DefaultPlotArea.
                            report.TransectData.Add(new TransectRec
                            {
                                SiteVisitId = transect.SiteVisitId.ToString(),
                                TransectId = transect.Id.ToString(),
                                TransectType = transect.TransectType,
                                Azimuth = transect.Azimuth.ToString(),
                                CwdObservedLength = (transect.CwdObservedLength.HasValue) ? transect.CwdObservedLength.Value.ToString("F3") : "",
                                Length = transect.Length.ToString("F3"),
                                RangeObservedLength = (transect.RangeObservedLength.HasValue) ? transect.RangeObservedLength.Value.ToString("F3") : "",
                                SubstrateObservedLength = (transect.SubstrateObservedLength.HasValue) ? transect.SubstrateObservedLength.Value.ToString("F3") : "",
                                SwdObservedLength = (transect.SwdObservedLength.HasValue) ? transect.SwdObservedLength.Value.ToString("F3") : "",
                                Comments = transect.Comments,
                                DefaultPlotArea = report.RangeMeasurementData.DefaultMeasuredArea
                            });
                        }

                        // Microplot rows follow the Number order, not the transect order.
                        foreach (var measurement in RangeMeasurement.RangeMicroPlots.OrderBy(x => x.Number))
                        {
                            // Layer codes "2F", "2G" and "1" feed the forbs, graminoids and other
                            // weights. A missing layer or weight gives "". Two layers with the
                            // same code make SingleOrDefault throw, which the catch turns into
                            // PrintError.
                            var forbsWgt = measurement.Layers.SingleOrDefault(x => x.Code == "2F")?.Weight?.ToString("F3") ?? "";
                            var graminoidsWgt = measurement.Layers.SingleOrDefault(x => x.Code == "2G")?.Weight?.ToString("F3") ?? "";
                            var otherWgt = measurement.Layers.SingleOrDefault(x => x.Code == "1")?.Weight?.ToString("F3") ?? "";
                            report.MicroPlotData.Add(new MicroPlotRec
                                                         {
                                                             RangeMeasurementId = measurement.RangeMeasurementId.ToString(),
                                                             RangeMicroPlotId = measurement.Id.ToString(),
                                                             TransectId = measurement.TransectId.ToString(),
                                                             Collected = measurement.Collected,
                                                             ForageDegree = FormatLookups(measurement.ForageDegree, "HerbaceousForageDegree", true),
                                                             MeasuredArea = (measurement.MeasuredArea.HasValue) ? measurement.MeasuredArea.Value.ToString("F3") : "",
                                                             Number = measurement.Number.ToString(),
                                                             ForbsWeight = forbsWgt,
                                                             GraminoidsWeight = graminoidsWgt,
                                                             OthersWeight = otherWgt
                                                         });
                        }
                    }
                }

                // Serializes into memory and rewinds the stream so the reader starts at the
                // beginning of the XML.
                XmlSerializer serializer = new XmlSerializer(typeof(Rpt11SchemaRangeMicroPlot));
                MemoryStream ms = new MemoryStream();
                serializer.Serialize(ms, report);
                ms.Seek(0, SeekOrigin.Begin);

                XmlReader reader = XmlReader.Create(ms);
                xDoc = XDocument.Load(reader);
                reader.Close();
                ms.Close();

                xdoc = xDoc;

            }
            catch (Exception ex)
            {
                Log.Error("Report11: Range Measurement Report Error Constructing Xml Data", ex);
                return ReportManager.PrintStatus.PrintError;
            }
            #endregion Construct XML

            // Loads the typed dataset from the Schema namespace, not the nested class of the same
            // name. With EnforceConstraints off, loading does not fail on constraint checks, and
            // ReadSchema mode also reads any inline schema.
            Schema.Rpt11SchemaRangeMicroPlot ds = new Schema.Rpt11SchemaRangeMicroPlot { EnforceConstraints = false };

            ds.ReadXml(xdoc.CreateReader(), XmlReadMode.ReadSchema);
            // Path.Combine gets one element here, so the result is plain concatenation and
            // _ReportAssetPath must already end with a separator.
            var reportPath = Path.Combine(new string[] { ReportManager._ReportAssetPath + "rpt11RangeMicroplot.rpt" });
            ReturnStatus = ReportManager.PrintStatus.NotPrinted;

            // Any option other than Print only queues a PDF dataset; nothing is rendered in this
            // method.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                ReturnStatus = ReportManager.PrintStatus.Cached;
                datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, site, ds, siteVisitMap, ReportManager.FileType.pdf, reportPath, "RANGEMICROPLOT", siteVisitId,
                    sampleType));
            }
            else
            {
                // The using declaration disposes the document when the method returns; if the file
                // is missing, the status stays NotPrinted.
                using var rDoc = new ReportDocument();
                if (File.Exists(reportPath))
                {
                    rDoc.Load(reportPath);
                    rDoc.SetDataSource(ds);

                    // The report name passed to the print call is the one possibly changed for NFI
                    // above.
                    ReturnStatus = (ReportManager.PrintCrystalReport(rDoc, parms.ReportName) ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError);
                }
            }

            return ReturnStatus;
        }




        /// <summary>
        /// One row per microplot. Members marked IsNullable are written as xsi:nil elements when
        /// null, while a null Collected is left out of the XML.
        /// </summary>
        public class MicroPlotRec
        {

            public string Collected { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string RangeMeasurementId { get; set; }


            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string TransectId { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string ForageDegree { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string ForbsWeight { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string GraminoidsWeight { get; set; }


            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string MeasuredArea { get; set; }


            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string Number { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string OthersWeight { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string RangeMicroPlotId { get; set; }
        }

        /// <summary>
        /// The single range measurement section, present only when HasData is "Y"; all values are
        /// already formatted strings.
        /// </summary>
        public class RangeMeasurementData
        {
            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string GraminoidsWeight { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string PlotSegment { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string Comments { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string RangeMeasurementId { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string DefaultMeasuredArea { get; set; }
            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string ForbsCollected { get; set; }
            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string ForbsWeight { get; set; }
            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string GraminoidsCollected { get; set; }
            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string ReportLink { get; set; }
        }

        /// <summary>
        /// Header values that are always filled: the site visit id, the microplot size to four
        /// decimals, and a ReportLink of "1".
        /// </summary>
        public class ReportData
        {
            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string SiteVisitId { get; set; }


            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string RangeMicroPlotSize { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string ReportLink { get; set; }
        }

        /// <summary>
        /// Root object that XmlSerializer writes. With no root attribute, the root element takes
        /// this class name, which matches the element the XDocument starts with.
        /// </summary>
        public class Rpt11SchemaRangeMicroPlot
        {
            public List<Report11MicroPlots.MicroPlotRec> MicroPlotData { get; set; }
            public ReportManager.ReportParameters Parms { get; set; }
            public Report11MicroPlots.RangeMeasurementData RangeMeasurementData { get; set; }
            public Report11MicroPlots.ReportData ReportData { get; set; }
            public List<Report11MicroPlots.TransectRec> TransectData { get; set; }
        }

        /// <summary>
        /// One row per transect. Values are preformatted strings, and null values are written as
        /// nil elements.
        /// </summary>
        public class TransectRec
        {
            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string TransectId { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string TransectType { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string Azimuth { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string SubstrateObservedLength { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string SwdObservedLength { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string DefaultPlotArea { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string Comments { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string CwdObservedLength { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string Length { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string RangeObservedLength { get; set; }

            [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
            public string SiteVisitId { get; set; }
        }
    }
}
