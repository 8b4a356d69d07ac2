/*
 * Builds the Site Features report for one site visit. RunReport switches the domain processor to
 * the sample's database, loads the site, fills the shared report parameters, and turns each site
 * feature assessment of the SFA plot measurement into a string-only DetailRec row. The nested
 * classes are serialized to XML with XmlSerializer, and that XML is read into a typed Crystal
 * Reports dataset. Depending on the print option, the dataset is either added to datasetList for
 * later PDF output or printed at once from the .rpt file.
 */
namespace SYDAFEN.BaseStation.UI.Report;

#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Report;
using SYDAFEN.BaseStation.UI.Report.Schema;
using CrystalDecisions.CrystalReports.Engine;

#endregion

/// <summary>
/// Produces report 16. The Site property is set by RunReport, so members that read it are only
/// meaningful during or after a RunReport call.
/// </summary>
public class Report16SiteFeatures
{
    /// <summary>
    /// NO_CODE and SHOW_CODE are values for the includeCode flag of FormatLookups. NO_CODE is also
    /// reused as the false value for the dataset's EnforceConstraints.
    /// </summary>
    private const bool NO_CODE = false;
    /// <summary>
    /// Placeholder text written into report parameters that this report does not fill.
    /// </summary>
    private const string NOT_IMPLEMENTED = "Not Impl.";
    private const bool SHOW_CODE = true;
    private IDomainProcessor _domainProcessor;
    private IGlobal _global;
    private ILookupCache _lookupCache;
    /// <summary>
    /// Each dependency is resolved through Injector on first access and then kept in its backing
    /// field, so later reads reuse the same instance.
    /// </summary>
    private IDomainProcessor DomainProcessor => _domainProcessor ??= Injector.Resolve<IDomainProcessor>();
    private IGlobal Global => _global ??= Injector.Resolve<IGlobal>();
    private ILookupCache LookupCache => _lookupCache ??= Injector.Resolve<ILookupCache>();

    /// <summary>
    ///     Gets the current PlotMeasurement.
    /// </summary>
    protected PlotMeasurement PlotMeasurement => Global.PlotMeasurement(PlotMeasurementType.SFA);

    /// <summary>
    ///     Gets the current PlotMeasurement id.
    /// </summary>
    private Guid PlotMeasurementId => PlotMeasurement?.Id ?? Guid.Empty;

    /// <summary>
    ///     Gets or sets the <see cref="Site" />.
    /// </summary>
    protected Site Site { get; set; }

    /// <summary>
    ///     Gets the features.
    /// </summary>
    private List<SiteFeatureAssessment> SiteFeatureAssessments => PlotMeasurement?.SiteFeatureAssessments?
                                                                                  .OrderBy(x => x.MeasurementLocation)
                                                                                  .ToList() ?? [];

    #region Local Functions

    /// <summary>
    /// Turns a lookup code into display text using LookupCache. For example, value " X " whose
    /// description is "Steep" gives "X-Steep" with includeCode, or "Steep" without it. A blank or
    /// null value gives an empty string.
    /// </summary>
    public string FormatLookups(string value, string lookupName, bool includeCode)
    {
        var returnStr = string.Empty;
        if (!string.IsNullOrWhiteSpace(value))
        {
            var code = value.Trim();
            // A null description is treated as empty, so the result never holds the text "null".
            var desc = (LookupCache.Description(lookupName, code) ?? string.Empty).Trim();
            // The dash is added only when a description exists, so a code without a description
            // shows as "X" rather than "X-".
            returnStr = includeCode ? $"{code}{(string.IsNullOrWhiteSpace(desc) ? "" : "-")}" : "";
            returnStr += desc;
        }

        return returnStr;
    }

    #endregion

