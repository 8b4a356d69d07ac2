/*
 * Builds the herb-and-moss report for one site visit and either queues it for later output or
 * sends it straight to Crystal Reports printing. RunReport first points the domain processor at
 * the sample's database and fills the shared ReportParameters object from site, visit and lookup
 * data. It then copies the current HAM plot items and layer summary from Global into the nested
 * node classes. That object graph is serialized with XmlSerializer, reloaded as XML and read into
 * the typed Schema dataset, which becomes the report's data source. Global, DomainProcessor and
 * LookupCache are resolved lazily from Injector and reused by every step.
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
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.ViewModel.Model.Report;

namespace SYDAFEN.BaseStation.UI.Report
{
    public class Report13HerbAndMoss
    {
        /// <summary>
        /// Passed as includeCode to FormatLookups so species show as code plus description.
        /// </summary>
        private const bool SHOW_CODE = true;
        private const bool NO_CODE = false;
        private const string NOT_IMPLEMENTED = "Not Impl.";

        private IDomainProcessor _domainProcessor;

        /// <summary>
        /// Resolved from Injector on first access and kept in _domainProcessor, so later calls
        /// reuse the same instance.
        /// </summary>
        private IDomainProcessor DomainProcessor
        {
            get
            {
                return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());
            }
        }

        private IGlobal _global;

        /// <summary>
        /// Same lazy resolve-and-cache pattern as DomainProcessor.
        /// </summary>
        private IGlobal Global
        {
            get
            {
                return _global ?? (_global = Injector.Resolve<IGlobal>());
            }
        }

        /// <summary>
        /// Not cached: each access asks Global again for the HAM items of the current visit
        /// sequence, so the three reads in RunReport each repeat the call.
        /// </summary>
        private IdSelfTrackingCollection<VegetativePlotItemVm> GridVms
        {
            get
            {
                return Global.VegetativePlotItemVms(PlotMeasurementType.HAM, SiteVisitSequence.Current);
            }
        }

        private ILookupCache _lookupCache;
        private ILookupCache LookupCache
        {
            get { return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>()); }
        }

        private PlotMeasurement PlotMeasurement
        {
            get
            {
                return Global.PlotMeasurement(PlotMeasurementType.HAM, SiteVisitSequence.Current);
            }
        }

        /// <summary>
        /// Falls back to Guid.Empty when Global has no HAM measurement, so ReportData always gets a
        /// value.
        /// </summary>
        private Guid PlotMeasurementId
        {
            get { return PlotMeasurement?.Id ?? Guid.Empty; }
        }

        /// <summary>
        /// Also uncached; when it returns null, every SummaryRec percentage below becomes null and
        /// is written as a nil element.
        /// </summary>
        private VegetativeLayerSummaryVm SummaryVm
        {
            get
            {
                return Global.VegetativeLayerSummaryVm(PlotMeasurementType.HAM, SiteVisitSequence.Current);
            }
        }

        /// <summary>
        /// Turns a lookup code into display text. The value is trimmed and its description is
        /// fetched from lookupName and trimmed, with a null description counting as empty. With
        /// includeCode the result is "code-description", or just the code when there is no
        /// description; without it, only the description, which may be empty. Example: " X1 " with
        /// description "Foo" gives "X1-Foo" when includeCode is true and "Foo" when false; a null
        /// or blank value returns "".
        /// </summary>
        public string FormatLookups(string value, string lookupName, bool includeCode)
        {
            var formattedValue = "";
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
            // Reset to NotPrinted again before the print branch; the only early return is
            // PrintError when building the XML fails.
            var retStatus = ReportManager.PrintStatus.NotPrinted;
            // Initial document with the root name XmlSerializer gives Rpt13SchemaHerbAndMoss; it
            // is replaced by the serialized report in the try block.
            var xml = new XDocument(new XElement("Rpt13SchemaHerbAndMoss"));

            // The active repository is switched to the sample's database before any site or visit
            // data is read from DomainProcessor.
            DomainProcessor.SetActiveRepository(sample.DatabasePath);
            // Set before any Global reads below and copied back into parms.SiteVisitId at the end
            // of the setup.
            Global.SiteVisitId = siteVisitId;
            Global.SiteNavigationVm(SiteVisitSequence.Current);
            var site = DomainProcessor.SiteWithSiteVisits;
            // First throws InvalidOperationException if the site has no visit with this id; this
            // setup runs outside the try, so such errors reach the caller instead of becoming
            // PrintError.
            var siteVisit = site.SiteVisits.First(x => x.Id == siteVisitId);
            var purposeType = siteVisit.SitePurpose.ToString();
            parms.SampleType = purposeType;
            // Shown as "description (code)", e.g. code P with description "Pilot" gives "Pilot
            // (P)".
            parms.SampleTypeName = LookupCache.Description("SitePurposeType", purposeType) + " (" + purposeType + ")";
            // The map entry is also handed to ReportDataset.Make when the dataset is cached.
            var map = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
            parms.MeasurementNo = map.MeasurementNo;
            var purpose = siteVisit.Purpose.ToCode();
            parms.SampleEventName = LookupCache.Description("SiteVisitPurpose", purpose) + " (" + purpose + ")";
            var program = sample.Program;
            parms.ProgramName = LookupCache.Description("BusinessProgram", program);
            parms.ProjectName = site.ProjectName;
            parms.ReportName = "Herb and Moss Report";
            parms.SoftwareVersion = ReportManager.BaseStationVersion;
            parms.SiteVisitComments = siteVisit.Comments;
            parms.PlotSampleNo = site.SiteIdentifier.ToString();
            parms.DataSource = NOT_IMPLEMENTED;
            parms.CreateUser = NOT_IMPLEMENTED;
            ReportManager.SetCrewNames(parms);
            // A missing start date falls back to DateTime.MinValue, which formats as "0001-01-01".
            parms.MeasurementDate = (Global.VriHeaderVm(SiteVisitSequence.Current).StartDate??DateTime.MinValue).ToString("yyyy-MM-dd");
            parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;
            try
            {
                // Derived from whether any HAM plot items exist and converted by ToYorN; it is set
                // before the report object is built so the serialized Parms carry it.
                parms.HasData = ( GridVms != null && GridVms.Any() ).ToYorN();

                // The object graph mirrors the report's XML layout. The summary's C, Dh, Dr and Dw
                // totals come from the herbs, soil, rock and wood percentages of SummaryVm, and
                // every node carries ReportLink "1".
                var report = new Rpt13SchemaHerbAndMoss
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
                        CEstimatedTotalPercent = SummaryVm?.HerbsEstimatedPercentage,
                        CMeasuredTotalPercent = SummaryVm?.HerbsMeasuredPercentage,
                        DhEstimatedTotalPercent = SummaryVm?.SoilEstimatedPercentage,
                        DhMeasuredTotalPercent = SummaryVm?.SoilMeasuredPercentage,
                        DrEstimatedTotalPercent = SummaryVm?.RockEstimatedPercentage,
                        DrMeasuredTotalPercent = SummaryVm?.RockMeasuredPercentage,
                        DwEstimatedTotalPercent = SummaryVm?.WoodEstimatedPercentage,
                        DwMeasuredTotalPercent = SummaryVm?.WoodMeasuredPercentage,
                        Skip = "N",
                        ReportLink = "1"
                    },
                    DetailsData = new List<DetailRec>()
                };

                if (GridVms != null && GridVms.Any())
                {
                    foreach (var detail in GridVms)
                    {
                        // Rows with a blank species are left out entirely, whatever percentages
                        // they hold; e.g. items with sequence 1 (species set) and 2 (blank) yield
                        // one detail row.
                        if (!string.IsNullOrWhiteSpace(detail.Species))
                        {
                            report.DetailsData.Add(new DetailRec
                            {
                                SequenceNumber = detail.SequenceNumber.ToString(),
                                CPercent = detail.HerbsPercentage,
                                DhPercent = detail.SoilPercentage,
                                DrPercent = detail.RockPercentage,
                                DwPercent = detail.WoodPercentage,
                                Species = FormatLookups(detail.Species, "HerbAndMossSpecies", SHOW_CODE),
                                Skip = "N",
                                ReportLink = "1"
                            });
                        }
                    }
                }

                //  Serialize/deserialize the data as phase 1 of creating a dataset
                XmlSerializer serializer = new XmlSerializer(typeof(Rpt13SchemaHerbAndMoss));
                MemoryStream memoryStream = new MemoryStream();

                serializer.Serialize(memoryStream, report);
                // Rewinding to position 0 makes the reader start at the XML just written instead
                // of at the end of the stream.
                memoryStream.Seek(0, SeekOrigin.Begin);

                XmlReader reader = XmlReader.Create(memoryStream);
                xml = XDocument.Load(reader);
                reader.Close();
                memoryStream.Close();
            }
            catch (Exception e)
            {
                // Only failures while building and serializing the data are caught here; they are
                // logged and PrintError is returned without touching datasetList or printing.
                Log.Error("Report13: Herb and Moss Error Constructing Xml Data", e);
                return ReportManager.PrintStatus.PrintError;
            }

            //  Now create/populate the dataset parameter
            var herbAndMossSchema = new Schema.Rpt13SchemaHerbAndMoss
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
            // The dataset type is qualified with Schema because inside this class the bare name
            // means the nested class of the same name. ReadXml fills its tables by element name,
            // so renaming a node-class property changes which element the dataset receives.
            herbAndMossSchema.ReadXml(xml.CreateReader(), XmlReadMode.ReadSchema);

            // The file name is concatenated onto ReportManager._ReportAssetPath; Path.Combine with
            // a single argument returns that string unchanged.
            string reportFile = Path.Combine(ReportManager._ReportAssetPath + "rpt13HerbAndMoss.rpt");

            //  Now print the report
            retStatus = ReportManager.PrintStatus.NotPrinted;
            // Any option other than Print caches the dataset under "HERBANDMOSS" and returns
            // Cached; only Print renders now.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                //  Just need to collect the dataset for later printing
                retStatus = ReportManager.PrintStatus.Cached;
                datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, site, herbAndMossSchema, map, 
                    ReportManager.FileType.pdf, reportFile, "HERBANDMOSS", siteVisitId, purposeType));
            }
            else
            {
                // The using declaration disposes the ReportDocument when the method returns.
                using var report = new ReportDocument();
                // If the .rpt file is missing, nothing is printed and NotPrinted is returned.
                if (File.Exists(reportFile))
                {
                    report.Load(reportFile);
                    report.SetDataSource(herbAndMossSchema);

                    retStatus = ReportManager.PrintCrystalReport(report, parms.ReportName) ? 
                        ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
                }
            }

            return retStatus;
        }

        /// <summary>
        /// Root of the serialized graph; with no root attribute, its class name becomes the XML
        /// root element, matching the name used for the initial xml.
        /// </summary>
        public class Rpt13SchemaHerbAndMoss
        {
            public List<DetailRec> DetailsData { get; set; }
            public ReportManager.ReportParameters Parms { get; set; }
            public ReportData ReportData { get; set; }
            public SummaryRec SummaryData { get; set; }
        }

        #region NodeClasses
        public class ReportData
        {
            /// <summary>
            /// With IsNullable, a null string is written as an element marked xsi:nil instead of
            /// being omitted, so the element is present for the dataset even without a value.
            /// </summary>
            [XmlElement(IsNullable = true)]
            public string SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)]
            public string PlotMeasurementId { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }

        /// <summary>
        /// Single summary node; each percentage string is null when SummaryVm is null.
        /// </summary>
        public class SummaryRec
        {
            [XmlElement(IsNullable = true)]
            public string CEstimatedTotalPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string CMeasuredTotalPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string DhEstimatedTotalPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string DhMeasuredTotalPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string DrEstimatedTotalPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string DrMeasuredTotalPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string DwEstimatedTotalPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string DwMeasuredTotalPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string Skip { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }

        /// <summary>
        /// One node per HAM item with a non-blank species; Species holds the FormatLookups text
        /// from the HerbAndMossSpecies lookup.
        /// </summary>
        public class DetailRec
        {
            [XmlElement(IsNullable = true)]
            public string CPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string DhPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string DrPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string DwPercent { get; set; }

            [XmlElement(IsNullable = true)]
            public string SequenceNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string Species { get; set; }

            [XmlElement(IsNullable = true)]
            public string Skip { get; set; }

            [XmlElement(IsNullable = true)]
            public string ReportLink { get; set; }
        }
        #endregion NodeClasses
    }
}
