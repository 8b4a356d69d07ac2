/*
 * Builds a completion log covering several samples. For each sample it opens that sample's
 * database and finds its latest site visit that has an end date. It then reads site, visit, plot,
 * tree and elevation values through the shared Global and DomainProcessor services and turns them
 * into one all-text row. Rows are sorted, given sequence numbers and serialized to XML, and the
 * XML is loaded into a typed dataset. The dataset is then either queued in the caller's dataset
 * list for export or printed through a Crystal report file. A sample that throws is logged and
 * skipped, and a sample without a finished visit is skipped.
 */
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Report;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace SYDAFEN.BaseStation.UI.Report
{
    public class Report20SampleComplete
    {
        private const string _NOT_IMPLEMENTED = "Not Impl.";

        private IDomainProcessor _domainProcessor;

        /// <summary>
        /// Resolved on first use and then kept in the field, so every sample in a run switches the
        /// repository of this same processor.
        /// </summary>
        private IDomainProcessor DomainProcessor => _domainProcessor ??= Injector.Resolve<IDomainProcessor>();

        private IGlobal _global;

        private IGlobal Global => _global ??= Injector.Resolve<IGlobal>();

        /// <summary>
        /// Refilled for each sample with the editable tree rows that have a species; these rows
        /// give the tree count and the plot measurement type.
        /// </summary>
        private List<TreeDetailVm> _treeDetails;

        /// <summary>
        /// Collects rows from all samples, then is refilled after sorting with the numbered rows
        /// that get serialized.
        /// </summary>
        private List<CompletionLog> _completionLogs;

        /// <summary>
        /// Root type for XmlSerializer; its name becomes the XML root element that the typed
        /// dataset reads.
        /// </summary>
        public class Rpt20SchemaSampleCompletionLogs
        {
            public List<CompletionLog> CompletionLogs { get; set; }
        }

        /// <summary>
        /// One report row. Every field is a string so that padding and single-blank placeholders
        /// pass straight into the XML, and IsNullable writes a null field as a nil element rather
        /// than leaving it out.
        /// </summary>
        public class CompletionLog
        {
            [XmlElement(IsNullable = true)]
            public string SequenceNbr { get; set; }

            [XmlElement(IsNullable = true)]
            public string ProjectNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string ContractNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteId { get; set; }

            [XmlElement(IsNullable = true)]
            public string SampleType { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteVisitNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string DateCompleted { get; set; }

            [XmlElement(IsNullable = true)]
            public string Batch { get; set; }

            [XmlElement(IsNullable = true)]
            public string CrewLeader { get; set; }

            [XmlElement(IsNullable = true)]
            public string AccessTypes { get; set; }

            [XmlElement(IsNullable = true)]
            public string AccessIssues { get; set; }

            [XmlElement(IsNullable = true)]
            public string Elevation { get; set; }

            [XmlElement(IsNullable = true)]
            public string Slope { get; set; }

            [XmlElement(IsNullable = true)]
            public string TreeCount { get; set; }

            [XmlElement(IsNullable = true)]
            public string FieldCrewComments { get; set; }
        }

        /// <summary>
        /// Returns NotPrinted for no samples or a missing report file, Cached when the dataset is
        /// queued for export, Printed on success, and PrintError when the XML cannot be built;
        /// parms.HasData is set from whether any row was produced.
        /// </summary>
        public ReportManager.PrintStatus RunReport(
            Guid siteVisitIdNotUsed, ReportSelectVm sampleNotUsed, ReportManager.ReportParameters parms,
            IList<ReportManager.ReportDataset> datasetList, List<ReportSelectVm> samples)
        {
            ReportManager.PrintStatus returnValue = ReportManager.PrintStatus.NotPrinted;
            XDocument xmlDataSetDoc;

            var xNewDoc = new XDocument(
                new XElement("Rpt20SchemaSampleCompletionLogs"));

            if (null == samples || 0 == samples.Count)
            {
                return returnValue;
            }

            _completionLogs = new List<CompletionLog>();

            foreach (var sample in samples)
            {
                try
                {
                    // Picks the visit of the map entry with the highest MeasurementNo, so entries
                    // 1 and 2 give entry 2's visit; an empty map throws, and the sample is logged
                    // and skipped.
                    Guid _siteVisitId = sample.SiteVisitIdMap.OrderBy(x => x.MeasurementNo).Last().SiteVisitId;

                    // The repository must be switched and Global.SiteVisitId set before the Global
                    // and DomainProcessor reads below, so that those reads come from this sample's
                    // database and visit.
                    DomainProcessor.SetActiveRepository(sample.DatabasePath, true);
                    Global.SiteVisitId = _siteVisitId;
                    var siteLocation = Global.SiteNavigationVm(SiteVisitSequence.Current);
                    var site = DomainProcessor.SiteWithSiteVisits;
                    // A visit without an end date yields no row for the sample.
                    var siteVisit = site.SiteVisits.FirstOrDefault(x => x.Id == _siteVisitId && x.EndDate.HasValue);

                    if (siteVisit == null)
                    {
                        continue;
                    }

                    DateTime endDate = siteVisit.EndDate.Value;

                    _treeDetails = Global.TreeDetails.Where(r => !r.IsReadOnly && !string.IsNullOrEmpty(r.Species)).ToList();

                    var TreeCount = (_treeDetails == null ? 0 : _treeDetails.Count).ToString();
                    var note = " ";
                    var Slope = " ";

                    // The plot comes from the first tree's measurement type; with no qualifying
                    // trees no plot is read, and the note and slope stay as single blanks.
                    var _plotMeasurementType = _treeDetails?.FirstOrDefault()?.PlotMeasurementType;
                    if (_plotMeasurementType.HasValue)
                    {
                        var p = Global.PlotMeasurement(_plotMeasurementType.Value, SiteVisitSequence.Current);
                        note = p != null && p.Comments != null ? p.Comments.Trim() : " ";
                        Slope = p != null && p.PlotSlope.HasValue ? p.PlotSlope.ToString() : " ";
                    }
                    // Called for every sample before parms.Crew1 is copied into the row.
                    ReportManager.SetCrewNames(parms);
                    var sampleType = siteVisit.SitePurpose.ToString().ToUpper();
                    // Elevation falls back from plot centre to tie point to navigation location,
                    // and any negative value counts as missing; a centre of -1 with a tie point of
                    // 350 gives "350", and three missing values give " ".
                    var elev = siteLocation?.IntegratedPlotCenterLocationElevation ?? -1;

                    if (elev < 0)
                    {
                        elev = siteLocation?.TiePointLocationElevation ?? -1;
                    }
                    if (elev < 0)
                    {
                        elev = siteLocation?.SiteNavigationLocationElevation ?? -1;
                    }

                    var Elevation = elev < 0 ? " " : elev.ToString();


                    // ProjectNumber and SiteId are right-aligned to 20 and 10 characters so that
                    // the string sort below puts "9" before "10"; the sequence number "0" is
                    // replaced after sorting.
                    var row = new CompletionLog()
                    {
                        SequenceNbr = "0",
                        ProjectNumber = site.ProjectName.ToString().PadLeft(20),
                        ContractNumber = " ",
                        SiteId = site.SiteIdentifier.ToString().PadLeft(10),
                        SampleType = sampleType,
                        SiteVisitNumber = siteVisit.Number.ToString(),
                        DateCompleted = endDate.ToString("yyyy/MM/dd"),
                        Batch = " ",
                        CrewLeader = parms.Crew1,
                        AccessTypes = siteVisit.SiteAccessCodes.Trim(),
                        AccessIssues = siteVisit.SiteAccessIssueCodes.Trim(),
                        Elevation = Elevation,
                        Slope = Slope,
                        TreeCount = TreeCount,
                        FieldCrewComments = (null != note ? note.Trim() : " ")
                    };

                    _completionLogs.Add(row);
                }
                catch (Exception ex)
                {
                    // Any failure while reading a sample only drops that sample's row, so the
                    // other samples still print.
                    Log.Error("Report20: Sample Completed Report Error in DB:" + sample.DatabasePath.Trim(), ex);
                    continue;
                }
            }

            parms.HasData = _completionLogs.Any().ToYorN();

            if (_completionLogs != null)
            {
                // Sort key order is project, contract, site, then visit number, compared as
                // strings.
                var list = _completionLogs
                    .OrderBy(r => r.ProjectNumber)
                        .ThenBy(r => r.ContractNumber)
                            .ThenBy(r => r.SiteId)
                                .ThenBy(r => r.SiteVisitNumber).ToList();

                var counter = 1;
                if (list != null && list.Count() > 0)
                {
                    _completionLogs.Clear();

                    foreach (var report in list)
                    {
                        // Numbers start at 1 in sorted order and are right-aligned to 10
                        // characters, so the third row gets nine spaces followed by "3".
                        report.SequenceNbr = (counter++).ToString().PadLeft(10);
                        _completionLogs.Add(report);
                    }
                }

                try
                {
                    var schema = new Rpt20SchemaSampleCompletionLogs
                    {
                        CompletionLogs = _completionLogs
                    };

                    // The rows go through an in-memory XML round trip so that the typed dataset
                    // can read them with its own XML reader.
                    var xSerializer = new XmlSerializer(schema.GetType());
                    var xMemStream = new MemoryStream();
                    xSerializer.Serialize(xMemStream, schema);
                    xMemStream.Seek(0, SeekOrigin.Begin);

                    var reader = XmlReader.Create(xMemStream);
                    xmlDataSetDoc = XDocument.Load(reader);
                    reader.Close();
                    xMemStream.Close();

                    xNewDoc = xmlDataSetDoc;
                }
                catch (Exception ex)
                {
                    Log.Error("Report20: Sample Completed Report Error Constructing Xml Data", ex);
                    return ReportManager.PrintStatus.PrintError;
                }

                var dataset = new Schema.Rpt20SchemaSampleCompletionLogs();
                // Constraints are off while loading, so rows go in without the dataset checking
                // keys or relations; AcceptChanges then marks the loaded rows as unchanged.
                dataset.EnforceConstraints = false;
                dataset.ReadXml(xNewDoc.CreateReader(), System.Data.XmlReadMode.ReadSchema);
                dataset.AcceptChanges();

                // The asset path is joined by plain concatenation, so it has to end with a
                // directory separator for the file to be found.
                var reportName = Path.Combine(new string[] { ReportManager._ReportAssetPath + @"rpt20SampleCompLogExcel.rpt" });
                returnValue = ReportManager.PrintStatus.NotPrinted;

                // Any option other than Print stores the dataset under the name SAMPLECOMPLETION
                // for a later export instead of printing now.
                if (parms.PrintOptions != ReportManager.PrintOptions.Print)
                {
                    returnValue = ReportManager.PrintStatus.Cached;
                    datasetList.Add(ReportManager.ReportDataset.MakeMultiSampleXls(parms, dataset, reportName, "SAMPLECOMPLETION", Guid.Empty));
                }
                else
                {
                    using var reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                    // When the report file is missing, nothing prints and the status stays
                    // NotPrinted.
                    if (File.Exists(reportName))
                    {
                        reportDocument.Load(reportName);
                        reportDocument.SetDataSource(dataset);
                        returnValue = ReportManager.PrintCrystalReport(reportDocument, parms.ReportName) ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.NotPrinted;
                    }
                }
            }
            return returnValue;
        }
    }
}
