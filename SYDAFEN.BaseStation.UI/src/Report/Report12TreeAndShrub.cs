/*
 * Builds the data for a tree and shrub report on one site visit, then either caches it for later
 * export or prints it through Crystal Reports. RunReport points the domain processor at the
 * sample's database and sets the global site visit. It then fills the report parameters from the
 * site, the visit and lookup descriptions, and gathers summary totals plus one detail record per
 * grid row that has a species. That nested object is XML-serialized, loaded into an XDocument and
 * read into a typed dataset, which goes either into the caller's dataset list or into a loaded
 * report document. FormatLookups supplies the "code-description" text for the species column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.BaseStation.UI.Report
{
    public class Report12TreeAndShrub
    {
        /// <summary>
        /// Values passed as includeCode to FormatLookups; SHOW_CODE keeps the lookup code in front
        /// of its description.
        /// </summary>
        private const bool NO_CODE = false;
        /// <summary>
        /// Text written into parms.DataSource and parms.CreateUser.
        /// </summary>
        private const string NOT_IMPLEMENTED = "Not Impl.";
        private const bool SHOW_CODE = true;

        /// <summary>
        /// Each service is resolved from Injector on first use through the properties below and
        /// then reused for the life of this instance.
        /// </summary>
        private IDomainProcessor _domainProcessor;
        private IGlobal _global;
        private ILookupCache _lookupCache;

        private IDomainProcessor DomainProcessor => _domainProcessor ??= Injector.Resolve<IDomainProcessor>();
        private IGlobal Global => _global ??= Injector.Resolve<IGlobal>();
        private ILookupCache LookupCache => _lookupCache ??= Injector.Resolve<ILookupCache>();

        /// <summary>
        /// Re-evaluated on every access against whatever Global.SiteVisitId holds at that moment,
        /// so it is only meaningful after RunReport has set the visit; it never creates a
        /// measurement, and PlotMeasurementId falls back to Guid.Empty when none exists.
        /// </summary>
        private PlotMeasurement PlotMeasurement => Global.PlotMeasurementNoCreate(PlotMeasurementType.TAS, SiteVisitSequence.Current);
        private Guid PlotMeasurementId => PlotMeasurement?.Id ?? Guid.Empty;

        /// <summary>
        /// Like PlotMeasurement, these call into Global on each access, so every use in RunReport
        /// is a fresh lookup for the current visit.
        /// </summary>
        private VegetativeLayerSummaryVm  SummaryVm => Global.VegetativeLayerSummaryVm(PlotMeasurementType.TAS, SiteVisitSequence.Current);
        private IdSelfTrackingCollection<VegetativePlotItemVm> TreeAndShrubGridVms => Global.VegetativePlotItemVms(PlotMeasurementType.TAS, SiteVisitSequence.Current);

        /// <summary>
        /// Retrieves the long description for a given lookup value, prefixed by the code and the hyphenation character "-".
        /// </summary>
        /// <param name="value">the value to get the description from</param>
        /// <param name="lookupName">the name of the lookup table to search</param>
        /// <param name="includeCode">value used when returning a lookup description to report.</param>
        public string FormatLookups(string value, string lookupName, bool includeCode)
        {
            // A null, empty or whitespace value returns this empty string without touching the
            // cache.
            string retVal = string.Empty;

            if (!string.IsNullOrWhiteSpace(value))
            {
                string key = value.Trim();
                // A null description becomes empty so the concatenation below never sees null.
                string desc = (LookupCache.Description(lookupName, key) ?? string.Empty).Trim();

                // For value " X1 " with description "Alpha", includeCode true gives "X1-Alpha" and
                // false gives "Alpha"; with no description and includeCode true the result is just
                // "X1", with no dash.
                retVal = includeCode ? key + (string.IsNullOrWhiteSpace(desc) ? string.Empty : "-") : string.Empty;
                retVal += desc;
            }

            return retVal;
        }


        /// <summary>
        /// Returns PrintError if building the XML throws, Cached when not printing (after appending
        /// a dataset to datasetList), NotPrinted if the .rpt file is absent, and otherwise Printed
        /// or PrintError from PrintCrystalReport. The repository and Global.SiteVisitId must be set
        /// before any Global-backed property is read.
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, Common.ViewModel.Model.Report.ReportSelectVm sample, ReportManager.ReportParameters parms, IList<ReportManager.ReportDataset> datasetList)
        {
            var printStatus = ReportManager.PrintStatus.NotPrinted;
            XDocument rpt12Detail;

            // Root-only document; every path that reaches the dataset read below has replaced it
            // with the serialized data, because the catch block returns.
            var rpt12Overview = new XDocument(new XElement("Rpt12SchemaTreeAndShrub"));
            // Selects the sample's database before any site, visit or view-model data is read.
            DomainProcessor.SetActiveRepository(sample.DatabasePath, true);
            Global.SiteVisitId = siteVisitId;
            Global.SiteNavigationVm(SiteVisitSequence.Current);
            Site site = DomainProcessor.SiteWithSiteVisits;
            // First throws if the site has no visit with this id.
            SiteVisit siteVisit = site.SiteVisits.First(x => x.Id == siteVisitId);

            string samplePurpose = siteVisit.SitePurpose.ToString();
            parms.SampleTypeName = LookupCache.Description("SitePurposeType", samplePurpose) + " (" + samplePurpose + ")";

            // Get the Measurement No. for this site visit id.
            Common.ViewModel.Model.Report.SiteVisitMap sv = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);

            // sample.SiteVisitIdMap must contain an entry for siteVisitId, since sv is
            // dereferenced here.
            parms.MeasurementNo = sv.MeasurementNo;
            parms.SampleType = samplePurpose;
            string sampleEvent = siteVisit.Purpose.ToCode();
            parms.SampleEventName = LookupCache.Description("SiteVisitPurpose", sampleEvent) + " (" + sampleEvent + ")";
            string project = sample.Program;
            parms.ProgramName = LookupCache.Description("BusinessProgram", project);
            parms.ProjectName = site.ProjectName;
            parms.ReportName = "Tree and Shrub Report";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = siteVisit.Comments;
            parms.PlotSampleNo = site.SiteIdentifier.ToString();
            parms.DataSource = NOT_IMPLEMENTED;
            parms.CreateUser = NOT_IMPLEMENTED;
            ReportManager.SetCrewNames(parms);
            // A missing start date prints as "0001-01-01" through DateTime.MinValue.
            parms.MeasurementDate = (Global.VriHeaderVm(SiteVisitSequence.Current).StartDate ?? DateTime.MinValue).ToString("yyyy-MM-dd");
            parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;

            try
            {
                // "Y" when the grid has any rows, even if every row is later skipped for having no
                // species.
                parms.HasData = (TreeAndShrubGridVms != null && TreeAndShrubGridVms.Any()).ToYorN();

                var rpt12 = new Rpt12SchemaTreeAndShrub
                {
                    Parms = parms,
                    ReportData = new ReportData
                    {
                        SiteVisitId = siteVisitId.ToString(),
                        PlotMeasurementId = PlotMeasurementId.ToString(),
                        ReportLink = "1"
                    },
                    DetailsData = new List<DetailRec>()
                };

                // When SummaryVm is null, all six totals become empty strings; A holds trees, B1
                // tall shrubs and B2 low shrubs.
                rpt12.SummaryData = new SummaryRec
                {
                    AEstimatedTotalPercent = SummaryVm?.TreeEstimatedPercentage ?? "",
                    AMeasuredTotalPercent = SummaryVm?.TreeMeasuredPercentage ?? "",
                    B1EstimatedTotalPercent = SummaryVm?.TallShrubsEstimatedPercentage ?? "",
                    B1MeasuredTotalPercent = SummaryVm?.TallShrubsMeasuredPercentage ?? "",
                    B2EstimatedTotalPercent = SummaryVm?.LowShrubsEstimatedPercentage ?? "",
                    B2MeasuredTotalPercent = SummaryVm?.LowShrubsMeasuredPercentage ?? "",
                    Skip = "N",
                    ReportLink = "1"
                };

                MemoryStream memStream;

                // Rows with a blank species are left out, so DetailsData can be empty even when
                // HasData is "Y".
                if (TreeAndShrubGridVms != null && TreeAndShrubGridVms.Any())
                {
                    foreach (VegetativePlotItemVm grdRec in TreeAndShrubGridVms)
                    {
                        if (!string.IsNullOrWhiteSpace(grdRec.Species))
                        {
                            // Heights use the "N1" format in the current culture, so 3 becomes
                            // "3.0", and a null height becomes an empty string.
                            rpt12.DetailsData.Add(new DetailRec
                            {
                                SequenceNumber = grdRec.SequenceNumber.ToString(),
                                APercent = grdRec.TreePercentage,
                                B1Height = grdRec.TallShrubsHeight.HasValue ? (grdRec.TallShrubsHeight ?? 0).ToString("N1") : "",
                                B1Percent = grdRec.TallShrubsPercentage,
                                B2Height = grdRec.LowShrubsHeight.HasValue ? (grdRec.LowShrubsHeight ?? 0).ToString("N1") : "",
                                B2Percent = grdRec.LowShrubsPercentage,
                                DhPercent = grdRec.SoilPercentage,
                                DrPercent = grdRec.RockPercentage,
                                DwPercent = grdRec.WoodPercentage,
                                Species = FormatLookups(grdRec.Species, "TreeAndShrubSpecies", SHOW_CODE),
                                Skip = "N",
                                ReportLink = "1"
                            });
                        }
                    }
                }

                // create an XML serializer for the report data
                var xmlSerial = new System.Xml.Serialization.XmlSerializer(typeof(Rpt12SchemaTreeAndShrub));

                // The stream is rewound after serializing; without the Seek the reader would start
                // at the end and XDocument.Load would find no content.
                memStream = new MemoryStream();
                xmlSerial.Serialize(memStream, rpt12);
                memStream.Seek(0, SeekOrigin.Begin);

                var modifiedXmlReader = XmlReader.Create(memStream);

                rpt12Detail = XDocument.Load(modifiedXmlReader);

                modifiedXmlReader.Close();
                memStream.Close();
                rpt12Overview = rpt12Detail;
            }
            catch (Exception ex)
            {
                // Any failure while building the data is logged, and nothing is added to
                // datasetList.
                Log.Error("Report12: Tree and Shrub Report Error Constructing Xml Data", ex);
                return ReportManager.PrintStatus.PrintError;
            }

            // The typed dataset from the Schema namespace, not the nested class of the same name.
            // With constraints off, rows that break the dataset's constraints still load;
            // ReadSchema mode also reads any inline schema in the XML.
            var rpt12Schema = new Schema.Rpt12SchemaTreeAndShrub { EnforceConstraints = false };
            rpt12Schema.ReadXml(rpt12Overview.CreateReader(), System.Data.XmlReadMode.ReadSchema);

            // The string is concatenated before Path.Combine sees it, so _ReportAssetPath must
            // already end with a directory separator.
            var rptName = Path.Combine(ReportManager._ReportAssetPath + "rpt12TreeAndShrub.rpt");

            printStatus = ReportManager.PrintStatus.NotPrinted;

            // creating and caching the ReportDataset
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                // We are Caching this for Exporting.
                printStatus = ReportManager.PrintStatus.Cached;
                // Every option other than Print takes this branch; the dataset keeps the report
                // file path, the pdf type and the "TREEANDSHRUB" tag for the export step.
                datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, site, rpt12Schema, sv, ReportManager.FileType.pdf, rptName, "TREEANDSHRUB", siteVisitId, samplePurpose));
                return printStatus;
            }
            else
            {
                // we are printing this here.
                using var rptDoc = new ReportDocument();
                // A missing report file leaves the status at NotPrinted.
                if (System.IO.File.Exists(rptName))
                {
                    rptDoc.Load(rptName);
                    rptDoc.SetDataSource(rpt12Schema);
                    printStatus = ReportManager.PrintCrystalReport(rptDoc, parms.ReportName) ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
                }

                return printStatus;
            }
        }

        #region Nested type: DetailRec

        /// <summary>
        /// One row per species. IsNullable makes the serializer write null properties as xsi:nil
        /// elements instead of omitting them. Dh, Dr and Dw take the soil, rock and wood
        /// percentages.
        /// </summary>
        public class DetailRec
        {
            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string SequenceNumber { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string APercent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string B1Height { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string B1Percent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string B2Height { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string B2Percent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string DhPercent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string DrPercent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string DwPercent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string Species { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string Skip { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }
        #endregion

        #region Nested type: ReportData

        /// <summary>
        /// Single record holding the visit and plot measurement ids as strings; its ReportLink of
        /// "1" matches the value set on the summary and detail records.
        /// </summary>
        public class ReportData
        {
            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string SiteVisitId { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string PlotMeasurementId { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }
        #endregion

        #region Nested type: Rpt12SchemaTreeAndShrub

        /// <summary>
        /// Root of the serialized object; its class name becomes the root element name, the same
        /// name given to the placeholder XDocument.
        /// </summary>
        public class Rpt12SchemaTreeAndShrub
        {
            public List<DetailRec> DetailsData { get; set; }
            public ReportManager.ReportParameters Parms { get; set; }
            public ReportData ReportData { get; set; }
            public SummaryRec SummaryData { get; set; }
        }
        #endregion

        #region Nested type: SummaryRec

        /// <summary>
        /// Totals for the tree (A), tall shrub (B1) and low shrub (B2) layers, each as estimated
        /// and measured percentages copied from the summary view model.
        /// </summary>
        public class SummaryRec
        {
            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string AEstimatedTotalPercent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string AMeasuredTotalPercent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string B1EstimatedTotalPercent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string B1MeasuredTotalPercent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string B2EstimatedTotalPercent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string B2MeasuredTotalPercent { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string Skip { get; set; }

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }
        #endregion
    }
}
