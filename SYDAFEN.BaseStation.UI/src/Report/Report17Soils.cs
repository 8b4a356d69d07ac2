/*
 * Builds the soil features assessment report for one site visit. It opens the sample's database
 * and reads the site and the visit. It fills the shared report parameters, then flattens each soil
 * feature assessment and its organic and mineral soil descriptions into three record lists, tied
 * together by a running assessment number. Those lists are serialized to XML and read into a typed
 * dataset. The dataset is then either added to the caller's dataset list as a PDF entry or bound
 * to a Crystal Reports template and printed. Repository, global visit state and lookup
 * descriptions come from services resolved lazily through the injector.
 */
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Report;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace SYDAFEN.BaseStation.UI.Report
{
    /// <summary>
    /// Report builder for soil feature assessments, driven entirely through RunReport, which also
    /// stores the loaded site in the Site property.
    /// </summary>
    public class Report17Soils
    {
        /// <summary>
        /// Backing fields for the lazy service properties below; each stays null until its property
        /// is first read.
        /// </summary>
        private IDomainProcessor _domainProcessor;
        private IGlobal _global;
        private ILookupCache _lookupCache;

        #region Getter Property

        /// <summary>
        /// Resolves the processor on first access and caches it, so later reads reuse the same
        /// instance.
        /// </summary>
        private IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor =
                                          Injector.Resolve<IDomainProcessor>());

        private IGlobal Global => _global ?? (_global = Injector.Resolve<IGlobal>());

        private ILookupCache LookupCache => _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>());

        #endregion Getter Property

        /// <summary>
        /// Root object handed to XmlSerializer; element names in the resulting XML come from these
        /// property names, so renaming a property changes what the typed dataset reads.
        /// </summary>
        public class Rpt17SchemaSoils
        {
            public List<OrganicSoilDescriptionRec> OrganicSoilDescriptions { get; set; }

            /// <summary>
            /// The caller's parameter object, serialized alongside the data so the report can show
            /// header values.
            /// </summary>
            public ReportManager.ReportParameters Parms { get; set; }

            public ReportData ReportData { get; set; }

            public List<SoilDataRec> SoilDatas { get; set; }

            public List<SoilDescriptionRec> SoilDescriptions { get; set; }
        }

        /// <summary>
        /// One row per organic horizon; ReportLink2 holds the number of the assessment it belongs
        /// to.
        /// </summary>
        public class OrganicSoilDescriptionRec
        {
            /// <summary>
            /// IsNullable = true makes a null string serialize as an empty element marked xsi:nil
            /// instead of being left out.
            /// </summary>
            [XmlElement(IsNullable = true)]
            public string HorizonDescription { get; set; }

            [XmlElement(IsNullable = true)]
            public string Depth { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink2 { get; set; }
        }

        /// <summary>
        /// Single top-level row; its ReportLink "1" matches the ReportLink of every SoilDataRec.
        /// </summary>
        public class ReportData
        {
            [XmlElement(IsNullable = true)]
            public string SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotMeasurementId { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }

        /// <summary>
        /// One row per soil feature assessment, holding display-ready text; ReportLink2 is the
        /// assessment number that child description rows point back to.
        /// </summary>
        public class SoilDataRec
        {
            [XmlElement(IsNullable = true)]
            public string BedrockDepth { get; set; }

            [XmlElement(IsNullable = true)]
            public string CarbonatesDepth { get; set; }

            [XmlElement(IsNullable = true)]
            public string DepthIsNotApplicable { get; set; }

            [XmlElement(IsNullable = true)]
            public string FrozenLayerDepth { get; set; }

            [XmlElement(IsNullable = true)]
            public string HumusForm { get; set; }

            [XmlElement(IsNullable = true)]
            public string MeasurementLocation { get; set; }

            [XmlElement(IsNullable = true)]
            public string MottlesDepth { get; set; }

            [XmlElement(IsNullable = true)]
            public string PitDepth { get; set; }

            [XmlElement(IsNullable = true)]
            public string PredominantSurficialMaterial { get; set; }

            [XmlElement(IsNullable = true)]
            public string SoilColour { get; set; }

            [XmlElement(IsNullable = true)]
            public string WaterTableDepth { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink2 { get; set; }

            [XmlElement(IsNullable = true)]
            public string RootRestPanDepth { get; set; }

            [XmlElement(IsNullable = true)]
            public string SecondarySurficialMaterial { get; set; }
        }

        /// <summary>
        /// One row per mineral soil horizon, linked to its assessment through ReportLink2.
        /// </summary>
        public class SoilDescriptionRec
        {
            [XmlElement(IsNullable = true)]
            public string CoarseFragmentsCobblePercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string CoarseFragmentsGravelPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string CoarseFragmentsPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string HorizonDescription { get; set; }

            [XmlElement(IsNullable = true)]
            public string SoilTexture { get; set; }

            [XmlElement(IsNullable = true)]
            public string CoarseFragmentsStonePercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string Depth { get; set; }

            [XmlElement(IsNullable = true)]
            public string Horizon { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink2 { get; set; }
        }

        #region Constants
        /// <summary>
        /// Values for FormatLookups' includeCode flag; NO_CODE would show only the description.
        /// </summary>
        private const bool NO_CODE = false;
        /// <summary>
        /// Placeholder text written into the DataSource and CreateUser parameters.
        /// </summary>
        private const string NOT_IMPLEMENTED = "Not Impl.";
        private const bool SHOW_CODE = true;
        #endregion Constants

        /// <summary>
        /// Read from Global on every access and may be null when no plot measurement of type SD
        /// exists.
        /// </summary>
        protected PlotMeasurement PlotMeasurement => Global.PlotMeasurement(PlotMeasurementType.SD);

        /// <summary>
        /// Falls back to Guid.Empty, which then appears as the all-zero GUID string in ReportData.
        /// </summary>
        private Guid PlotMeasurementId => PlotMeasurement != null ? PlotMeasurement.Id : Guid.Empty;

        protected Site Site { get; set; }

        /// <summary>
        /// Each read calls ToList again, producing a fresh list; if Global returns null this yields
        /// null, and the Any() call inside the try block then throws and ends as PrintError.
        /// </summary>
        private List<SoilFeatureAssessment> SoilFeatureAssessments =>
            Global.SoilFeatureAssessments?.ToList();

        /// <summary>
        /// Returns an empty string for null, otherwise the number formatted with the given .NET
        /// format string. For example, 1234.56 with "N1" gives "1,234.6" under an en-US culture,
        /// because N adds group separators and rounds to one decimal.
        /// </summary>
        public string FormatFloat(float? value, string code)
        {
            var formattedValue = string.Empty;
            if (value != null)
            {
                formattedValue = (value ?? 0).ToString(code);
            }
            return formattedValue;
        }

        /// <summary>
        /// Trims the code and looks up its description under lookupName. With includeCode set, code
        /// " X1 " with description "Desc" gives "X1-Desc", and "X1" alone when no description is
        /// found. Without includeCode only the description is returned, which may be empty. Null or
        /// whitespace input gives "".
        /// </summary>
        public string FormatLookups(string value, string lookupName, bool includeCode)
        {
            var formattedValue = string.Empty;
            if (!string.IsNullOrWhiteSpace(value))
            {
                var code = value.Trim();
                var description = (LookupCache.Description(lookupName, code) ?? "").Trim();
                formattedValue = includeCode ? code + (string.IsNullOrWhiteSpace(description) ? "" : "-") : "";
                formattedValue += description;
            }
            return formattedValue;
        }

        /// <summary>
        /// Returns Cached when the dataset is queued for later output. In print mode it returns
        /// Printed or PrintError, or NotPrinted when the template file is absent. Failures while
        /// building the data return PrintError, but lookups before the try block throw to the
        /// caller.
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample,
            ReportManager.ReportParameters parms,
            IList<ReportManager.ReportDataset> datasetList)
        {
            var printStatus = ReportManager.PrintStatus.NotPrinted;
            var physicalRecordXml = new XDocument(new XElement("Rpt17SchemaSoils"));

            // Runs before the site is read, so the site and its visits come from the sample's
            // database path.
            DomainProcessor.SetActiveRepository(sample.DatabasePath, true);

            Site = DomainProcessor.SiteWithSiteVisits;

            // Stored globally before the later Global reads; the same value is copied back into
            // parms.SiteVisitId below.
            Global.SiteVisitId = siteVisitId;
            // First throws InvalidOperationException if the visit is not among the site's visits.
            var value = Site.SiteVisits.First(x => x.Id == siteVisitId);

            var sitepurpose = value.SitePurpose.ToString();
            parms.SampleType = sitepurpose;
            // Shown as "Description (code)"; a code with no lookup description yields just "
            // (code)".
            parms.SampleTypeName = LookupCache.Description("SitePurposeType", sitepurpose) + " (" + sitepurpose + ")";

            // FirstOrDefault gives null when the sample has no map entry for this visit, and the
            // next line then throws outside the try block.
            var siteVisitMap = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
            parms.MeasurementNo = siteVisitMap.MeasurementNo;

            var purpose = value.Purpose.ToCode();
            parms.SampleEventName = LookupCache.Description("SiteVisitPurpose", purpose) + " (" + purpose + ")";
            var program = sample.Program;
            parms.ProgramName = LookupCache.Description("BusinessProgram", program);
            parms.ProjectName = Site.ProjectName;
            parms.ReportName = "Soil Features Assessment Report";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = value.Comments;

            parms.PlotSampleNo = Site.SiteIdentifier.ToString();
            parms.DataSource = NOT_IMPLEMENTED;
            parms.CreateUser = NOT_IMPLEMENTED;

            ReportManager.SetCrewNames(parms);
            // A missing start date falls back to DateTime.MinValue and prints as "0001-01-01".
            parms.MeasurementDate = (Global.VriHeaderVm(SiteVisitSequence.Current).StartDate ?? DateTime.MinValue).ToString("yyyy-MM-dd");

            parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;

            try
            {
                // Flags whether any assessments exist, letting the template tell a real report
                // from the blank one built below.
                parms.HasData = SoilFeatureAssessments.Any().ToYorN();

                var schemaData = new Rpt17SchemaSoils
                {
                    Parms = parms,
                    ReportData = new ReportData
                    {
                        SiteVisitId = siteVisitId.ToString(),
                        PlotMeasurementId = PlotMeasurementId.ToString(),
                        ReportLink = "1"
                    },
                    SoilDatas = new List<SoilDataRec>(),
                    OrganicSoilDescriptions = new List<OrganicSoilDescriptionRec>(),
                    SoilDescriptions = new List<SoilDescriptionRec>()
                };

                // One-based counter stamped as ReportLink2 on the assessment row and all of its
                // child rows, so the second assessment and its horizons all carry "2".
                var soilFeatureAssessmentNo = 0;
                if (SoilFeatureAssessments.Any())
                {
                    foreach (var soilFeatureAssessment in SoilFeatureAssessments)
                    {
                        soilFeatureAssessmentNo++;

                        var soilDataRec = new SoilDataRec();
                        
                        // Every assessment row shares the single ReportData link "1".
                        soilDataRec.ReportLink = "1";//level 1
                        soilDataRec.ReportLink2 = soilFeatureAssessmentNo.ToString();
                        
                        soilDataRec.BedrockDepth = FormatFloat(soilFeatureAssessment.BedrockDepth, "N1");
                        soilDataRec.CarbonatesDepth = FormatFloat(soilFeatureAssessment.CarbonatesDepth, "N1");
                        // Boolean rendered as text; unlike the depths, it is never empty.
                        soilDataRec.DepthIsNotApplicable = soilFeatureAssessment.DepthIsNotApplicable.ToYesOrNo();
                        soilDataRec.FrozenLayerDepth = FormatFloat(soilFeatureAssessment.FrozenLayerDepth, "N1");
                        soilDataRec.HumusForm = FormatLookups(soilFeatureAssessment.HumusForm, "HumusForm", SHOW_CODE);
                        // Copied as entered, with no lookup formatting.
                        soilDataRec.MeasurementLocation = soilFeatureAssessment.MeasurementLocation;
                        soilDataRec.MottlesDepth = FormatFloat(soilFeatureAssessment.MottlesDepth, "N1");
                        soilDataRec.PitDepth = FormatFloat(soilFeatureAssessment.PitDepth, "N1");
                        soilDataRec.PredominantSurficialMaterial = FormatLookups(soilFeatureAssessment.PredominantSurficialMaterial, "SurficialMaterial", SHOW_CODE);
                        soilDataRec.SecondarySurficialMaterial = FormatLookups(soilFeatureAssessment.SecondarySurficialMaterial, "SurficialMaterial", SHOW_CODE);
                        soilDataRec.RootRestPanDepth = FormatFloat(soilFeatureAssessment.RootRestPanDepth, "N1");
                        soilDataRec.SoilColour = FormatLookups(soilFeatureAssessment.SoilColor, "SoilColour", SHOW_CODE);
                        soilDataRec.WaterTableDepth = FormatFloat(soilFeatureAssessment.WaterTableDepth, "N1");
                        

                        schemaData.SoilDatas.Add(soilDataRec);

                        // Organic horizons of every assessment go into one flat list, kept apart
                        // only by ReportLink2.
                        foreach (var s in soilFeatureAssessment.OrganicSoilDescriptions)
                            schemaData.OrganicSoilDescriptions.Add(
                                new OrganicSoilDescriptionRec
                                {
                                    HorizonDescription = s.HorizonDescription,
                                    Depth = FormatFloat(s.Depth, "N1"),
                                    ReportLink2 = soilFeatureAssessmentNo.ToString()
                                }
                            );

                        // Mineral horizons are flattened the same way, with cobble, gravel, stone
                        // and total coarse fragment percents all at one decimal.
                        foreach (var s in soilFeatureAssessment.SoilDescriptions)
                        {
                            schemaData.SoilDescriptions.Add(
                                new SoilDescriptionRec
                                {
                                    CoarseFragmentsCobblePercent = FormatFloat(s.CoarseFragmentsCobblePercent, "N1"),
                                    CoarseFragmentsGravelPercent = FormatFloat(s.CoarseFragmentsGravelPercent, "N1"),
                                    CoarseFragmentsPercent = FormatFloat(s.CoarseFragmentsPercent, "N1"),
                                    CoarseFragmentsStonePercent = FormatFloat(s.CoarseFragmentsStonePercent, "N1"),
                                    Depth = FormatFloat(s.Depth, "N1"),
                                    HorizonDescription = s.HorizonDescription,
                                    Horizon = s.Horizon.ToString(),
                                    SoilTexture = FormatLookups(s.SoilTexture, "SoilTexture", SHOW_CODE),
                                    ReportLink2 = soilFeatureAssessmentNo.ToString()
                                }
                            );
                        }
                    }
                }
                else //force blank report if no data
                {
                    // The placeholder rows all carry link "1", so the parent and child sections
                    // still join and render empty.
                    schemaData.SoilDatas.Add(
                        new SoilDataRec
                        {
                            ReportLink = "1",//level 1
                            ReportLink2 = "1"
                        }
                    );

                    schemaData.OrganicSoilDescriptions.Add(
                        new OrganicSoilDescriptionRec
                        {
                            ReportLink2 = "1"
                        }
                    );

                    schemaData.SoilDescriptions.Add(
                        new SoilDescriptionRec
                        {
                            ReportLink2 = "1"
                        }
                    );
                }

                // Serializes the schema object into memory and reloads it as an XDocument, which
                // gives the XML that the typed dataset reads.
                var xs = new XmlSerializer(typeof(Rpt17SchemaSoils));
                var ms = new MemoryStream();
                xs.Serialize(ms, schemaData);
                // Rewinds the stream after writing; without this the reader would start at the end
                // and find no document.
                ms.Seek(0, SeekOrigin.Begin);

                var fReader = XmlReader.Create(ms);
                physicalRecordXml = XDocument.Load(fReader);
                fReader.Close();
                ms.Close();
            }
            catch (Exception exc)
            {
                // Any exception while building or serializing the data is logged, and the method
                // returns before a dataset or report is created.
                Log.Error("Report17: Soil Feature Assessments Error Constructing Xml Data", exc);
                return ReportManager.PrintStatus.PrintError;
            }

            // Constraints are turned off so that rows loaded from the XML, such as the blank
            // placeholder rows, are not rejected by the dataset's keys or relations.
            var reportDataSet = new Schema.Rpt17SchemaSoils { EnforceConstraints = false };//equivalent of dataset
            reportDataSet.ReadXml(physicalRecordXml.CreateReader(), XmlReadMode.ReadSchema);

            // Path.Combine with one argument adds no separator, so the asset path must already end
            // with one.
            var fileName = Path.Combine(ReportManager._ReportAssetPath + "rpt17SoilFeature.rpt");

            printStatus = ReportManager.PrintStatus.NotPrinted;
            // Every option other than Print queues a PDF entry tagged "SOILS" in the caller's list
            // instead of printing now.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                printStatus = ReportManager.PrintStatus.Cached;
                datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, Site, reportDataSet, siteVisitMap,
                    ReportManager.FileType.pdf, fileName, "SOILS", siteVisitId, sitepurpose));
            }
            else
            {
                // The using declaration disposes the report document when the else block ends,
                // after printing has finished.
                using var report = new ReportDocument();
                // When the template file is missing, nothing is printed and the status stays
                // NotPrinted.
                if (File.Exists(fileName))
                {
                    report.Load(fileName);
                    report.SetDataSource(reportDataSet);

                    // PrintCrystalReport's boolean result maps to Printed or PrintError.
                    printStatus = ReportManager.PrintCrystalReport(report, parms.ReportName)
                        ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
                }
            }
            return printStatus;
        }
    }
}