    /// <summary>
    /// Returns PrintError if the XML data cannot be built, and Cached when the report is queued
    /// rather than printed. In Print mode it returns Printed or PrintError from the Crystal print
    /// call, or NotPrinted if the .rpt file does not exist.
    /// </summary>
    public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample, ReportManager.ReportParameters parms,
                                               IList<ReportManager.ReportDataset> datasetList)
    {
        var printStatus = ReportManager.PrintStatus.NotPrinted;

        // Starts as an empty root element. It is replaced by the serialized document on success,
        // and the method returns early on failure, so this placeholder is never read into the
        // schema.
        var reportDocument = new XDocument(new XElement("Rpt16SchemaSiteFeatureAssessments"));
        // Points the domain processor at the sample's database before the site is read from it
        // below.
        DomainProcessor.SetActiveRepository(sample.DatabasePath, true);

        Site = DomainProcessor.SiteWithSiteVisits;

        Global.SiteVisitId = siteVisitId;
        // First throws if the site has no visit with this id. The call is outside the try block,
        // so the exception reaches the caller instead of becoming PrintError.
        var siteVisit = Site.SiteVisits.First(x => x.Id == siteVisitId);

        #region Populate Generic Parms

        var sampleType = siteVisit.SitePurpose.ToString();

        parms.SampleType = sampleType;
        parms.SampleTypeName = $"{LookupCache.Description("SitePurposeType", sampleType)} ({sampleType})";

        var map = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
        parms.MeasurementNo = map.MeasurementNo;

        var purpose = siteVisit.Purpose.ToCode();
        parms.SampleEventName = $"{LookupCache.Description("SiteVisitPurpose", purpose)} ({purpose})";

        var prog = sample.Program;
        parms.ProgramName = LookupCache.Description("BusinessProgram", prog);
        parms.ProjectName = Site.ProjectName;
        parms.ReportName = "Site Features Report";
        parms.SoftwareVersion = ReportManager.BaseStationVersion;
        parms.SiteVisitComments = siteVisit.Comments;
        parms.PlotSampleNo = Site.SiteIdentifier.ToString();
        parms.DataSource = NOT_IMPLEMENTED;
        parms.CreateUser = NOT_IMPLEMENTED;
        ReportManager.SetCrewNames(parms);
        // A missing start date falls back to DateTime.MinValue, which prints as "0001-01-01".
        parms.MeasurementDate = (Global.VriHeaderVm().StartDate ?? DateTime.MinValue).ToString("yyyy-MM-dd");
        parms.SiteVisitId = Global.SiteVisitId ?? Guid.Empty;

        #endregion

        try
        {
            // Each read of SiteFeatureAssessments builds a new list sorted by MeasurementLocation.
            // This line and the loop below each sort separately.
            parms.HasData = SiteFeatureAssessments.Any().ToYorN();

            var rpt = new Rpt16SchemaSiteFeatureAssessments
                      {
                          Parms      = parms,
                          ReportData = new ReportData
                                       {
                                           SiteVisitId         = siteVisitId.ToString(),
                                           PlotMeasurementId   = PlotMeasurementId.ToString(),
                                           ReportLink          = "1",
                                           IsNfi               = siteVisit.SitePurpose.IsNfi().ToYorN()
                                       },
                          Data = []
                      };

            // Rows are added in ascending MeasurementLocation order. Numbers become strings,
            // lookup codes become "code-description", and flags go through ToYesOrNo.
            foreach (var rec in SiteFeatureAssessments)
            {
                rpt.Data.Add(new ()
                             {
                                 AspectBearing                 = rec.AspectBearing.ToString(),
                                 AspectIsLevel                 = rec.AspectIsLevel.ToYesOrNo(),
                                 BedrockSubstratePercent       = rec.BedrockSubstratePercent.ToString(),
                                 Elevation                     = rec.Elevation.ToString(),
                                 FloodHazard                   = FormatLookups(rec.FloodHazard, "FloodHazard", SHOW_CODE),
                                 FlowingWaterPercent           = rec.FlowingWaterPercent.ToString(),
                                 HasBetweenPlotGullies         = rec.HasBetweenPlotGullies.ToYesOrNo(),
                                 HasGulliesOnIntegratedPlot    = rec.HasGulliesOnIntegratedPlot.ToYesOrNo(),
                                 HasSlopeFailureBetweenPlots   = rec.HasSlopeFailureBetweenPlots.ToYesOrNo(),
                                 HasSlopeFailureOnIntegratedPlot = rec.HasSlopeFailureOnIntegratedPlot.ToYesOrNo(),
                                 MeasurementLocation           = rec.MeasurementLocation,
                                 Microtopography               = FormatLookups(rec.Microtopography, "Microtopography", SHOW_CODE),
                                 RockFragmentSubstratePercent  = rec.RockFragmentSubstratePercent.ToString(),
                                 SitePositionMeso              = FormatLookups(rec.SitePositionMeso, "SitePositionMeso", SHOW_CODE),
                                 SlopePercent                  = rec.SlopePercent.ToString(),
                                 SoilFeatureIsApplicable       = rec.SoilFeatureIsApplicable.ToYesOrNo(),
                                 StandingWaterPercent          = rec.StandingWaterPercent.ToString(),
                                 SurfaceShape                  = FormatLookups(rec.SurfaceShape, "SurfaceShape", SHOW_CODE),
                                 ReportLink                    = "1",
                                 Comments                      = rec.Comments
                             });
            }

            // With no assessments, one empty row carrying only ReportLink is added, so the detail
            // table still has a record. It uses the same "1" link as ReportData and every data
            // row.
            if (!rpt.Data.Any())
            {
                rpt.Data.Add(new DetailRec { ReportLink = "1" });
            }

            // The serializer writes the nested classes as elements named after their properties.
            // The root element takes the class name, matching the placeholder root above.
            var serializer = new XmlSerializer(typeof(Rpt16SchemaSiteFeatureAssessments));

            var memStream  = new MemoryStream();
            serializer.Serialize(memStream, rpt);

            // Serialize leaves the stream position at the end, so it is rewound before loading.
            // Without this, the reader would start at the end of the stream and find no XML.
            memStream.Seek(0, SeekOrigin.Begin);
            var reader = XmlReader.Create(memStream);
            var doc    = XDocument.Load(reader);
            reader.Close();

            memStream.Close();
            doc.ToString();
            reportDocument = doc;
        }
        catch (Exception e)
        {
            Log.Error("Report16: Site Feature Assessments Error Constructing Xml Data", e);

            return ReportManager.PrintStatus.PrintError;
        }

        // This is the typed dataset from the Schema namespace, not the nested class of the same
        // name. With constraint checking turned off, rows that do not meet the dataset's
        // constraints are still loaded.
        var schema = new Schema.Rpt16SchemaSiteFeatureAssessments { EnforceConstraints = NO_CODE };
        // ReadSchema lets the XML's elements fill the dataset's tables by name. A property renamed
        // in the nested classes no longer lines up with its table.
        schema.ReadXml(reportDocument.CreateReader(), XmlReadMode.ReadSchema);

        // Path.Combine is given one string that is already concatenated. The asset path therefore
        // needs its own trailing separator for the file name to form a valid path.
        var reportPath = Path.Combine(ReportManager._ReportAssetPath + "rpt16SiteFeature.rpt");

        printStatus = ReportManager.PrintStatus.NotPrinted;

        // Any option other than Print queues a PDF dataset tagged "SITEFEAT" for later output and
        // does not open the .rpt file here.
        if (parms.PrintOptions != ReportManager.PrintOptions.Print)
        {
            printStatus = ReportManager.PrintStatus.Cached;

            datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, Site, schema, map, ReportManager.FileType.pdf,
                                                             reportPath, "SITEFEAT", siteVisitId, sampleType));
        }
        else
        {
            // The using declaration disposes the ReportDocument when the else block ends, after
            // printing has finished.
            using var rpt = new ReportDocument();

            // If the report file is missing, nothing is printed and the status stays NotPrinted.
            if (File.Exists(reportPath))
            {
                rpt.Load(reportPath);
                // The data source is set after Load, so the loaded layout binds to the filled
                // dataset.
                rpt.SetDataSource(schema);

                printStatus = ReportManager.PrintCrystalReport(rpt, parms.ReportName) ? ReportManager.PrintStatus.Printed 
                                   : ReportManager.PrintStatus.PrintError;
            }
        }

        return printStatus;
    }

    /// <summary>
    /// One detail row of the report. All values are preformatted strings, so the report only
    /// displays them. IsNullable makes XmlSerializer write a null property as an element marked
    /// xsi:nil rather than leaving it out.
    /// </summary>
    public class DetailRec
    {
        [XmlElement(IsNullable = true)]
        public string AspectBearing { get; set; }

        [XmlElement(IsNullable = true)]
        public string AspectIsLevel { get; set; }

        [XmlElement(IsNullable = true)]
        public string BedrockSubstratePercent { get; set; }

        [XmlElement(IsNullable = true)]
        public string StandingWaterPercent { get; set; }

        [XmlElement(IsNullable = true)]
        public string SurfaceShape { get; set; }

        [XmlElement(IsNullable = true)] 
        public string ReportLink { get; set; }

        [XmlElement(IsNullable = true)] 
        public string Comments { get; set; }

        [XmlElement(IsNullable = true)]
        public string Elevation { get; set; }

        [XmlElement(IsNullable = true)]
        public string FloodHazard { get; set; }

        [XmlElement(IsNullable = true)]
        public string FlowingWaterPercent { get; set; }

        [XmlElement(IsNullable = true)]
        public string HasBetweenPlotGullies { get; set; }

        [XmlElement(IsNullable = true)]
        public string HasGulliesOnIntegratedPlot { get; set; }

        [XmlElement(IsNullable = true)]
        public string HasSlopeFailureBetweenPlots { get; set; }

        [XmlElement(IsNullable = true)]
        public string HasSlopeFailureOnIntegratedPlot { get; set; }

        [XmlElement(IsNullable = true)]
        public string MeasurementLocation { get; set; }

        [XmlElement(IsNullable = true)]
        public string Microtopography { get; set; }

        [XmlElement(IsNullable = true)]
        public string RockFragmentSubstratePercent { get; set; }

        [XmlElement(IsNullable = true)]
        public string SitePositionMeso { get; set; }

        [XmlElement(IsNullable = true)]
        public string SlopePercent { get; set; }

        [XmlElement(IsNullable = true)]
        public string SoilFeatureIsApplicable { get; set; }
    }

    /// <summary>
    /// A single header record that the XML carries alongside the detail rows. It holds the visit
    /// and plot measurement ids, the NFI flag as Y or N, and the shared ReportLink value.
    /// </summary>
    public class ReportData
    {
        [XmlElement(IsNullable = true)]
        public string PlotMeasurementId { get; set; }

        [XmlElement(IsNullable = true)]
        public string ReportLink { get; set; }

        [XmlElement(IsNullable = true)]
        public string IsNfi { get; set; }

        [XmlElement(IsNullable = true)]
        public string SiteVisitId { get; set; }
    }

    /// <summary>
    /// The object graph that is serialized to build the report XML. Its root element name and
    /// property names must match the typed dataset's table and column names for ReadXml to fill
    /// them.
    /// </summary>
    public class Rpt16SchemaSiteFeatureAssessments
    {
        /// <summary>
        /// Holds one DetailRec per assessment, or a single placeholder row when there are none.
        /// </summary>
        public List<DetailRec> Data { get; set; }
        public ReportManager.ReportParameters Parms { get; set; }
        public ReportData ReportData { get; set; }
    }
}
