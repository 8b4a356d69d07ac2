/*
 * Builds the succession history report for one site visit. It points the domain processor at the
 * sample's database and fills the shared report parameters from the site, the visit and the lookup
 * cache. It then copies the visit's succession history, tree cover origins and plot tree
 * treatments into the nested serializable classes. That object graph is XML-serialized, reloaded
 * into the Schema dataset, and then either queued in the caller's dataset list or printed at once
 * from a Crystal Reports template. Services come lazily from the injector, and the succession
 * history is fetched again through the global state on every read, so Global.SiteVisitId must be
 * set before any of those reads.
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
  using SYDAFEN.Common.ViewModel;
  using SYDAFEN.Common.ViewModel.Model.Report;

  public class Report07SuccessionHistory
  {
    private const string NOT_IMPLEMENTED = "Not Impl.";
    private IDomainProcessor _domainProcessor;
    private IGlobal _global;
    private ILookupCache _lookupCache;

    /// <summary>
    /// Resolved from the injector on first read and kept in the backing field, so later reads reuse
    /// the same instance; Global and LookupCache below follow the same pattern.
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
    /// Reads the SH plot measurement through the global state for the current SiteVisitId; when
    /// none comes back, SuccessionHistory and both lists built on it are null.
    /// </summary>
    private PlotMeasurement PlotMeasurement
    {
      get
      {
        // search only the SiteVisit attached to this measurement
        return this.Global.PlotMeasurementNoCreate(PlotMeasurementType.SH);
      }
    }

    /// <summary>
    /// Fully qualified because the nested PlotTreeTreatment report class shares the name; returns a
    /// list copy of the history's treatments, or null when there is no succession history, and each
    /// read fetches the history again.
    /// </summary>
    private IEnumerable<SYDAFEN.Common.Domain.Data.PlotTreeTreatment> PlotTreeTreatments
    {
      get
      {
        var item = this.SuccessionHistory;
        return item != null ? item.PlotTreeTreatments.ToList() : null;
      }
    }

    /// <summary>
    /// Same pattern as PlotTreeTreatments, for tree cover origins, qualified to keep it apart from
    /// the nested TreeCoverOrigin class.
    /// </summary>
    private IEnumerable<SYDAFEN.Common.Domain.Data.TreeCoverOrigin> SuccessionAdditionalTreeCoverOrigins
    {
      get
      {
        var item = this.SuccessionHistory;
        return item != null ? item.TreeCoverOrigins.ToList() : null;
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
    /// Joins a trimmed code with its lookup description: " 3A " with description "Young Stand"
    /// gives "3A-Young Stand"; a null or blank description gives just "3A", and a null or blank
    /// value gives an empty string without a lookup.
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
    /// Returns Cached when the dataset is queued in datasetList, Printed or PrintError after a
    /// direct print, NotPrinted when the template file is missing, and PrintError when building the
    /// XML throws; parms is filled in here and also serialized into the report.
    /// </summary>
    public ReportManager.PrintStatus RunReport(Guid siteVisitId, ReportSelectVm sample,
      ReportManager.ReportParameters parms, IList<ReportManager.ReportDataset> datasetList)
    {
      ReportManager.PrintStatus retVal = ReportManager.PrintStatus.NotPrinted;

      XDocument xDoc;
      var xReport = new XDocument(new XElement("Rpt07SchemaSuccessionHistory"));

      // Set the domain processor to use the correct repository database file. Also relay injection service to the
      // child processors.
      this.DomainProcessor.SetActiveRepository(sample.DatabasePath, true);

      // Set siteVisitId on Global
      this.Global.SiteVisitId = siteVisitId;

      this.Global.SiteNavigationVm(SiteVisitSequence.Current);
      var site = DomainProcessor.SiteWithSiteVisits;
      // First throws when the loaded site has no visit with this id, so the id must belong to the
      // database at sample.DatabasePath.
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
      parms.ReportName = "Succession Additional Report";
      parms.SoftwareVersion = ReportManager.BaseStationVersion;
      parms.SiteVisitComments = visit.Comments;
      parms.PlotSampleNo = site.SiteIdentifier.ToString();
      parms.DataSource = NOT_IMPLEMENTED;
      parms.CreateUser = NOT_IMPLEMENTED;
      ReportManager.SetCrewNames(parms);
      // A visit header without a start date falls back to DateTime.MinValue, which prints as
      // "0001-01-01".
      parms.MeasurementDate = Global.VriHeaderVm(SiteVisitSequence.Current).StartDate.GetValueOrDefault(DateTime.MinValue).ToString("yyyy-MM-dd");
      parms.SiteVisitId = this.Global.SiteVisitId.GetValueOrDefault();

      try
      {
        // Set before serialization because parms is written into the XML as the Parms element.
        parms.HasData = this.SuccessionHistory == null ? "N" : "Y";
        var data =
          new Rpt07SchemaSuccessionHistory
            {
              Parms = parms,
              SuccessionHistoryData = new SuccessionHistoryData
              {
                SiteVisitId = siteVisitId.ToString(),
                ReportLink = "1"
              }
            };
        // With no succession history each list still gets one row of empty text (Year null,
        // written as a nil element), so neither collection is empty in the serialized data.
        if (this.SuccessionHistory == null)
        {
          data.TreeCoverOrigins.Add(new TreeCoverOrigin()
          {
            Origin = string.Empty,
            Regeneration = string.Empty,
            Year = null,
            ReportLink = "1"
          });
          data.PlotTreeTreatments.Add(new PlotTreeTreatment()
          {
            TreatmentPercent = 0,
            TreatmentType = string.Empty,
            ReportLink = "1"
          });
        }
        else
        {
          // Rebuilt so the three header fields carry code-description text from FormatLookups;
          // every record, header and child, carries the same ReportLink value "1".
          data = new Rpt07SchemaSuccessionHistory
                   {
                     Parms = parms,
                     SuccessionHistoryData = new SuccessionHistoryData
                                               {
                                                 SiteVisitId = siteVisitId.ToString(),
                                                 ReportLink = "1",
                                                 StandStructure = this.FormatLookups(this.SuccessionHistory.StandStructure, "SuccessionStandStructure"),
                                                 SuccessionStage = this.FormatLookups(this.SuccessionHistory.SuccessionStage, "SuccessionStage"),
                                                 WetlandClass = this.FormatLookups(this.SuccessionHistory.WetlandClass, "SuccessionWetlandClass")
                                               }
                   };
          // Both list properties are non-null in this branch because the history was found,
          // although each property fetches it again.
          foreach (var succession in this.SuccessionAdditionalTreeCoverOrigins)
          {
            data.TreeCoverOrigins.Add(new TreeCoverOrigin()
                                        {
                                          Origin = FormatLookups(succession.Origin, "VegetativeCoverOrigin"),
                                          Regeneration = FormatLookups(succession.Regeneration, "VegetativeRegeneration"),
                                          Year = succession.Year,
                                          ReportLink = "1"
                                        });
          }

          foreach (var succession in this.PlotTreeTreatments)
          {
            data.PlotTreeTreatments.Add(new PlotTreeTreatment()
                                          {
                                            TreatmentPercent = succession.TreatmentPercent,
                                            TreatmentType = FormatLookups(succession.TreatmentType, "PlotTreatmentType"),
                                            Year = succession.Year,
                                            ReportLink = "1"
                                          });
          }

        }
        // Serializes into memory and reloads as an XDocument; the Seek back to the start is
        // needed, otherwise the reader starts at the end of the stream and the load fails. Any
        // exception up to here is logged and returned as PrintError, with nothing added to
        // datasetList.
        var ser = new System.Xml.Serialization.XmlSerializer(typeof(Rpt07SchemaSuccessionHistory));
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
        Log.Error("Report07: Succession Additional Report Error Constructing Xml Data", e);
        return ReportManager.PrintStatus.PrintError;
      }

      // The Schema-qualified dataset, not the nested class of the same name, receives the XML;
      // with EnforceConstraints off, rows that break its constraints still load instead of
      // throwing.
      var rpt07SuccessionAdditionalReport = new Schema.Rpt07SchemaSuccessionHistory();
      rpt07SuccessionAdditionalReport.EnforceConstraints = false;
      rpt07SuccessionAdditionalReport.ReadXml(xReport.CreateReader(), XmlReadMode.ReadSchema);

      // Path.Combine gets one already concatenated string, so _ReportAssetPath must end with a
      // directory separator.
      var rptfname = Path.Combine(ReportManager._ReportAssetPath + @"rpt07SuccessionAdditional.rpt");
      retVal = ReportManager.PrintStatus.NotPrinted;
      // Any option other than Print queues the dataset under the code "SUCCESSADD" with the pdf
      // file type for the caller to render later; Print loads the template and prints immediately.
      if (parms.PrintOptions != ReportManager.PrintOptions.Print)
      {
        retVal = ReportManager.PrintStatus.Cached;
        datasetList.Add(ReportManager.ReportDataset.Make(parms,
          sample,
          site, 
          rpt07SuccessionAdditionalReport, 
          siteVisitIdMap, 
          ReportManager.FileType.pdf,
          rptfname, 
          "SUCCESSADD", 
          siteVisitId, 
          sampleType));
      }
      else
      {
        // Disposed when the else block ends; if the template file is missing nothing is printed
        // and the status stays NotPrinted.
        using var rpt07SuccessionAdditional = new ReportDocument();
        
        if (File.Exists(rptfname))
        {
          rpt07SuccessionAdditional.Load(rptfname);
          rpt07SuccessionAdditional.SetDataSource(rpt07SuccessionAdditionalReport);
          retVal = ReportManager.PrintCrystalReport(rpt07SuccessionAdditional, parms.ReportName) ? ReportManager.PrintStatus.Printed : ReportManager.PrintStatus.PrintError;
        }
      }


      return retVal;
    }

    /// <summary>
    /// One treatment row; ReportLink has no nullable attribute, so unlike the other properties it
    /// would be left out of the XML when null.
    /// </summary>
    public class PlotTreeTreatment
    {
      public string ReportLink { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public int? TreatmentPercent { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string TreatmentType { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public int? Year { get; set; }
    }

    /// <summary>
    /// Root object handed to XmlSerializer; the constructor creates both lists so RunReport can add
    /// rows without null checks.
    /// </summary>
    public class Rpt07SchemaSuccessionHistory
    {
      public Rpt07SchemaSuccessionHistory()
      {
        this.TreeCoverOrigins = new List<TreeCoverOrigin>();
        this.PlotTreeTreatments = new List<PlotTreeTreatment>();
      }

      public ReportManager.ReportParameters Parms { get; set; }

      public List<PlotTreeTreatment> PlotTreeTreatments { get; set; }

      public SuccessionHistoryData SuccessionHistoryData { get; set; }

      public List<TreeCoverOrigin> TreeCoverOrigins { get; set; }
    }

    /// <summary>
    /// Header fields of the report; IsNullable makes a null property appear as an element marked
    /// xsi:nil instead of being dropped.
    /// </summary>
    public class SuccessionHistoryData
    {
      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string ReportLink { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string Comments { get; set; }

      public string SiteVisitId { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string StandStructure { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string SuccessionStage { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string WetlandClass { get; set; }
    }

    /// <summary>
    /// One tree cover origin row; in the empty row added when there is no history, Year is null and
    /// is written as a nil element.
    /// </summary>
    public class TreeCoverOrigin
    {
      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string ReportLink { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string Origin { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public string Regeneration { get; set; }

      [System.Xml.Serialization.XmlElement(IsNullable = true)]
      public int? Year { get; set; }
    }
  }
}
