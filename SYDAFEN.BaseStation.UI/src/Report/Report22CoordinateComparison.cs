/*
 * Builds a coordinate comparison report for a list of sampled plots. For each sample it points the
 * domain processor at that sample's database, selects the sample's latest site visit in Global,
 * and reads the current and previous navigation records. From these it formats the intended,
 * current and previous UTM positions and their differences as strings. The rows are sorted by
 * sample number, wrapped with the report parameters, serialized to XML and loaded into a typed
 * DataSet. That DataSet is then either queued in the caller's list as a multi-sample spreadsheet
 * or bound to a Crystal Reports file and printed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using SYDAFEN.BaseStation.UI.Report.Schema;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.ViewModel.Model.Report;
using SYDAFEN.Common.ViewModel.Model.Site;



namespace SYDAFEN.BaseStation.UI.Report
{
    public class Report22CoordinateComparison
    {

        public class SampleNames {
            public string ReportJoinId { get; set;}   
            public string Name { get; set;}   
        }

        /// <summary>
        /// Root object handed to XmlSerializer; its element names must match what the typed DataSet
        /// schema reads, so renaming a property here changes the XML the report sees.
        /// </summary>
        public class Rpt22SchemaCoordinateComparison {
            public ReportManager.ReportParameters Parms { get; set; }
            public List<ReportDetail> ReportDetails { get; set; }
        }

        /// <summary>
        /// One row per sample, all values preformatted strings; IsNullable makes XmlSerializer
        /// write a null value as an xsi:nil element rather than omitting it.
        /// </summary>
        public class ReportDetail {
            public string ReportJoinId { get; set; }
            [XmlElement(IsNullable = true)]   
            public string SampleNumber {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string IntendedUTMZone {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string IntendedEasting {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string IntendedNorthing {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string CurrentMeasuredUTMZone {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string CurrentMeasuredEasting {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string CurrentMeasuredNorthing {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string PreviousMeasuredUTMZone {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string PreviousMeasuredEasting {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string PreviousMeasuredNorthing {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string DiffCurrIntendUTMZone {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string DiffCurrIntendEasting {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string DiffCurrIntendNorthing {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string DiffCurrPrevUTMZone {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string DiffCurrPrevEasting {get;set;} 
            [XmlElement(IsNullable = true)]   
            public string DiffCurrPrevNorthing {get;set;} 

        }

        private const string _NOT_IMPLEMENTED = "Not Impl.";

        private IDomainProcessor _domainProcessor;
        /// <summary>
        /// Resolved from Injector on first access and cached for the life of this instance.
        /// </summary>
        private IDomainProcessor DomainProcessor
        {
            get
            {
                return _domainProcessor
                       ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());
            }
        }

        private IGlobal _global;
        /// <summary>
        /// The loop sets SiteVisitId on this object before reading SiteVisit and SiteNavigationVm
        /// from it, so those reads depend on that order.
        /// </summary>
        private IGlobal Global
        {
            get
            {
                return _global
                       ?? (_global = Injector.Resolve<IGlobal>());
            }
        }

        /// <summary>
        /// These fields are reset or overwritten on every call and every sample, so they carry no
        /// state between samples.
        /// </summary>
        private List<ReportDetail> _reportDetails;
        private SiteNavigationVm _currentSiteNavigation;
        private SiteNavigationVm _previousSiteNavigation;

        /// <summary>
        /// Formats a zone with N0 grouping, e.g. 12 becomes "12"; null becomes "Not Set".
        /// </summary>
        private string fmti(int? val)
        {
            return val != null ? $"{val:N0}" : "Not Set";
        }
        /// <summary>
        /// F0 rounds to a whole number without grouping, e.g. 512345.6 becomes "512346"; null
        /// becomes "Not Set".
        /// </summary>
        private string fmtf(float? val)
        {
            return val != null ? $"{val:F0}" : "Not Set";
        }

        /// <summary>
        /// Subtracts the second value from the first, e.g. zones 12 and 11 give "1"; if either
        /// value is null the result is "Not Set".
        /// </summary>
        private string calcDifi(int? val, int? val2)
        {
            return val != null && val2 != null ? $"{val - val2:N0}" : "Not Set";
        }
        /// <summary>
        /// The float difference is rounded only after subtracting, e.g. 512346.4 minus 512340.0
        /// gives 6.4, shown as "6"; a null on either side gives "Not Set".
        /// </summary>
        private string calcDiff(float? val, float? val2)
        {
            return val != null && val2 != null ? $"{val - val2:F0}" : "Not Set";
        }

        /// <summary>
        /// Returns NotPrinted for null or empty samples, Cached when not printing, and Printed or
        /// PrintError after printing. It also returns NotPrinted when the report file is missing in
        /// print mode, and PrintError if building the XML fails. Several fields of parms are
        /// overwritten as a side effect.
        /// </summary>
        public ReportManager.PrintStatus RunReport(
      Guid siteVisitId,
      ReportSelectVm notUsed,
      ReportManager.ReportParameters parms,
      IList<ReportManager.ReportDataset> datasetList,
            List<ReportSelectVm> samples
      )
        {
            ReportManager.PrintStatus printed = ReportManager.PrintStatus.NotPrinted;

            XDocument xdoc;
            XDocument xdocReport = new XDocument(new XElement(@"Rpt22SchemaCoordinateComparison"));

            // The early return happens before parms or _reportDetails are touched.
            if ((samples == null) || (samples.Count == 0)) return printed;

            _reportDetails = new List<ReportDetail>();

            parms.MeasurementDate = DateTime.Now.ToString("yyyy MMM dd");
            // Every detail row also uses "1", which links all rows to this single parameters
            // record.
            parms.ReportJoinId = "1";

            int sampleCounter = 0;
            foreach (var plot in samples)
            {
                sampleCounter++;

                try
                {
                    // Picks the visit with the highest MeasurementNo; an empty map makes Last
                    // throw, which the catch below logs before moving to the next sample.
                    var lastSvId = plot.SiteVisitIdMap.OrderBy(x => x.MeasurementNo).Last().SiteVisitId;
                    // The repository must be switched before SiteVisitId is set, since the visit
                    // id is looked up in that sample's database.
                    DomainProcessor
                                 .SetActiveRepository(plot.DatabasePath, true);
                    Global.SiteVisitId = lastSvId;
                    var lastMeasurement = Global.SiteVisit.Number;
                    var sampleId = plot.SiteIdentifier.ToString();

                    // A missing navigation record is replaced by an empty one so formatting can
                    // continue; fields left null print as "Not Set".
                    _currentSiteNavigation = Global.SiteNavigationVm
                (SiteVisitSequence.Current);
                    if (_currentSiteNavigation == null)
                    {
                        _currentSiteNavigation = new SiteNavigationVm();
                    }
                    _previousSiteNavigation = Global.SiteNavigationVm
                    (SiteVisitSequence.Previous);
                    if (_previousSiteNavigation == null)
                    {
                        _previousSiteNavigation = new SiteNavigationVm();
                    }

                    var SampleNumber = plot.SiteIdentifier.ToString();
                    // The intended position comes from the current record's PreviousIpc fields,
                    // the current position from its IntegratedPlotCenter fields, and the previous
                    // position from the previous record's IntegratedPlotCenter fields.
                    var IntendedUTMZone = fmti(_currentSiteNavigation.PreviousIpcLocationUtmZone);
                    var IntendedEasting = fmtf(_currentSiteNavigation.PreviousIpcLocationUtmEasting);
                    var IntendedNorthing = fmtf(_currentSiteNavigation.PreviousIpcLocationUtmNorthing);
                    var CurrentMeasuredUTMZone = fmti(_currentSiteNavigation.IntegratedPlotCenterLocationUtmZone);
                    var CurrentMeasuredEasting = fmtf(_currentSiteNavigation.IntegratedPlotCenterLocationUtmEasting);
                    var CurrentMeasuredNorthing = fmtf(_currentSiteNavigation.IntegratedPlotCenterLocationUtmNorthing);
                    var PreviousMeasuredUTMZone = fmti(_previousSiteNavigation.IntegratedPlotCenterLocationUtmZone);
                    var PreviousMeasuredEasting = fmtf(_previousSiteNavigation.IntegratedPlotCenterLocationUtmEasting);
                    var PreviousMeasuredNorthing = fmtf(_previousSiteNavigation.IntegratedPlotCenterLocationUtmNorthing);
                    // Differences are current minus intended and current minus previous, so a
                    // positive value means the current coordinate is larger.
                    var DiffCurrIntendUTMZone = calcDifi(_currentSiteNavigation.IntegratedPlotCenterLocationUtmZone, _currentSiteNavigation.PreviousIpcLocationUtmZone);
                    var DiffCurrIntendEasting = calcDiff(_currentSiteNavigation.IntegratedPlotCenterLocationUtmEasting, _currentSiteNavigation.PreviousIpcLocationUtmEasting);
                    var DiffCurrIntendNorthing = calcDiff(_currentSiteNavigation.IntegratedPlotCenterLocationUtmNorthing, _currentSiteNavigation.PreviousIpcLocationUtmNorthing);
                    var DiffCurrPrevUTMZone = calcDifi(_currentSiteNavigation.IntegratedPlotCenterLocationUtmZone, _previousSiteNavigation.IntegratedPlotCenterLocationUtmZone);
                    var DiffCurrPrevEasting = calcDiff(_currentSiteNavigation.IntegratedPlotCenterLocationUtmEasting, _previousSiteNavigation.IntegratedPlotCenterLocationUtmEasting);
                    var DiffCurrPrevNorthing = calcDiff(_currentSiteNavigation.IntegratedPlotCenterLocationUtmNorthing, _previousSiteNavigation.IntegratedPlotCenterLocationUtmNorthing);

                    var rptDet = new ReportDetail()
                    {
                        ReportJoinId = "1",
                        SampleNumber = SampleNumber,
                        IntendedUTMZone = IntendedUTMZone,
                        IntendedEasting = IntendedEasting,
                        IntendedNorthing = IntendedNorthing,
                        CurrentMeasuredUTMZone = CurrentMeasuredUTMZone,
                        CurrentMeasuredEasting = CurrentMeasuredEasting,
                        CurrentMeasuredNorthing = CurrentMeasuredNorthing,
                        PreviousMeasuredUTMZone = PreviousMeasuredUTMZone,
                        PreviousMeasuredEasting = PreviousMeasuredEasting,
                        PreviousMeasuredNorthing = PreviousMeasuredNorthing,
                        DiffCurrIntendUTMZone = DiffCurrIntendUTMZone,
                        DiffCurrIntendEasting = DiffCurrIntendEasting,
                        DiffCurrIntendNorthing = DiffCurrIntendNorthing,
                        DiffCurrPrevUTMZone = DiffCurrPrevUTMZone,
                        DiffCurrPrevEasting = DiffCurrPrevEasting,
                        DiffCurrPrevNorthing = DiffCurrPrevNorthing,

                    };
                    // A row is added only if every step above succeeded; any exception drops the
                    // whole sample.
                    _reportDetails.Add(rptDet);
                }
                catch (Exception ex)
                {
                    Log.Error("Report22: Coordinates Comparison Report Error 1 in DB:" + plot.DatabasePath.Trim(), ex);
                }
            }

            // The sort compares strings, not numbers, so sample "10" comes before "9".
            _reportDetails = _reportDetails.OrderBy(r => r.SampleNumber).ToList();

            parms.ReportName = "Coordinate Comparison Report";
            parms.DataSource = _NOT_IMPLEMENTED;
            parms.CreateUser = _NOT_IMPLEMENTED;

            // All samples failing still produces a report, flagged "N".
            parms.HasData = _reportDetails.Any() ? "Y" : "N";


            try
            {
                var rpt = new Rpt22SchemaCoordinateComparison()
                {
                    Parms = parms,
                    ReportDetails = _reportDetails
                };

                // The object is serialized into memory and rewound before reading, because
                // Serialize leaves the stream position at the end.
                var ser = new XmlSerializer(typeof(Rpt22SchemaCoordinateComparison));
                MemoryStream stm = new MemoryStream();
                ser.Serialize(stm, rpt);
                stm.Seek(0, SeekOrigin.Begin);
                XmlReader xrdr = XmlReader.Create(stm);
                xdoc = XDocument.Load(xrdr);
                xrdr.Close();
                stm.Close();
                xdocReport = xdoc;
            }
            catch (Exception ex)
            {
                Log.Error("Report22: Coordinates Comparison Report Error Constructing Xml Data", ex);
                return ReportManager.PrintStatus.PrintError;
            }

            // Constraints are off so rows that do not satisfy the schema keys load without
            // throwing; ReadSchema applies any inline schema, and AcceptChanges marks the loaded
            // rows as unchanged.
            var ds = new Schema.Rpt22SchemaCoordinateComparison();
            ds.EnforceConstraints = false;
            ds.ReadXml(xdocReport.CreateReader(), XmlReadMode.ReadSchema);
            ds.AcceptChanges();

            // Path.Combine gets a single concatenated argument, so _ReportAssetPath must already
            // end with a directory separator.
            var rptName = Path.Combine(ReportManager._ReportAssetPath + "rpt22CoordinateComparisonExcel.rpt");



            printed = ReportManager.PrintStatus.NotPrinted; // Default- nothing printed.

            // Every option other than Print caches the DataSet for a spreadsheet export instead of
            // printing it.
            if (parms.PrintOptions != ReportManager.PrintOptions.Print)
            {
                printed = ReportManager.PrintStatus.Cached;
                datasetList.Add(
                    ReportManager.ReportDataset.MakeMultiSampleXls(
                                        parms,
                                        ds,
                                        rptName,
                                        "COORDINATES",
                                        siteVisitId));
            }
            else
            {
                // The document is disposed when the method returns; if the file does not exist,
                // printed stays NotPrinted.
                using var rpt = new ReportDocument();
                if (File.Exists(rptName))
                {
                    rpt.Load(rptName);
                    rpt.SetDataSource(ds);
                    printed = ReportManager.PrintCrystalReport(rpt, parms.ReportName)
                                  ? ReportManager.PrintStatus.Printed
                                  : ReportManager.PrintStatus.PrintError;
                }
            }

            return printed;
        }
    }
}
