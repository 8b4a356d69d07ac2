/*
 * Builds the core log report: for each selected sample it opens that sample's database, takes its
 * latest site visit, and collects one CoreLog row per qualifying site tree. The rows are sorted,
 * numbered in sequence, serialized to XML with XmlSerializer and loaded into a typed DataSet. That
 * DataSet is either cached for a multi-sample spreadsheet export or bound to a Crystal Reports
 * file and printed. For each sample the code sets the active repository and Global.SiteVisitId
 * before reading SiteWithSiteVisits and TreeDetails, so those reads are made against the current
 * sample.
 */
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Report;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.BaseStation.UI.Report
{
    public class Report19CoreLog
    {
        /// <summary>
        /// Named list type whose items become the rows of the report.
        /// </summary>
        public class CoreLogs : List<CoreLog> { }

        /// <summary>
        /// One report row. Every value is stored as text, and a blank is written as a single space.
        /// IsNullable makes a null value serialize as a nil element instead of being left out.
        /// </summary>
        public class CoreLog
        {
            [XmlElement(IsNullable = true)]
            public string SequenceNbr { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteVisitId { get; set; }

            [XmlElement(IsNullable = true)]
            public string ProjectNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string ContractNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteId { get; set; }

            [XmlElement(IsNullable = true)]
            public string SiteVisitNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string Date { get; set; }

            [XmlElement(IsNullable = true)]
            public string Subplot { get; set; }

            [XmlElement(IsNullable = true)]
            public string TreeNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string NearTreeNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string FieldAge { get; set; }

            [XmlElement(IsNullable = true)]
            public string Species { get; set; }

            [XmlElement(IsNullable = true)]
            public string DBH { get; set; }

            [XmlElement(IsNullable = true)]
            public string SampleTreeType { get; set; }

            [XmlElement(IsNullable = true)]
            public string MeasureCode { get; set; }

            [XmlElement(IsNullable = true)]
            public string MissedYearsToPith { get; set; }

            [XmlElement(IsNullable = true)]
            public string FieldComments { get; set; }

            [XmlElement(IsNullable = true)]
            public string LabAge { get; set; }

            [XmlElement(IsNullable = true)]
            public string LabComments { get; set; }
        }

        /// <summary>
        /// Root object handed to XmlSerializer. Its type and member names become the XML element
        /// names, which are later read into the typed DataSet Schema.Rpt19SchemaCoreLogs.
        /// </summary>
        public class Rpt19SchemaCoreLogs
        {
            public ReportManager.ReportParameters Parms { get; set; }

            public List<CoreLog> CoreLogs { get; set; }
        }


        #region SUPER Private Vars and Locals

        private const string _NOT_IMPLEMENTED = "Not Impl.";

        private IDomainProcessor _domainProcessor;
        /// <summary>
        /// Each service is resolved from the Injector on first use and then kept for later calls.
        /// </summary>
        private IDomainProcessor DomainProcessor => _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());

        private IGlobal _global;
        private IGlobal Global => _global ?? (_global = Injector.Resolve<IGlobal>());

        private ILookupCache _lookupCache;
        private ILookupCache LookupCache => _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>());

        /// <summary>
        /// Collects the rows for one RunReport call; it is rebuilt on every run.
        /// </summary>
        private CoreLogs _coreLogs;

        #endregion

        /// <summary>
        /// Returns NotPrinted right away when no samples are given. The siteVisitId argument is
        /// written into every row's SiteVisitId and passed along with the cached dataset.
        /// </summary>
        public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm notUsed,
            ReportManager.ReportParameters parms, IList<ReportManager.ReportDataset> datasetList, List<ReportSelectVm> samples)
        {
            var returnStatus = ReportManager.PrintStatus.NotPrinted;
            var xml = new XDocument(new XElement("Rpt19SchemaCoreLogs"));

            if (samples == null || samples.Count == 0)
            {
                return returnStatus;
            }

            _coreLogs = new CoreLogs();

            foreach (var sample in samples)
            {
                try
                {
                    // Takes the site visit with the highest MeasurementNo. If the map is empty,
                    // Last throws, and the catch below logs the error and moves on to the next
                    // sample.
                    var _siteVisitId = sample.SiteVisitIdMap.OrderBy(x => x.MeasurementNo).Last().SiteVisitId;

                    DomainProcessor.SetActiveRepository(sample.DatabasePath, true);
                    Global.SiteVisitId = _siteVisitId;

                    var site = DomainProcessor.SiteWithSiteVisits;
                    var sv = site.SiteVisits.FirstOrDefault(x => x.Id == _siteVisitId);

                    // A visit id that is not among the site's visits adds no rows for this sample.
                    if (sv == null)
                    {
                        continue;
                    }

                    DateTime endDate = sv.EndDate ?? default;
                    // A missing end date becomes a single space; otherwise the date is written
                    // month/day/year.
                    string dateString = !sv.EndDate.HasValue ? " " : endDate.ToString("MM/dd/yyyy");

                    var ageMeasures = new List<string> { "PTH", "NOP", "CRC", "ROT", "OUT" };

                    // Keeps trees that are not read-only, have a species, are site trees, and
                    // whose AgeMeasure matches one of the five codes exactly, including case.
                    var allTrees = Global.TreeDetails.Where(r => !r.IsReadOnly && !string.IsNullOrEmpty(r.Species) && r.IsSiteTree && ageMeasures.Any(_ => string.Compare(r.AgeMeasure, _) == 0));

                    foreach (TreeDetailVm t in allTrees)
                    {
                        // Builds a comma-separated list of flags. For example, a top-height tree
                        // that is also a leading-species tree gives "T L ", which is trimmed to "T
                        // L" and becomes "T,L". A tree with no flags gives an empty string.
                        string sampleTreeType = "";

                        if (t.IsATopHeightTree)
                        {
                            sampleTreeType += "T ";
                        }

                        if (t.IsALeadingSpeciesTree)
                        {
                            sampleTreeType += "L ";
                        }

                        if (t.IsASecondSpeciesTree)
                        {
                            sampleTreeType += "S ";
                        }

                        if (t.IsAOtherTree)
                        {
                            sampleTreeType += "O ";
                        }

                        if (t.IsAExtraTree)
                        {
                            sampleTreeType += "X ";
                        }

                        if (t.IsAVeteran)
                        {
                            sampleTreeType += "V ";
                        }

                        sampleTreeType = sampleTreeType.Trim().Replace(' ', ',');

                        // ProjectNumber and SiteId are left-padded with spaces to 20 and 10
                        // characters so that the text sort below orders shorter numbers first,
                        // e.g. "7" padded sorts before "12" padded. Subplot keeps only the first
                        // character of the measurement type name. DBH is written with two
                        // decimals, e.g. 12.3 becomes "12.30".
                        var theCoreLog = new CoreLog
                        {
                            SequenceNbr = "0",
                            SiteVisitId = siteVisitId.ToString(),
                            ProjectNumber = (site.ProjectName.ToString()).PadLeft(20),
                            ContractNumber = " ",
                            SiteId = site.SiteIdentifier.ToString().PadLeft(10),
                            SiteVisitNumber = sv.Number.ToString(),
                            Date = dateString,
                            Subplot = (t.PlotMeasurementTypeName ?? " ").Substring(0, 1),
                            TreeNumber = t.Number.ToString(),
                            NearTreeNumber = t.NearTreeNumber.ToString(),
                            FieldAge = t.BoringAge?.ToString() ?? " ",
                            Species = t.Species,
                            DBH = t.DiameterAtBoringHeight != null ? ((float)t.DiameterAtBoringHeight).ToString("0.00") : " ",
                            SampleTreeType = sampleTreeType,
                            MeasureCode = t.AgeMeasure,
                            MissedYearsToPith = t.AgeCoreMissedYears?.ToString() ?? " ",
                            FieldComments = " ",
                            LabAge = " ",
                            LabComments = " ",
                        };

                        _coreLogs.Add(theCoreLog);
                    }
                }
                catch (Exception ex)
                {
                    // An error here affects only the current sample. Rows already added from it
                    // stay in the list, and the loop continues with the next sample.
                    Log.Error("Report19: Core Log Report Error in DB:" + sample.DatabasePath.Trim(), ex);
                }
            }

            // Sorts by project, contract, site, visit number and subplot, each compared as text.
            // OrderBy and ThenBy are stable, so trees with equal keys keep the order in which they
            // were collected.
            var sortedCoreLogs = _coreLogs.OrderBy(r => r.ProjectNumber).ThenBy(r => r.ContractNumber).ThenBy(r => r.SiteId).ThenBy(r => r.SiteVisitNumber).ThenBy(r => r.Subplot)
                .ToList();

            int icl = 1;

            if (sortedCoreLogs != null && sortedCoreLogs.Count() > 0)
            {
                // Refills the shared list in sorted order, giving the rows sequence numbers 1, 2,
                // 3 and so on, each left-padded to 10 characters.
                _coreLogs.Clear();
                foreach (var coreLog in sortedCoreLogs)
                {
                    coreLog.SequenceNbr = (icl++).ToString().PadLeft(10);
                    _coreLogs.Add(coreLog);
                }
            }

            // Records in the parameters whether any row was collected.
            parms.HasData = _coreLogs.Any().ToYorN();

            try
            {
                var rs = new Rpt19SchemaCoreLogs { Parms = parms, CoreLogs = _coreLogs };
                var s = new XmlSerializer(typeof(Rpt19SchemaCoreLogs));
                var stream = new MemoryStream();
                s.Serialize(stream, rs);
                // Rewinds the stream so the reader starts at the beginning of the serialized
                // document.
                stream.Seek(0, SeekOrigin.Begin);

                var xr = XmlReader.Create(stream);
                var theDoc = XDocument.Load(xr);
                xr.Close();
                stream.Close();

                xml = theDoc;
            }
            catch (Exception ex)
            {
                Log.Error("Report19: Core Log Report Error Constructing Xml Data", ex);
                // If XML cannot be built, no report is produced and PrintError is returned.
                return ReportManager.PrintStatus.PrintError;
            }

            var ds = new Schema.Rpt19SchemaCoreLogs();
            // Constraints are turned off before loading so that data breaking the schema's keys or
            // relations does not throw. ReadSchema applies any inline schema found in the XML.
            ds.EnforceConstraints = false;
            ds.ReadXml(xml.CreateReader(), XmlReadMode.ReadSchema);
            // Marks the loaded rows as unchanged.
            ds.AcceptChanges();
            var dra = ds.Parms.Rows[0];

            // Path.Combine receives a single joined string, so _ReportAssetPath must already end
            // with a directory separator.
            var reportFileName = Path.Combine(ReportManager._ReportAssetPath + "rpt19CoreLogExcel.rpt");
            returnStatus = ReportManager.PrintStatus.NotPrinted;

            // Every option except Print caches the dataset for the spreadsheet export instead of
            // printing, and the status becomes Cached.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                returnStatus = ReportManager.PrintStatus.Cached;
                datasetList.Add(ReportManager.ReportDataset.MakeMultiSampleXls(parms, ds, reportFileName, "CORELOG", siteVisitId));
            }
            else
            {
                using ReportDocument rptDocument = new ReportDocument();

                // If the report file is missing, nothing is printed and the status stays
                // NotPrinted.
                if (File.Exists(reportFileName))
                {
                    //Load the .rpt file.
                    rptDocument.Load(reportFileName);
                    rptDocument.SetDataSource(ds);
                    // The status depends on whether the Crystal print call reports success.
                    returnStatus = ReportManager.PrintCrystalReport(rptDocument, parms.ReportName) ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
                }
            }
            return returnStatus;
        }
    }
}
