/*
 * Builds the site classification report for one site visit, then either prints it or caches it.
 * RunReport loads the site from the repository named by the sample and fills the shared report
 * parameters. It then gathers summary BEC text from the site and the ECO plot measurement, plus
 * three detail rows from BuildData. These go into the nested Rpt15SchemaSiteClassification object,
 * which is serialized to XML and read into the typed report dataset. The print option decides
 * whether that dataset is queued in the caller's list or pushed into the Crystal Reports file and
 * printed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Report;
using System.Xml.Linq;
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Grid;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using Ninject;


namespace SYDAFEN.BaseStation.UI.Report
{
    /// <summary>
    /// Holds the site loaded by RunReport and the lazily resolved services. Because that state
    /// persists, one instance serves one report run at a time.
    /// </summary>
    public class Report15SiteClassification
    {
        /// <summary>
        /// Text written into the DataSource and CreateUser report parameters.
        /// </summary>
        private const string NOT_IMPLEMENTED = "Not Impl.";
        private SYDAFEN.Common.Processor.Core.IDomainProcessor _domainProcessor;
        private IGlobal _global;
        private ILookupCache _lookupCache;

        /// <summary>
        /// Each service is resolved from the injector on first use and reused afterwards, because
        /// ??= only assigns while the field is null.
        /// </summary>
        private IDomainProcessor DomainProcessor => 
            _domainProcessor ??= Injector.Resolve<IDomainProcessor>();

        private IGlobal Global => 
            _global ??= Injector.Resolve<IGlobal>();

        private ILookupCache LookupCache => 
            _lookupCache ??= Injector.Resolve<ILookupCache>();

        /// <summary>
        /// Map-based BEC label built from the site's zone, subzone, variant and phase, with an
        /// empty variant or phase shown as "0". For example, zone IDF and subzone dk with no
        /// variant or phase give "BEC: IDF dk 0 0". Before RunReport assigns Site, this returns an
        /// empty string.
        /// </summary>
        public string MapBasedBec
        {
            get
            {
                if (Site == null)
                {
                    return "";
                }
                
                var variant = string.IsNullOrEmpty(Site.BgcVariant) ? "0" : Site.BgcVariant;
                var phase = string.IsNullOrEmpty(Site.BgcPhase) ? "0" : Site.BgcPhase;

                var result = "BEC: " + Site.BgcZone + " " + Site.BgcSubzone + " " + variant + " " + phase ;

                return result;
            }
        }

        /// <summary>
        /// Observed BEC label in the same format as MapBasedBec, but read from the ECO plot
        /// measurement's ecosystem description. It is empty when there is no measurement or no
        /// description, and RunReport uses that emptiness as one of its summary flags.
        /// </summary>
        private string ObservedBec
        {
            get
            {
                if (PlotMeasurement == null || PlotMeasurement.SiteEcosystemDescription == null)
                {
                    return "";
                }
                var variant = string.IsNullOrEmpty(PlotMeasurement?.SiteEcosystemDescription?.BgcVariant) ? "0" :  PlotMeasurement.SiteEcosystemDescription.BgcVariant;
                var phase= string.IsNullOrEmpty(PlotMeasurement?.SiteEcosystemDescription?.BgcPhase) ? "0" : PlotMeasurement.SiteEcosystemDescription.BgcPhase; 
                return "BEC: " + PlotMeasurement?.SiteEcosystemDescription?.BgcZone + " " + PlotMeasurement.SiteEcosystemDescription.BgcSubzone + " " + variant + " " + phase;
            }
        }



        /// <summary>
        /// Calls Global on every read and caches nothing here, so each use reflects Global's
        /// current ECO plot measurement.
        /// </summary>
        protected PlotMeasurement PlotMeasurement => Global.PlotMeasurement(PlotMeasurementType.ECO);


        /// <summary>
        /// Guid.Empty stands in when there is no ECO measurement, so the report data always gets an
        /// id string.
        /// </summary>
        private Guid PlotMeasurementId => PlotMeasurement == null ? Guid.Empty : PlotMeasurement.Id;

        
        protected Site Site { get;  set; }

        /// <summary>
        /// Copies the description's locations into a new list on each read. A missing measurement,
        /// description or collection yields an empty list rather than null.
        /// </summary>
        private List<SiteEcosystemLocation> SiteEcosystemLocations => PlotMeasurement?.SiteEcosystemDescription?.SiteEcosystemLocations?.ToList() ?? new List<SiteEcosystemLocation>();

        public IdSelfTrackingCollection<SiteEcoSystemLocationVm> SiteEcoSystemLocationVms
        {
            get;
            set;
        }


        /// <summary>
        /// Always returns exactly three rows, in the order plot centre, site two, site three. A row
        /// with no matching location keeps only its label, while a matched row is replaced by
        /// GetSelVmFromSel's full view model. hasData is true if at least one of the three matched.
        /// </summary>
        private List<SiteEcoSystemLocationVm> BuildData(out bool hasData)
        {
            var result = new List<SiteEcoSystemLocationVm>();
            hasData = false;
            var item = new SiteEcoSystemLocationVm
            {
                Location = "Plot Centre"
            };
            // Plot centre matches on a two-character "PC" prefix. The length check stops Substring
            // from throwing on a one-character code.
            var pc = SiteEcosystemLocations.FirstOrDefault(s => s.SiteDescriptionLocation.Length > 1 && s.SiteDescriptionLocation.Substring(0, 2) == "PC");

            if (pc != null)
            {
                item = GetSelVmFromSel(pc);
                hasData = true;
            }
            result.Add(item);

            var s2 = new SiteEcoSystemLocationVm
            {
                Location = "Site Two"
            };
            // Site two and site three match on the first character of the location code. Only the
            // first matching location in each case is used.
            var s2Sel = SiteEcosystemLocations.FirstOrDefault(s => s.SiteDescriptionLocation.Substring(0, 1) == "2");

            if (null != s2Sel)
            {
                s2 = GetSelVmFromSel(s2Sel);
                hasData = true;
            }
            result.Add(s2);

            var s3 = new SiteEcoSystemLocationVm
            {
                Location = "Site Three",
                IsNew = true
            };
            var s3Sel = SiteEcosystemLocations.FirstOrDefault(s => s.SiteDescriptionLocation.Substring(0, 1) == "3");

            if (null != s3Sel)
            {
                s3 = GetSelVmFromSel(s3Sel);
                hasData = true;
            }
            result.Add(s3);

            return result;
        }

        /// <summary>
        /// Maps a stored location to its report view model. The Location label comes from the
        /// code's first character: "2" gives Site Two, "3" gives Site Three, and anything else
        /// gives Plot Centre.
        /// </summary>
        private SiteEcoSystemLocationVm GetSelVmFromSel(SiteEcosystemLocation sel)
        {
            var loc = "Plot Centre";

            if (sel.SiteDescriptionLocation.Substring(0, 1) == "2")
            {
                loc = "Site Two";
            }

            if (sel.SiteDescriptionLocation.Substring(0, 1) == "3")
            {
                loc = "Site Three";
            }

            // The land cover classification is looked up in the cache by id. If none is found, a
            // blank classification is used so that L1 to L5 become empty strings instead of
            // failing on null.
            var lcl = LookupCache.LandCoverClassifications.FirstOrDefault(c => c.Id == sel.LandCoverClassificationId);

            if (lcl == null)
            {
                lcl = new LandCoverClassification
                {
                    Id = Guid.Empty,
                    LandBaseType = "",
                    LandCoverType = "",
                    LandscapePosition = "",
                    LandCoverComponent = "",
                    NonVegetatedCategory = ""
                };
            }

            // Null moisture and nutrient regimes become empty strings. L1 to L5 map, in order, to
            // land base type, land cover type, landscape position, land cover component and
            // non-vegetated category.
            var result = new SiteEcoSystemLocationVm
            {
                LandCoverClassificationId = sel.LandCoverClassificationId,
                SiteDescriptionLocation = sel.SiteDescriptionLocation,
                Location = loc,
                SMR = sel.SoilMoistureRegime ?? "",
                SNR = sel.SoilNutrientRegime ?? "",
                SiteSeriesPercentage = sel.SiteSeriesPercentage,
                L1 = lcl.LandBaseType,
                L2 = lcl.LandCoverType,
                L3 = lcl.LandscapePosition,
                L4 = lcl.LandCoverComponent,
                L5 = lcl.NonVegetatedCategory,
                Id = sel.Id
            };
            return result;
        }

        /// <summary>
        /// Fills parms, builds the report dataset, and returns NotPrinted, Cached, Printed or
        /// PrintError. In the non-print case the dataset is appended to datasetList.
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample, ReportManager.ReportParameters parms,
            IList<ReportManager.ReportDataset> datasetList)
        {
            var printStatus = ReportManager.PrintStatus.NotPrinted;
            XDocument myXDocument;
            XDocument schemaXml = new XDocument(
                new XElement("Rpt15SchemaSiteClassification")
            );
            // The active repository must be set before reading SiteWithSiteVisits, and Site must
            // be assigned here before MapBasedBec and the summary flags below read it.
            DomainProcessor.SetActiveRepository(sample.DatabasePath, true);
            Site = DomainProcessor.SiteWithSiteVisits;
            Global.SiteVisitId = siteVisitId;
            // First throws unless the loaded site has a visit with siteVisitId.
            var sv = Site.SiteVisits.First(x => x.Id == siteVisitId);
            var sampleType = sv.SitePurpose.ToString();
            parms.SampleType = sampleType;
            // Sample type and sample event names are built as the lookup description followed by
            // the code in parentheses, for example "Description (CODE)".
            parms.SampleTypeName = LookupCache.Description("SitePurposeType", sampleType) + " (" + sampleType + ")";
            var sampleIds = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
            parms.MeasurementNo = sampleIds.MeasurementNo;
            var sampleEventType = sv.Purpose.ToCode();
            parms.SampleEventName = LookupCache.Description("SiteVisitPurpose", sampleEventType) + " (" +
                                    sampleEventType + ")";
         
            var programCode = sample.Program;
            parms.ProgramName = LookupCache.Description("BusinessProgram", programCode);
           
            parms.ProjectName = Site.ProjectName;
            parms.ReportName = "Site Classification Report";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = sv.Comments;
              
            parms.PlotSampleNo = Site.SiteIdentifier.ToString();
            parms.DataSource = NOT_IMPLEMENTED; // Not Impl.
            parms.CreateUser = NOT_IMPLEMENTED; // Not Impl.
            ReportManager.SetCrewNames(parms);

            // Dates are formatted yyyy-MM-dd. A header without a start date yields
            // DateTime.MinValue's date rather than an empty string.
            parms.MeasurementDate = Global.VriHeaderVm(SiteVisitSequence.Current).StartDate?.ToString("yyyy-MM-dd") ?? DateTime.MinValue.ToString("yyyy-MM-dd");
            
            parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;
            var hasData = false;
           // BuildData's out flag becomes "GridVms:Y" or "GridVms:N".
           var sels =  BuildData(out hasData);
           parms.HasData = hasData ? "GridVms:Y" : "GridVms:N";

           var hasMapBec = !string.IsNullOrEmpty(Site?.BgcVariant);
           var hasObsBec = !string.IsNullOrEmpty(Site?.BgcPhase);
           var hasObserved = !string.IsNullOrEmpty(ObservedBec);
            var hasUniformity = !string.IsNullOrEmpty(PlotMeasurement?.SiteEcosystemDescription?.SiteUniformity);
            // A " Summary:Y" or " Summary:N" token is appended if any of the four summary checks
            // has text. For example, detail data plus a uniformity value gives "GridVms:Y
            // Summary:Y".
            parms.HasData = parms.HasData + " " + (hasMapBec | hasObsBec | hasObserved | hasUniformity ? "Summary:Y" : "Summary:N"); 
            _ = parms.HasData;
            // This is the nested serializable class, not the Schema dataset type used further
            // down. Every record carries ReportLink "1", the same value in all three sections.
            var xmlSchema = new Rpt15SchemaSiteClassification
            {
                Parms = parms,
                ReportData = new ReportData
                {
                    SiteVisitId = siteVisitId.ToString(),
                    PlotMeasurementId = PlotMeasurementId.ToString(),
                    ReportLink = "1"
                },
                SummaryData = new SummaryRec
                {
                    MapBasedBec = MapBasedBec,
                    ObservedBec = ObservedBec,
                    Uniformity = PlotMeasurement?.SiteEcosystemDescription?.SiteUniformity ?? "",
                    Skip = "N",
                    ReportLink = "1"
                },
                DetailsData = new List<DetailRec>()
            };

           
            // Because BuildData always returns three rows, three DetailRec entries are written,
            // including rows that hold only a location label.
            if (sels.Any())
            {
                foreach (var sel in sels)
                {
                    xmlSchema.DetailsData.Add(
                        new DetailRec
                        {
                            Location = sel.Location,
                            SoilMoistureRegime = sel.SMR,
                            SoilNutrientRegime = sel.SNR,
                            SiteSeriesPercentage = sel.SiteSeriesPercentage.ToString(),
                            L1 = sel.L1,
                            L2 = sel.L2,
                            L3 = sel.L3,
                            L4 = sel.L4,
                            L5 = sel.L5,
                            Skip = "N",
                            ReportLink = "1"
                        }
                    );
                }
            }

            // The object is serialized into memory, rewound to the start so the reader sees the
            // whole document, and loaded into an XDocument.
            XmlSerializer xs = new XmlSerializer(typeof(Rpt15SchemaSiteClassification));
            using var coliMs = new MemoryStream();
            xs.Serialize(coliMs, xmlSchema);
            coliMs.Seek(0, SeekOrigin.Begin);
            XmlReader xmlReader = XmlReader.Create(coliMs);
            myXDocument = XDocument.Load(xmlReader);
            xmlReader.Close();
            coliMs.Close();

            schemaXml = myXDocument;
            // The typed report dataset is read from that XML with ReadSchema mode.
            // EnforceConstraints is off, so the rows load without the dataset checking its
            // constraints.
            var ds = new Schema.Rpt15SchemaSiteClassification
            {
                EnforceConstraints = false
            };
            ds.ReadXml(schemaXml.CreateReader(), XmlReadMode.ReadSchema);
            // With a single argument, Path.Combine returns it unchanged, so the path is plain
            // concatenation and _ReportAssetPath must end with a separator.
            var path = Path.Combine(ReportManager._ReportAssetPath + @"rpt15SiteClassification.rpt");
            printStatus = ReportManager.PrintStatus.NotPrinted;
            // Any option other than Print caches a PDF dataset tagged "SITECLASS" for the caller
            // to produce later.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                printStatus = ReportManager.PrintStatus.Cached;
                datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, Site, ds, sampleIds, ReportManager.FileType.pdf, path,
                    "SITECLASS", siteVisitId, sampleType));
            }
            else
            {
                // If the report file is missing, nothing is printed and the status stays
                // NotPrinted. The using declaration disposes the report document on return.
                using var rptDoc = new ReportDocument();
                if (File.Exists(path))
                {
                    rptDoc.Load(path);
                    rptDoc.SetDataSource(ds);
                    printStatus = ReportManager.PrintCrystalReport(rptDoc, parms.ReportName) ?  ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
                }
            }
            return printStatus;
        }

        /// <summary>
        /// One detail row per location. With IsNullable set, a null property is serialized as an
        /// element marked xsi:nil instead of being left out.
        /// </summary>
        public class DetailRec
        {
            [XmlElement(IsNullable = true)]
            public string SoilMoistureRegime { get; set; }
            [XmlElement(IsNullable = true)]
            public string SoilNutrientRegime { get; set; }
            [XmlElement(IsNullable = true)]
            public string SiteSeriesPercentage { get; set; }
            [XmlElement(IsNullable = true)]
            public string L1 { get; set; }
            [XmlElement(IsNullable = true)]
            public string L2 { get; set; }
            [XmlElement(IsNullable = true)]
            public string L3 { get; set; }
            [XmlElement(IsNullable = true)]
            public string L4 { get; set; }
            [XmlElement(IsNullable = true)]
            public string L5 { get; set; }
            [XmlElement(IsNullable = true)]
            public string Location { get; set; }
            [XmlElement(IsNullable = true)]
            public string Skip { get; set; }
            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }

        /// <summary>
        /// Identifiers of the visit and ECO plot measurement the report was built from, as strings.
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
        /// Root object passed to XmlSerializer. Its element name and the names of its four sections
        /// are what the typed dataset reads.
        /// </summary>
        public class Rpt15SchemaSiteClassification
        {
            public List<DetailRec> DetailsData { get; set; }

            public ReportManager.ReportParameters Parms { get; set; }

            public ReportData ReportData { get; set; }

            public SummaryRec SummaryData { get; set; }
        }

        /// <summary>
        /// Single summary record holding the two BEC labels and the site uniformity text.
        /// </summary>
        public class SummaryRec
        {
            [XmlElement(IsNullable = true)]
            public string MapBasedBec { get; set; }
            [XmlElement(IsNullable = true)]
            public string ObservedBec { get; set; }
            [XmlElement(IsNullable = true)]
            public string Uniformity { get; set; }
            [XmlElement(IsNullable = true)]
            public string Skip { get; set; }
            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }
    }
}
