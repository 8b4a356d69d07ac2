/*
 * Builds the CWD transect report for one site visit, then either prints it or caches it for the
 * caller. RunReport points the domain processor at the sample's database and sets the global site
 * visit. It fills the report parameters from lookups, then copies transects, coarse woody debris
 * pieces, the small woody debris measurement and its tallies into the nested record classes as
 * formatted strings. That object graph is serialized with XmlSerializer, reloaded as an XDocument
 * and read into the Schema dataset. The dataset is then either added to the caller's dataset list
 * or bound to a Crystal Reports document and printed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Utility.DependencyInjection;
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.ViewModel.Model.Report;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Strings;


namespace SYDAFEN.BaseStation.UI.Report
{
    /// <summary>
    /// This class prints the CWD Transect report out.
    /// </summary>
    public class Report09CwdTransect
    {
        /// <summary>
        /// Passed as FormatLookups' includeCode argument so the field shows only the lookup
        /// description.
        /// </summary>
        private const bool NO_CODE = false;
        /// <summary>
        /// Text written into the DataSource and CreateUser report parameters.
        /// </summary>
        private const string NOT_IMPLEMENTED = "Not Impl.";

        /// <summary>
        /// Passed as includeCode so the field shows the code, a dash and the description.
        /// </summary>
        private const bool SHOW_CODE = true;

        /// <summary>
        /// Backing fields for the lazily resolved services below; each is filled from the Injector
        /// on the first read of its property and reused after that.
        /// </summary>
        private IDomainProcessor _domainProcessor;
        private IGlobal _global;
        private ILookupCache _lookupCache;

        #region Properties

        /// <summary>
        /// Copies the pieces into a new list, or returns an empty list when the CWD plot
        /// measurement or its collection is null, so callers never get null.
        /// </summary>
        private List<CoarseWoodyDebrisPiece> CoarseWoodyDebrisPieces
        {
            get { return CwdPlotMeasurement?.CoarseWoodyDebrisPieces?.ToList() ?? new List<CoarseWoodyDebrisPiece>(); }
        }

        /// <summary>
        /// Asks Global again on every read, for the current visit sequence; the data properties
        /// therefore depend on RunReport having set the repository and SiteVisitId first.
        /// </summary>
        private PlotMeasurement CwdPlotMeasurement
        {
            get { return Global.PlotMeasurementNoCreate(PlotMeasurementType.CWD, SiteVisitSequence.Current); }
        }
        private IDomainProcessor DomainProcessor
        {
            get { return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>()); }
        }

        private IGlobal Global
        {
            get { return _global ?? (_global = Injector.Resolve<IGlobal>()); }
        }

        private ILookupCache LookupCache
        {
            get { return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>()); }
        }

        /// <summary>
        /// With no SWD plot measurement this returns a new, empty measurement whose
        /// PlotMeasurementId is Guid.Empty, so the report still gets an SWD row with default ids.
        /// </summary>
        private SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement
        {
            get { return SwdPlotMeasurement == null ? new SmallWoodyDebrisMeasurement() { PlotMeasurementId = (SwdPlotMeasurement == null ? Guid.Empty : SwdPlotMeasurement.Id) } : SwdPlotMeasurement.SmallWoodyDebrisMeasurement; }
        }

        /// <summary>
        /// Empty list when the measurement or its tallies are null.
        /// </summary>
        private List<SmallWoodyDebrisTally> SmallWoodyDebrisTallies
        {
            get
            {
                return SmallWoodyDebrisMeasurement?.SmallWoodyDebrisTallies?.ToList() ?? new List<SmallWoodyDebrisTally>();
            }
        }
        /// <summary>
        /// Queried from Global on each read, like the CWD plot measurement.
        /// </summary>
        private PlotMeasurement SwdPlotMeasurement
        {
            get { return Global.PlotMeasurementNoCreate(PlotMeasurementType.SWD, SiteVisitSequence.Current); }
        }

        /// <summary>
        /// Builds a fresh list from Global on each read; RunReport reads it several times.
        /// </summary>
        private List<Transect> Transects { get { return Global.Transects().ToList(); } }
        #endregion
        #region Public Methods
        /// <summary>
        /// Returns an empty string for null, otherwise the value in the given .NET format; for
        /// example 12.34 with "N1" gives "12.3" in the current culture.
        /// </summary>
        public string FormatFloat(float? value, string code)
        {
            string result = string.Empty;
            if (value != null) result = (value ?? 0).ToString(code);
            return result;
        }
        /// <summary>
        /// Trims the code and looks up its description, treating a null description as empty. With
        /// code "3" and description "Sound", includeCode true gives "3-Sound" and false gives
        /// "Sound". With no description, true gives "3" and false gives "". Blank input gives "".
        /// </summary>
        public string FormatLookups(string value, string lookupName, bool includeCode)
        {
            string result = string.Empty;

            if (!string.IsNullOrWhiteSpace(value))
            {
                string code = value.Trim();
                string desc = (LookupCache.Description(lookupName, code) ?? "").Trim();
                result = includeCode ? code + (string.IsNullOrWhiteSpace(desc) ? "" : "-") : ""; 
                result += desc;
            }
            return result;
        }

        /// <summary>
        /// Returns Cached when the options are anything but Print, and Printed or PrintError after
        /// a print attempt. It stays NotPrinted when printing is asked for but the .rpt file is
        /// missing.
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample, ReportManager.ReportParameters parms, IList<ReportManager.ReportDataset> datasetList)
        {
            ReportManager.PrintStatus statusResult = ReportManager.PrintStatus.NotPrinted;
            XDocument xDoc;

            XDocument doc = new XDocument(new XElement("Rpt09SchemaCwdTransect"));

            // Must run before any data property is read, since those properties query Global
            // against the active repository and SiteVisitId.
            DomainProcessor.SetActiveRepository(sample.DatabasePath);
            Global.SiteVisitId = siteVisitId;
            Global.SiteNavigationVm(); // Ensure loaded

            // Load the data
            Site site = DomainProcessor.SiteWithSiteVisits;
            // First throws if the site has no visit with this id.
            SiteVisit siteVisitCheck = site.SiteVisits.First(x => x.Id == siteVisitId);

            // Scope Report Data and PARMS
            string sampleTypeCode;
            SiteVisitMap map;
            string visitPurposeCode, programCode;


            sampleTypeCode = siteVisitCheck.SitePurpose.ToString();
            parms.SampleType = sampleTypeCode;
            parms.SampleTypeName = LookupCache.Description("SitePurposeType", sampleTypeCode) + " (" + sampleTypeCode + ")";


            // The sample's map must contain this visit, because MeasurementNo is read from it
            // without a null check.
            map = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
            parms.MeasurementNo = map.MeasurementNo;

            visitPurposeCode = siteVisitCheck.Purpose.ToCode();
            parms.SampleEventName = LookupCache.Description("SiteVisitPurpose", visitPurposeCode) + " (" + visitPurposeCode + ")";
            programCode = sample.Program;
            parms.ProgramName = LookupCache.Description("BusinessProgram", programCode);
            parms.ProjectName = site.ProjectName;
            parms.ReportName = "CWD Transect Report";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = siteVisitCheck.Comments;

            parms.PlotSampleNo = site.SiteIdentifier.ToString();
            parms.DataSource = NOT_IMPLEMENTED;
            parms.CreateUser = NOT_IMPLEMENTED;
            ReportManager.SetCrewNames(parms);
            // A missing start date is formatted from DateTime.MinValue, giving "0001-01-01".
            parms.MeasurementDate = (Global.VriHeaderVm().StartDate ?? DateTime.MinValue).ToString("yyyy-MM-dd");

            // Get additional parameters passed in
            parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;
            // HasData lists which sections have rows, for example "transects:Y cwdpieces:n
            // swdmeasure:y". Each later section appends its own " name:y" or " name:n" part.
            parms.HasData = "transects:" + (Transects != null && Transects.Any()).ToYorN();


            Rpt09SchemaCwdTransect xmlData = new Rpt09SchemaCwdTransect() { Parms = parms };

            xmlData.ReportData = new ReportData() { SiteVisitId = siteVisitId.ToString() };

            // An empty string, not null, when the plot measurement does not exist.
            xmlData.ReportData.CwdPlotMeasurementId = CwdPlotMeasurement?.Id.ToString() ?? "";
            xmlData.ReportData.SwdPlotMeasurementId = SwdPlotMeasurement?.Id.ToString() ?? "";

            // The lists start empty and are filled below; SwdMeasurementData stays null unless the
            // SWD section sets it.
            xmlData.TransectData = new List<TransectRec>();
            xmlData.CwdPiecesData = new List<CoarseWoodyDebrisPiecesRec>();
            xmlData.MeasurementTallies = new List<SmallWoodyDebrisMeasurementTallyRec>();

            // TRANSECT
            if (Transects != null && Transects.Any())
            {
                // One record per transect, marked Skip "N". Length uses "N1" and the other numbers
                // their default format, and TransectType shows only its description.
                foreach (Transect item in Transects)
                {
                    xmlData.TransectData.Add(new TransectRec()
                    {
                        Azimuth = item.Azimuth.ToString(),
                        Comments = item.Comments,
                        CwdObservedLength = item.CwdObservedLength.ToString(),
                        Length = item.Length.ToString("N1"),
                        SubstrateObservedLength = item.SubstrateObservedLength.ToString(),
                        SiteVisitIdId = siteVisitId.ToString(),
                        SwdObservedLength = item.SwdObservedLength.ToString(),
                        TransectType = FormatLookups(item.TransectType, "TransectType", NO_CODE),
                        TransectId = item.Id.ToString(),
                        Skip = "N"
                    });
                }
            }
            else
            {
                // Without transects a single row of single spaces marked Skip "Y" is added, so the
                // transect table always has at least one row.
                xmlData.TransectData.Add(new TransectRec()
                {
                    Azimuth = " ",
                    Comments = " ",
                    CwdObservedLength = " ",
                    Length = " ",
                    SubstrateObservedLength = " ",
                    SiteVisitIdId = " ",
                    SwdObservedLength = " ",
                    TransectType = " ",
                    TransectId = " ",
                    Skip = "Y"
                });
            }

            
            // CoarseWoodyDebrisPiece
            if (CoarseWoodyDebrisPieces != null && CoarseWoodyDebrisPieces.Any())
            {
                // Unlike transects, an empty piece list adds no placeholder row, only the "n"
                // flag.
                xmlData.Parms.HasData += " cwdpieces:y";
                foreach (CoarseWoodyDebrisPiece item in CoarseWoodyDebrisPieces)
                {
                    // Decay classes, shape and species show code and description, while the YesNo
                    // fields show the description only. The nullable SoundWoodPercent and
                    // TiltAngle become empty strings.
                    xmlData.CwdPiecesData.Add(new CoarseWoodyDebrisPiecesRec()
                    {
                        AtTransectDecayClass = FormatLookups(item.AtTransectDecayClass, "DecayClass", SHOW_CODE),
                        Depth = FormatFloat(item.Depth, "N1"),
                        DiameterOrHorizontalLength = FormatFloat(item.DiameterOrHorizontalLength, "N1"),
                        EntirePieceDecayClass = FormatLookups(item.EntirePieceDecayClass, "DecayClass", SHOW_CODE),
                        IsMerchantable = FormatLookups(item.IsMerchantable, "YesNo", NO_CODE),
                        Length = FormatFloat(item.Length, "N1"),
                        PlotMeasurementId = item.PlotMeasurementId.ToString(),
                        SequenceNumber = item.SequenceNumber.ToString(),
                        Shape = FormatLookups(item.Shape, "PieceShape", SHOW_CODE),
                        Species = FormatLookups(item.Species, "Species", SHOW_CODE),
                        SoundWoodPercent = item.SoundWoodPercent?.ToString() ?? "",
                        TransectId = item.TransectId.ToString(),
                        WasLikelyRemoved = FormatLookups(item.WasLikelyRemoved, "YesNo", NO_CODE),
                        TiltAngle = item.TiltAngle?.ToString() ?? "",
                        Skip = "N"
                    });
                }
            }
            else
            {
                xmlData.Parms.HasData += " cwdpieces:n";
            }

            // SWDMEASUREMENT
            if (SmallWoodyDebrisMeasurement != null)
            {
                // The SmallWoodyDebrisMeasurement property builds an empty measurement when the
                // SWD plot measurement is absent, so this branch still runs in that case.
                xmlData.Parms.HasData += " swdmeasure:y";
                xmlData.SwdMeasurementData = new SmallWoodyDebrisMeasurementRec
                {
                    SmallWoodyDebrisMeasurementId = SmallWoodyDebrisMeasurement.Id.ToString(),
                    DecayClass = FormatLookups(SmallWoodyDebrisMeasurement.DecayClass, "DecayClass", SHOW_CODE),
                    PlotMeasurementId = SmallWoodyDebrisMeasurement.PlotMeasurementId.ToString(),
                    Skip = "N"
                };
            }

            // SWDMEASUREMENTTALLIES
            if (SmallWoodyDebrisTallies != null && SmallWoodyDebrisTallies.Any())
            {
                // An empty tally list appends nothing to HasData. TransectId is not set on these
                // records, so it serializes as a nil element.
                xmlData.Parms.HasData += " swdtallies:y";
                foreach (SmallWoodyDebrisTally item in SmallWoodyDebrisTallies)
                {
                    xmlData.MeasurementTallies.Add(new SmallWoodyDebrisMeasurementTallyRec()
                    {
                        Class = FormatLookups(item.Class, "SmallWoodyDebrisClass", SHOW_CODE),
                        PieceCount = item.PieceCount.ToString(),
                        SmallWoodyDebrisMeasurementId = item.SmallWoodyDebrisMeasurementId.ToString(),
                        Skip = "N"
                    });
                }
            }

            // Now transform to desired Schema
            XmlSerializer xSer = new XmlSerializer(typeof(Rpt09SchemaCwdTransect));
            // The graph is written to memory and the stream rewound to position 0 so the reader
            // starts at the root element.
            var ms = new MemoryStream();
            xSer.Serialize(ms, xmlData);
            ms.Seek(0, SeekOrigin.Begin);
            XmlReader reader = XmlReader.Create(ms);
            // The loaded document replaces the empty placeholder document created at the start of
            // the method.
            xDoc = XDocument.Load(reader);
            reader.Close();
            ms.Close();

            doc = xDoc;

            // With constraints off, rows whose keys or relations do not satisfy the dataset schema
            // still load instead of throwing.
            Schema.Rpt09SchemaCwdTransect dsRpt = new Schema.Rpt09SchemaCwdTransect()
            {
                EnforceConstraints = false
            };
            dsRpt.ReadXml(doc.CreateReader(), XmlReadMode.ReadSchema);


            // Path.Combine with one argument returns it unchanged, so _ReportAssetPath must
            // already end with a directory separator.
            String reportFile = Path.Combine(ReportManager._ReportAssetPath + "rpt09CwdTransect.rpt");
            statusResult = ReportManager.PrintStatus.NotPrinted;

            // Any option other than Print hands the dataset to the caller as a PDF entry in
            // datasetList instead of printing here.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                statusResult = ReportManager.PrintStatus.Cached;
                datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, site, dsRpt, map, ReportManager.FileType.pdf, reportFile, "CWDTRANSECT", siteVisitId, sampleTypeCode));
            }
            else
            {
                using ReportDocument Report = new ReportDocument();

                // If the report file is missing, nothing is printed and the status stays
                // NotPrinted.
                if (File.Exists(reportFile))
                {
                    Report.Load(reportFile);
                    Report.SetDataSource(dsRpt);
                    statusResult = ReportManager.PrintCrystalReport(Report, parms.ReportName) ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
                }
            }
            return statusResult;

        }


        #endregion

        #region Internal Classes
        /// <summary>
        /// Each record class uses only string properties marked IsNullable. A null value is
        /// therefore written as an element marked xsi:nil instead of being left out, and element
        /// names match the property names the dataset reads.
        /// </summary>
        public class CoarseWoodyDebrisPiecesRec
        {
            [XmlElement(IsNullable = true)]
            public string AtTransectDecayClass { get; set; }

            [XmlElement(IsNullable = true)]
            public string Depth { get; set; }

            [XmlElement(IsNullable = true)]
            public string DiameterOrHorizontalLength { get; set; }

            [XmlElement(IsNullable = true)]
            public string EntirePieceDecayClass { get; set; }

            [XmlElement(IsNullable = true)]
            public string IsMerchantable { get; set; }

            [XmlElement(IsNullable = true)]
            public string Length { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotMeasurementId { get; set; }

            [XmlElement(IsNullable = true)]
            public string SequenceNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string Shape { get; set; }

            [XmlElement(IsNullable = true)]
            public string TransectId { get; set; }

            [XmlElement(IsNullable = true)]
            public string WasLikelyRemoved { get; set; }

            [XmlElement(IsNullable = true)]
            public string Skip { get; set; }

            [XmlElement(IsNullable = true)]
            public string SoundWoodPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string Species { get; set; }

            [XmlElement(IsNullable = true)]
            public string TiltAngle { get; set; }
        }

        /// <summary>
        /// Ids that identify the visit and its CWD and SWD plot measurements in the report.
        /// </summary>
        public class ReportData
        {
            [XmlElement(IsNullable = true)]
            public string SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)]
            public string CwdPlotMeasurementId { get; set; }

            [XmlElement(IsNullable = true)]
            public string SwdPlotMeasurementId { get; set; }
        }
        /// <summary>
        /// The root object that XmlSerializer writes. Its class name becomes the root element name,
        /// which matches the name of the Schema dataset type it is read into.
        /// </summary>
        public class Rpt09SchemaCwdTransect
        {
            public List<CoarseWoodyDebrisPiecesRec> CwdPiecesData { get; set; }
            public List<SmallWoodyDebrisMeasurementTallyRec> MeasurementTallies { get; set; }
            public ReportManager.ReportParameters Parms { get; set; }
            public ReportData ReportData { get; set; }
            public SmallWoodyDebrisMeasurementRec SwdMeasurementData { get; set; }
            public List<TransectRec> TransectData { get; set; }
        }

        /// <summary>
        /// Single SWD measurement row; Skip is always "N" when it is filled.
        /// </summary>
        public class SmallWoodyDebrisMeasurementRec
        {
            [XmlElement(IsNullable = true)]
            public string SmallWoodyDebrisMeasurementId { get; set; }

            [XmlElement(IsNullable = true)]
            public string DecayClass { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotMeasurementId { get; set; }

            [XmlElement(IsNullable = true)]
            public string Skip { get; set; }
        }

        /// <summary>
        /// One row per SWD tally class with its piece count.
        /// </summary>
        public class SmallWoodyDebrisMeasurementTallyRec
        {
            [XmlElement(IsNullable = true)]
            public string Class { get; set; }

            [XmlElement(IsNullable = true)]
            public string PieceCount { get; set; }

            [XmlElement(IsNullable = true)]
            public string SmallWoodyDebrisMeasurementId { get; set; }

            [XmlElement(IsNullable = true)]
            public string TransectId { get; set; }

            [XmlElement(IsNullable = true)]
            public string Skip { get; set; }
        }

        /// <summary>
        /// One row per transect. Skip "Y" marks the blank placeholder row written when the visit
        /// has no transects.
        /// </summary>
        public class TransectRec
        {
            [XmlElement(IsNullable = true)]
            public string Azimuth { get; set; }

            [XmlElement(IsNullable = true)]
            public string TransectId { get; set; }

            [XmlElement(IsNullable = true)]
            public string TransectType { get; set; }

            [XmlElement(IsNullable = true)]
            public string Comments { get; set; }

            [XmlElement(IsNullable = true)]
            public string CwdObservedLength { get; set; }

            [XmlElement(IsNullable = true)]
            public string Length { get; set; }

            [XmlElement(IsNullable = true)]
            public string SubstrateObservedLength { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteVisitIdId { get; set; }

            [XmlElement(IsNullable = true)]
            public string Skip { get; set; }

            [XmlElement(IsNullable = true)]
            public string SwdObservedLength { get; set; }
        }
        #endregion
    }
}
