/*
 * Builds the natural disturbance report for one site visit. It points the domain processor at the
 * sample's database, fills the shared report parameters from the site, the visit and the lookup
 * cache, and turns each natural disturbance of the visit's succession history into a row of
 * strings. The rows, a small header and the parameters are XML-serialized and reloaded into the
 * Schema dataset. The result is either queued in the caller's dataset list or printed from a
 * Crystal Reports template. Services are resolved lazily from the injector, and the history is
 * fetched through the global state on each read, so Global.SiteVisitId is set before any of them.
 */
namespace SYDAFEN.BaseStation.UI.Report
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.IO;
  using System.Linq;
  using System.Xml;
  using System.Xml.Linq;
  using CrystalDecisions.CrystalReports.Engine;
  using SYDAFEN.BaseStation.UI.Report.Schema;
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
  using CrystalDecisions.Shared;
  using SYDAFEN.Common.ViewModel;

  public class Report08SuccessionNatDist
  {
    private const string NOT_IMPLEMENTED = "Not Impl.";
    private IDomainProcessor _domainProcessor;
    private IGlobal _global;
    private ILookupCache _lookupCache;

    /// <summary>
    /// Resolved from the injector on first read and cached in the field; Global and LookupCache
    /// below work the same way.
    /// </summary>
    private IDomainProcessor DomainProcessor
    {
      get
      {
        return this._domainProcessor ?? (this._domainProcessor = Injector.Resolve<IDomainProcessor>());
      }
    }

    private IGlobal Global
    {
      get
      {
        return this._global ?? (this._global = Injector.Resolve<IGlobal>());
      }
    }

    private ILookupCache LookupCache
    {
      get
      {
        return this._lookupCache ?? (this._lookupCache = Injector.Resolve<ILookupCache>());
      }
    }

    /// <summary>
    /// A list copy of the history's natural disturbances, or null without a succession history;
    /// each read fetches the measurement and history again, so every read in RunReport builds a new
    /// list.
    /// </summary>
    private IList<NaturalDisturbance> NaturalDisturbances
    {
      get
      {
        var item = this.SuccessionHistory;
        return item != null ? item.NaturalDisturbances.ToList() : null;
      }
    }

    /// <summary>
    /// Reads the SH plot measurement through the global state for the current SiteVisitId; null
    /// when there is none, which makes SuccessionHistory and NaturalDisturbances null as well.
    /// </summary>
    private PlotMeasurement PlotMeasurement
    {
      get
      {
        // search only the SiteVisit attached to this measurement
        return this.Global.PlotMeasurementNoCreate(PlotMeasurementType.SH);
      }
    }

    private SuccessionHistory SuccessionHistory
    {
      get
      {
        return this.PlotMeasurement?.SuccessionHistory;
      }
    }

    /// <summary>
    /// Trims the code and appends "-" plus its lookup description: "7" with description "Fire"
    /// gives "7-Fire", "7" with no description gives "7", and a blank value gives an empty string.
    /// </summary>
    public string FormatLookups(string value, string lookupName)
    {
      var retVal = string.Empty;
      if (!string.IsNullOrWhiteSpace(value))
      {
        var _value = value.Trim();
        var deVal = (LookupCache.Description(lookupName, _value) ?? "").Trim();
        retVal = _value + (!string.IsNullOrWhiteSpace(deVal) ? "-" : "") + deVal;
      }
      return retVal;
    }

    /// <summary>
    /// Returns Cached when queued in datasetList, Printed or PrintError after a direct print,
    /// NotPrinted when the template is missing, and PrintError when building the XML throws.
    /// </summary>
    public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample,
      ReportManager.ReportParameters parms, IList<ReportManager.ReportDataset> datasetList)
    {
      ReportManager.PrintStatus retVal = ReportManager.PrintStatus.NotPrinted;

      XDocument xDoc;
      var xReport = new XDocument(new XElement("Rpt08SchemaSuccessionNatDist"));

      // Set the domain processor to use the correct repository database file. Also relay injection service to the
      // child processors.
      this.DomainProcessor.SetActiveRepository(sample.DatabasePath, true);

      // Set siteVisitId on Global
      this.Global.SiteVisitId = siteVisitId;

      var site = DomainProcessor.SiteWithSiteVisits;
      // First throws when the loaded site has no visit with this id.
      var visit = site.SiteVisits.First(x => x.Id == siteVisitId);

      var sampleType = visit.SitePurpose.ToString();
      parms.SampleType = sampleType;
      parms.SampleTypeName = this.LookupCache.Description("SitePurposeType", sampleType) + " (" + sampleType + ")";

      var siteVisitIdMap = sample.SiteVisitIdMap.FirstOrDefault(x => x.SiteVisitId == siteVisitId);
      parms.MeasurementNo = siteVisitIdMap.MeasurementNo;
      var eventType = visit.Purpose.ToCode();
      parms.SampleEventName = this.LookupCache.Description("SiteVisitPurpose", eventType) + " (" + eventType + ")";
      var program = sample.Program;
      parms.ProgramName = this.LookupCache.Description("BusinessProgram", program);
      parms.ProjectName = site.ProjectName;

      // set parms
      parms.ReportName = "Succession Additional Natural Disturbances Report";
      parms.SoftwareVersion = ReportManager.BaseStationVersion;
      parms.SiteVisitComments = visit.Comments;
      parms.PlotSampleNo = site.SiteIdentifier.ToString();
      parms.DataSource = NOT_IMPLEMENTED;
      parms.CreateUser = NOT_IMPLEMENTED;
      ReportManager.SetCrewNames(parms);
      // A missing start date becomes DateTime.MinValue, printed as "0001-01-01".
      parms.MeasurementDate = this.Global.VriHeaderVm(SiteVisitSequence.Current).StartDate.GetValueOrDefault(DateTime.MinValue).ToString("yyyy-MM-dd");
      parms.SiteVisitId = this.Global.SiteVisitId.GetValueOrDefault();

      try
      {
        // Without an SH measurement the header still serializes: PlotMeasurementId is an empty
        // string and MeasurementStatus the literal "Skipped".
        var data =
          new Rpt08SchemaSuccessionNatDist
            {
              Parms = parms,
              ReportData = new ReportData
              {
                SiteVisitId = siteVisitId.ToString(),
                PlotMeasurementId = this.PlotMeasurement?.Id.ToString() ?? string.Empty,
                MeasurementStatus = this.PlotMeasurement != null ? this.PlotMeasurement.MeasurementStatus : "Skipped"
              }
            };

        // Created even when there are no disturbances, so the collection is serialized empty
        // rather than left null; rows come only from a non-null NaturalDisturbances.
        data.NaturalDisturbanceData = new List<NaturalDisturbanceList>();
        if (NaturalDisturbances != null)
        {
          foreach (var nd in NaturalDisturbances)
          {
            data.NaturalDisturbanceData.Add(new NaturalDisturbanceList
            {
              SuccessionHistoryId = this.SuccessionHistory.Id.ToString(),
              Code = this.FormatLookups(nd.Code, "Disturbance"),
              Comments = nd.Comments,
              DisturbancePercent = nd.DisturbancePercent.ToString(),
              MortalityBasis = this.FormatLookups(nd.MortalityBasis, "MortalityBasis"),
              MortalityPercent = nd.MortalityPercent.ToString(),
              Year = nd.Year.ToString()
            });
          }
        }


        // Set after the rows are built but before serialization, since parms is written into the
        // XML; it tells whether at least one disturbance exists.
        parms.HasData = (NaturalDisturbances != null && NaturalDisturbances.Any()).ToYorN();
        // The stream must be rewound before reading, otherwise the load starts at the end and
        // fails; any exception here is logged and returned as PrintError, with nothing queued.
        var ser = new System.Xml.Serialization.XmlSerializer(typeof(Rpt08SchemaSuccessionNatDist));
        var mem = new System.IO.MemoryStream();
        ser.Serialize(mem, data);
        mem.Seek(0, System.IO.SeekOrigin.Begin);
        var xmlReader = System.Xml.XmlReader.Create(mem);
        xDoc = System.Xml.Linq.XDocument.Load(xmlReader);
        xmlReader.Close();
        mem.Close();
        xReport = xDoc;
      }
      catch (Exception e)
      {
        Log.Error("Report08: Succession Additional Natural Disturbance Report Error Constructing Xml Data", e);
        return ReportManager.PrintStatus.PrintError;
      }

      // The Schema-qualified dataset, not the nested class of the same name, takes the XML;
      // EnforceConstraints off lets rows that break its constraints load without throwing.
      var rpt08SuccessionNatDistReport = new Schema.Rpt08SchemaSuccessionNatDist { EnforceConstraints = false };
      rpt08SuccessionNatDistReport.ReadXml(xReport.CreateReader(), XmlReadMode.ReadSchema);

      // The asset path is concatenated before Path.Combine, so it must already end with a
      // directory separator.
      var rptfname = Path.Combine(ReportManager._ReportAssetPath + @"rpt08SuccessionNatDist.rpt");
      retVal = ReportManager.PrintStatus.NotPrinted;
      // Any option but Print queues the dataset under the code "SUCCESSNATDIST" for later pdf
      // output; Print loads the template and prints now.
      if (parms.PrintOptions != ReportManager.PrintOptions.Print)
      {
        retVal = ReportManager.PrintStatus.Cached;
        datasetList.Add(ReportManager.ReportDataset.Make(parms, sample, site, rpt08SuccessionNatDistReport,
          siteVisitIdMap, ReportManager.FileType.pdf, rptfname, "SUCCESSNATDIST", siteVisitId, sampleType));
      }
      else
      {
        // Disposed at the end of the else block; if the template file is missing the status stays
        // NotPrinted.
        using var rpt08SuccessionNatDist = new ReportDocument();
        
        if (File.Exists(rptfname))
        {
          rpt08SuccessionNatDist.Load(rptfname);
          rpt08SuccessionNatDist.SetDataSource(rpt08SuccessionNatDistReport);
          retVal = ReportManager.PrintCrystalReport(rpt08SuccessionNatDist, parms.ReportName) ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
        }
      }


      return retVal;
    }

    /// <summary>
    /// One disturbance row; all values are text, and IsNullable writes a null as a nil element
    /// instead of dropping it.
    /// </summary>
    public class NaturalDisturbanceList
    {
      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string Code { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string MortalityPercent { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string Year { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string Comments { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string DisturbancePercent { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string MortalityBasis { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string SuccessionHistoryId { get; set; }
    }

    /// <summary>
    /// Header record; PlotMeasurementId and MeasurementStatus hold fallback text when no
    /// measurement exists.
    /// </summary>
    public class ReportData
    {
      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string SiteVisitId { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string PlotMeasurementId { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string MeasurementStatus { get; set; }
    }

    /// <summary>
    /// Root object for XmlSerializer; it has no constructor, so NaturalDisturbanceData stays null
    /// until RunReport assigns a list.
    /// </summary>
    public class Rpt08SchemaSuccessionNatDist
    {
      public List<NaturalDisturbanceList> NaturalDisturbanceData { get; set; }

      public ReportManager.ReportParameters Parms { get; set; }

      public ReportData ReportData { get; set; }
    }
  }
}
