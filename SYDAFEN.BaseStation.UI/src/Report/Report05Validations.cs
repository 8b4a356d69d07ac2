/*
 * Builds the validation-errors or quality-assurance report for one site visit. RunReport points
 * the domain processor at the sample's database and fills the shared ReportParameters from the
 * site, the visit and the lookup cache. It then selects validation results by error type,
 * serializes the parameters and results with XmlSerializer into an XDocument, and loads that into
 * the typed report DataSet. Finally it either queues the DataSet in datasetList for PDF output or
 * prints it at once through a Crystal Reports document. Services are resolved from the Injector on
 * first use and kept in fields for the life of the instance.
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
    public class Report05Validations 
    {
        #region Fields

        private IDomainProcessor _domainProcessor;
        private IGlobal _global;
        private SYDAFEN.Common.Domain.LookUp.ILookupCache _lookupCache;
        /// <summary>
        /// Holds a copy of Global.ValidationResults made by ToList on first access, so later
        /// changes to the global collection are not seen by this instance.
        /// </summary>
        private List<ValidationResult> _validationResults;
        /// <summary>
        /// Written into the DataSource and CreateUser report parameters.
        /// </summary>
        private const string NOT_IMPLEMENTED = "Not Impl.";

        #endregion

        #region Properties

        /// <summary>
        /// Resolved from the Injector on the first read and reused afterwards; Global and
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

        private SYDAFEN.Common.Domain.LookUp.ILookupCache LookupCache
        {
            get
            {
                return _lookupCache ??
                       (_lookupCache = Injector.Resolve<SYDAFEN.Common.Domain.LookUp.ILookupCache>());
            }
        }

        private List<ValidationResult> ValidationResults
        {
            get
            {
                // Falls back to an empty list when Global.ValidationResults is null, so the
                // filtering in RunReport never works on null.
                return _validationResults ??
                    (_validationResults = Global.ValidationResults?.ToList() ?? new List<ValidationResult>());
            }
        }


        #endregion

        /// <summary>
        /// Returns PrintError if building the XML throws, and Cached when the dataset is queued.
        /// When printing, it returns Printed or PrintError from the print attempt, or NotPrinted if
        /// the report file does not exist. ShowQualityAssurance picks the QA results, the QA title
        /// and the QAVAL tag; otherwise the errors title and the ERRORVAL tag are used.
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample, ReportManager.ReportParameters parms, IList<ReportManager.ReportDataset> datasetList, bool ShowQualityAssurance)
        {
            var printStatus = ReportManager.PrintStatus.NotPrinted;
            XDocument document;
            // Only a starting value; it is replaced by the serialized document, and the method
            // returns before using it if serialization throws.
            var doc = new XDocument(new XElement("Rpt05SchemaValidationErrors"));

            #region Get Model

            (DomainProcessor as IMultiRepositoryProcessor<IDomainRepository>).SetActiveRepository(
                    sample.DatabasePath);
            // Global.SiteVisitId is read back below to fill parms.SiteVisitId, so it is set before
            // that read.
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

            parms.ReportName = ShowQualityAssurance ? "Quality Assurance Report" : "Validation Errors Report";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = selectedSiteVisit.Comments;
            parms.PlotSampleNo = site.SiteIdentifier.ToString();
            parms.DataSource = NOT_IMPLEMENTED;
            parms.CreateUser = NOT_IMPLEMENTED;
            ReportManager.SetCrewNames(parms);
            parms.MeasurementDate =
                (Global.VriHeaderVm(SiteVisitSequence.Current).StartDate ?? DateTime.MinValue).ToString("yyyy-MM-dd");
            parms.SiteVisitId = (Global.SiteVisitId ?? Guid.Empty);

                // ErrorTypeByte is compared with the ErrorType members cast to byte. QA mode keeps
                // only QualityAssurance entries, while the errors report keeps Error, Fatal and
                // Warning entries.
                var validationResults =
                    (ShowQualityAssurance
                        ? ValidationResults.Where(x =>
                                x.ErrorTypeByte == (byte)ErrorType.QualityAssurance)
                            .ToList()
                        : ValidationResults.Where(x =>
                            x.ErrorTypeByte == (byte)ErrorType.Error ||
                            x.ErrorTypeByte == (byte)ErrorType.Fatal ||
                            x.ErrorTypeByte == (byte)ErrorType.Warning)
                               .ToList());

                // HasData is taken before the filler row below is added, so it reflects only the
                // real results, in its Y/N form.
                parms.HasData = validationResults.Any().ToYorN();
                if (!validationResults.Any())
                {
                    // with no data we still need one row to build the table
                    validationResults.Add(new ValidationResult()
                    {
                        Message = "x99x",
                        ErrorTypeByte = (byte)ErrorType.Error
                    });

                }
            #endregion

            string reportFilePath;
            try
            {
                var rpt05Validations = new Rpt05SchemaValidationErrors
                {
                    Parms = parms,
                    ValidationResults = validationResults
                };

                var xmlSerializer = new XmlSerializer(typeof(Rpt05SchemaValidationErrors));
                // The serialized XML is written into this stream and then read back as an
                // XDocument for the typed DataSet.
                var memoryStream = new MemoryStream();

                xmlSerializer.Serialize(memoryStream, rpt05Validations);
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
                Log.Error("Report05: Validation/QA Errors Report Error Constructing Xml Data", ex1);
                return ReportManager.PrintStatus.PrintError;
            }

            var ds = new Schema.Rpt05SchemaValidationErrors();
            // Turning constraints off lets the rows from the XML load without the DataSet checking
            // its keys and relations.
            ds.EnforceConstraints = false;

            // ReadSchema reads any inline schema and loads the XML elements into the DataSet's
            // tables.
            ds.ReadXml(doc.CreateReader(), System.Data.XmlReadMode.ReadSchema);
            // Marks all the loaded rows as Unchanged.
            ds.AcceptChanges();
            reportFilePath = Path.Combine(ReportManager._ReportAssetPath + "rpt05Validations.rpt");
            printStatus = ReportManager.PrintStatus.NotPrinted;
            // Any option other than Print defers output. The DataSet is wrapped with its report
            // path and tag and appended to datasetList.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                printStatus = ReportManager.PrintStatus.Cached;
                datasetList.Add(ReportManager.ReportDataset.Make(parms,  sample, site, ds,
                    newMap, ReportManager.FileType.pdf, reportFilePath, ShowQualityAssurance ? "QAVAL" : "ERRORVAL", siteVisitId, sampleType.ToString()));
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
                    printStatus = (ReportManager.PrintCrystalReport(rpt, parms.ReportName)) ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
                }
            }

            return printStatus;
        }

        #region Serialization Classes



        /// <summary>
        /// Root type given to XmlSerializer; its property names become the element names that the
        /// DataSet reads.
        /// </summary>
        public class Rpt05SchemaValidationErrors
        {
            public ReportManager.ReportParameters Parms { get; set; }
            public List<ValidationResult> ValidationResults { get; set; }
        }

        #endregion
    }

}
