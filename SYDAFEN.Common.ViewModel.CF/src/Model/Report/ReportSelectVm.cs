/*
 * Carries the project, sample site and visit data selected for a report, mostly as plain
 * auto-properties that callers fill in. ProjectSampleNames builds a display label from three of
 * them. GetProxy exposes values by string key, and several of those keys differ from the property
 * they read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ViewModel.Model.Report
{
  public class ReportSelectVm : ProxyData
  {
    public string DatabasePath { get; set; }

    public string Program { get; set; }

    public Guid ProjectId { get; set; }

    public string ProjectName { get; set; }

    public string ProjectSampleNames
    {
      get
      {
        // Example: ProjectName "Alpha", SiteIdentifier 12 and purposes {"Plot", "Remeasure"} give
        // "Alpha (12) Remeasure". Last() throws if SampleEventPurposes is null or empty, so it
        // must be filled before this label is read.
        return string.Format("{0} ({1}) {2}", ProjectName, SiteIdentifier, SampleEventPurposes.Last());
      }
    }

    public string PspComp { get; set; }
    public string PspCompLet { get; set; }
    public string PspMeasurementNo { get; set; }
    public string PspSampleNumber { get; set; }
    public string PspSampleType { get; set; }

    public DateTime? SampleEndDate { get; set; }

    public IEnumerable<string> SampleEventPurposes { get; set; }

    public IEnumerable<int> SampleMeasurementNumbers { get; set; }

    public Guid SampleSiteId { get; set; }

    public IEnumerable<string> SampleSitePurposes { get; set; }

    public IEnumerable<DateRangeClass> SampleVisitDates { get; set; }

    public int SiteIdentifier { get; set; }

    public IEnumerable<SiteVisitMap> SiteVisitIdMap { get; set; }

    /// <summary>
    /// Keys are not always property names: "Project" returns ProjectName, "SampleNumber" returns
    /// SampleSiteId (a Guid), "Sample" returns SiteIdentifier and "PspSitePurpose" returns
    /// PspSampleType. A null obj yields null, and an object of any other type throws at the cast.
    /// </summary>
    private static object GetProxy( object obj, string name )
    {
      object retProxy = null;
      if ( obj != null )
      {
        ReportSelectVm item = (ReportSelectVm)obj;
        var nambino = name;
        switch ( nambino )
        {
          case "DatabasePath":
          retProxy = item.DatabasePath;
          break;

          case "Program":
          retProxy = item.Program;
          break;

          case "Project":
          retProxy = item.ProjectName;
          break;

          case "ProjectId":
          retProxy = item.ProjectId;
          break;

          case "SampleNumber":
          retProxy = item.SampleSiteId;
          break;

          case "Sample":
          retProxy = item.SiteIdentifier;
          break;

          case "SampleVisitDates":
          retProxy = item.SampleVisitDates;
          break;

          case "SampleEndDate":
          retProxy = item.SampleEndDate;
          break;

          case "SampleEventPurposes":
          retProxy = item.SampleEventPurposes;
          break;

          case "SampleMeasurementNumbers":
          retProxy = item.SampleMeasurementNumbers;
          break;

          case "ProjectSampleNames":
          // Reading this key evaluates the computed label, so it throws under the same conditions
          // as ProjectSampleNames.
          retProxy = item.ProjectSampleNames;
          break;

          case "SiteVisitIdMap":
          retProxy = item.SiteVisitIdMap;
          break;

          case "PspSitePurpose":
          retProxy = item.PspSampleType;
          break;

          case "PspComp":
          retProxy = item.PspComp;
          break;

          case "PspCompLet":
          retProxy = item.PspCompLet;
          break;

          case "PspMeasurementNo":
          retProxy = item.PspMeasurementNo;
          break;

          case "PspSampleNumber":
          retProxy = item.PspSampleNumber;
          break;

          default:
          // Names that match no case end up here, including ProjectName, SampleSiteId,
          // SiteIdentifier, PspSampleType and SampleSitePurposes.
          ProxyData.GetProxyOutOfRange( name, item ); 
          break;
        }
      }
      return retProxy;
    }
  }
}
