/*
 * Builds the shrubs report for one site visit and either queues it for later output or prints it
 * through Crystal Reports. RunReport sets the active repository and fills the shared
 * ReportParameters from site, visit and lookup data. It then reads the current SHRUBT plot
 * measurement from Global and turns its shrub tallies into detail nodes. The node graph is
 * serialized with XmlSerializer, reloaded as XML and read into the typed Schema dataset used as
 * the report's data source. PlotMeasurement, and GridVms built on it, call Global on every access
 * rather than caching.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using CrystalDecisions.Shared;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.BaseStation.UI.Report.Schema;
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.ViewModel.Model.Report;
using System.IO.Compression;

namespace SYDAFEN.BaseStation.UI.Report
{
    public class Report14Shrubs
    {
        /// <summary>
        /// Selects code-plus-description for species and status; the basal diameter class passes
        /// false literally instead.
        /// </summary>
        private const bool SHOW_CODE = true;
        private const bool NO_CODE = false;
        private const string NOT_IMPLEMENTED = "Not Impl.";

        private IDomainProcessor _domainProcessor;

        /// <summary>
        /// Resolved from Injector on first access and kept in _domainProcessor; Global and
        /// LookupCache follow the same pattern.
        /// </summary>
        private IDomainProcessor DomainProcessor
        {
            get
            {
                return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());
            }
        }

        private IGlobal _global;

        private IGlobal Global
        {
            get
            {
                return _global ?? (_global = Injector.Resolve<IGlobal>());
            }
        }

        /// <summary>
        /// Never null: returns an empty list when there is no SHRUBT measurement, otherwise a fresh
        /// copy of its ShrubTallies. Each access therefore re-reads Global and allocates a new
        /// list.
        /// </summary>
        protected List<ShrubTally> GridVms
        {
            get
            {
                return PlotMeasurement == null ? new List<ShrubTally>() : PlotMeasurement.ShrubTallies.ToList();
            }
        }

        private ILookupCache _lookupCache;

        private ILookupCache LookupCache
        {
            get { return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>()); }
        }

        protected PlotMeasurement PlotMeasurement
        {
            get
            {
                return Global.PlotMeasurement(PlotMeasurementType.SHRUBT, SiteVisitSequence.Current);
            }
        }

        /// <summary>
        /// Guid.Empty when no SHRUBT measurement exists.
        /// </summary>
        private Guid PlotMeasurementId
        {
            get
            {
                return PlotMeasurement == null ? Guid.Empty : PlotMeasurement.Id;
            }
        }

        /// <summary>
        /// Trims the value and looks up its description in lookupName, treating a null description
        /// as empty. With includeCode it gives "code-description", or the bare code if the
        /// description is blank; otherwise only the description. Example: "03" with no description
        /// yields "03" with includeCode and "" without; blank or null input yields "".
        /// </summary>
        public string FormatLookups(string value, string lookupName, bool includeCode)
        {
            var formattedValue = string.Empty;
            if (!string.IsNullOrWhiteSpace(value))
            {
                var trimmedValue = value.Trim();
                var desc = (LookupCache.Description(lookupName, trimmedValue)??"").Trim();
                formattedValue = includeCode ? (trimmedValue + (string.IsNullOrWhiteSpace(desc) ? "" : "-")) : "";
                formattedValue += desc;
            }

            return formattedValue;
        }

        /// <summary>
        /// Create/Run the report based on parameters.
        /// </summary>
        /// <param name="siteVisitId">The site visit id from the list</param>
        /// <param name="sample">The sample being used/worked with</param>
        /// <param name="parms">The report parameters</param>
        /// <param name="datasetList">The list to add the dataset to if printing, otherwise displays the report</param>
        /// <returns></returns>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample, ReportManager.ReportParameters parms,
            IList<ReportManager.ReportDataset> datasetList)
        {
            var retStatus = ReportManager.PrintStatus.NotPrinted;
            var xml = new XDocument(new XElement("Rpt14SchemaShrubs"));

            // The repository is switched to the sample's database before the site is read from
            // DomainProcessor.
            DomainProcessor.SetActiveRepository(sample.DatabasePath);
            // Set before PlotMeasurement and VriHeaderVm are read from Global, and copied back
            // into parms.SiteVisitId at the end of the setup.
            Global.SiteVisitId = siteVisitId;
            var site = DomainProcessor.SiteWithSiteVisits;
            // First throws if no visit matches; this setup is outside the try, so such exceptions
            // reach the caller rather than becoming PrintError.
            var siteVisit = site.SiteVisits.First(x => x.Id == siteVisitId);
            var purposeType = siteVisit.SitePurpose.ToString();
            parms.SampleType = purposeType;
            // Shown as "description (code)"; the sample event name below uses the same form.
            parms.SampleTypeName = LookupCache.Description("SitePurposeType", purposeType) + " (" + purposeType + ")";
            var map = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
            parms.MeasurementNo = map.MeasurementNo;
            var purpose = siteVisit.Purpose.ToCode();
            parms.SampleEventName = LookupCache.Description("SiteVisitPurpose", purpose) + " (" + purpose + ")";
            var program = sample.Program;
            parms.ProgramName = LookupCache.Description("BusinessProgram", program);
            parms.ProjectName = site.ProjectName;
            parms.ReportName = "Shrubs Report";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = siteVisit.Comments;
            parms.PlotSampleNo = site.SiteIdentifier.ToString();
            parms.DataSource = NOT_IMPLEMENTED;
            parms.CreateUser = NOT_IMPLEMENTED;
            ReportManager.SetCrewNames(parms);
            // A null start date formats as "0001-01-01" via DateTime.MinValue.
            parms.MeasurementDate = (Global.VriHeaderVm(SiteVisitSequence.Current).StartDate??DateTime.MinValue).ToString("yyyy-MM-dd");
            parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;
            try
            {
                // Here HasData is a two-part text. For example, a measurement with no tallies
                // gives "summary:y gridvms:n", and no measurement gives "summary:n gridvms:n"
                // because GridVms is then empty.
                parms.HasData =  (PlotMeasurement !=null ? "summary:y" : "summary:n" ) + " " 
                    + ( GridVms != null && GridVms.Any() ? "gridvms:y" : "gridvms:n" );


                // MeasurementStatus falls back to "Skipped" when there is no SHRUBT measurement;
                // every node carries ReportLink "1".
                var report = new Rpt14SchemaShrubs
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
                        MeasurementStatus = PlotMeasurement != null ? PlotMeasurement.MeasurementStatus : "Skipped",
                        Skip = "N",
                        ReportLink = "1"
                    },
                    DetailsData = new List<DetailRec>()
                };

                if (GridVms != null && GridVms.Any())
                {
                    foreach (var detail in GridVms)
                    {
                        // A tally is dropped only when species, extance and basal diameter class
                        // are all blank and Frequency is null or not positive. For example, a row
                        // with only Frequency 2 is kept, while one with Frequency 0 and nothing
                        // else is skipped.
                        if ( string.IsNullOrWhiteSpace(detail.Species) && string.IsNullOrWhiteSpace(detail.Extance)
                                && string.IsNullOrWhiteSpace(detail.BasalDiameterClass) 
                                      && (detail.Frequency ?? 0) <= 0 )
                            continue;
                        // BdClass uses includeCode false, so a class with no lookup description
                        // prints empty; a null Frequency becomes an empty string through Nullable
                        // ToString.
                        report.DetailsData.Add(new DetailRec
                        {
                            Number = detail.Number.ToString(),
                            Species = FormatLookups(detail.Species, "Species", SHOW_CODE),
                            Status = FormatLookups(detail.Extance, "ShrubExtance", SHOW_CODE),
                            BdClass = FormatLookups(detail.BasalDiameterClass, "BasalDiameterClass", false),
                            Frequency = detail.Frequency.ToString(),
                            Skip = "N",
                            ReportLink = "1"
                        });
                    }
                }

                //  Serialize/deserialize the data as phase 1 of creating a dataset
                XmlSerializer serializer = new XmlSerializer(typeof(Rpt14SchemaShrubs));
                MemoryStream memoryStream = new MemoryStream();

                serializer.Serialize(memoryStream, report);
                // Rewinding to the start lets XmlReader read the document just written.
                memoryStream.Seek(0, SeekOrigin.Begin);

                XmlReader reader = XmlReader.Create(memoryStream);
                xml = XDocument.Load(reader);
                reader.Close();
                memoryStream.Close();
            }
            catch (Exception e)
            {
                // Only errors from building and serializing the data land here; they are logged
                // and PrintError is returned before the dataset or datasetList is touched.
                Log.Error("Report14: Shrubs Error Constructing Xml Data", e);
                return ReportManager.PrintStatus.PrintError;
            }

            //  Now create/populate the dataset parameter
            var shrubsSchema = new Schema.Rpt14SchemaShrubs
            {
                /***********************************************************************
                 * Note:  The EnforceConstraints property controls whether constraint rules are
                 *        followed on this dataset. Using this special feature should be done with
                 *        care since you can put the dataset into a state that will cause errors
                 *        if additional data is added incorrectly. This is useful if the data you
                 *        add is known to be correct and you'd prefer one faster performance for
                 *        loading large volumes.
                 ***********************************************************************/
                EnforceConstraints = false
            };
            // Schema.Rpt14SchemaShrubs is qualified because the nested class of the same name
            // hides it inside Report14Shrubs. ReadXml fills its tables by element name, so
            // renaming a node-class property changes which element the dataset receives.
            shrubsSchema.ReadXml(xml.CreateReader(), XmlReadMode.ReadSchema);

            // The file name is concatenated onto ReportManager._ReportAssetPath; with a single
            // argument, Path.Combine returns that string unchanged.
            string reportFile = Path.Combine(ReportManager._ReportAssetPath + "rpt14Shrubs.rpt");

            //  Now print the report
            retStatus = ReportManager.PrintStatus.NotPrinted;
            // Non-Print options cache the dataset under "SHRUBS" and return Cached; only Print
            // renders immediately.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                //  Just need to collect the dataset for later printing
                retStatus = ReportManager.PrintStatus.Cached;
                datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, site, shrubsSchema, 
                    map, ReportManager.FileType.pdf, reportFile, "SHRUBS", siteVisitId, purposeType));
            }
            else
            {
                // Disposed when the method returns; if the .rpt file does not exist, the result
                // stays NotPrinted.
                using var report = new ReportDocument();
                if (File.Exists(reportFile))
                {
                    report.Load(reportFile);
                    report.SetDataSource(shrubsSchema);

                    retStatus = ReportManager.PrintCrystalReport(report, parms.ReportName) ? 
                        ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
                }
            }

            return retStatus;
        }

        /// <summary>
        /// Root object for XmlSerializer; its class name becomes the root element, matching the
        /// initial xml document.
        /// </summary>
        public class Rpt14SchemaShrubs
        {
            public List<DetailRec> DetailsData { get; set; }
            public ReportManager.ReportParameters Parms { get; set; }
            public ReportData ReportData { get; set; }
            public SummaryRec SummaryData { get; set; }
        }

        #region NodeClasses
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
        /// MeasurementStatus comes from the SHRUBT measurement or "Skipped"; IsNullable writes a
        /// null as an xsi:nil element instead of omitting it.
        /// </summary>
        public class SummaryRec
        {
            [XmlElement(IsNullable = true)]
            public string MeasurementStatus { get; set; }
            [XmlElement(IsNullable = true)]
            public string Skip { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }

        /// <summary>
        /// One node per kept tally; Number and Frequency are stored as strings, and species and
        /// status carry the FormatLookups text.
        /// </summary>
        public class DetailRec
        {
            [XmlElement(IsNullable = true)]
            public string Species { get; set; }

            [XmlElement(IsNullable = true)]
            public string Status { get; set; }

            [XmlElement(IsNullable = true)]
            public string BdClass { get; set; }

            [XmlElement(IsNullable = true)]
            public string Frequency { get; set; }

            [XmlElement(IsNullable = true)]
            public string Number { get; set; }

            [XmlElement(IsNullable = true)]
            public string Skip { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }
        #endregion NodeClasses
    }
}
