using System;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Site
{
  /// <summary>
  /// In since we do not have an rough idea of what Site, Site Visit, or Project metadata should look like yet we are going to create a "DomainMetadata"
  /// container as a possible abstraction of metadata for the domain reliant use cases.  It will need to follow the following rule:
  ///   Create a way to aggregate data to and from queries.  Remove any elements that can be derived from queries that no one wants to pass around in code.
  /// </summary>
  [Serializable]
  public class DomainMetadata
  {
    #region Fields (3)

    private string _pspSitePurposeCode;
    private string _sitePurposeCode;
    private string _siteVisitPurposeCode;

    #endregion Fields

    #region Properties (20)

    [XmlIgnore]
    public string FileName
    {
      get
      {
        // Returns null for an empty or whitespace Path rather than passing it to GetFileName.
        return Path.IsNullOrWhiteSpace()
          ? null
          : System.IO.Path.GetFileName(Path);
      }
    }

    public DateTime? LastModifiedTime { get; set; }

    [XmlIgnore]
    public string LastModifiedTimeString
    {
      get
      {
        // Converts to local time before formatting; if there is no time, an empty string is
        // returned instead of null.
        var time = LastModifiedTime.ToNullableLocalTime();
        return time == null
                 ? string.Empty
                 : time.ToString();
      }
    }

    public string MeasurementStatus { get; set; }

    public string Path { get; set; }

    public Guid ProjectId { get; set; }

    public string ProjectName { get; set; }

    public string PspSiteIdentifier { get; set; }

    public PspSitePurpose? PspSitePurpose { get; set; }

    [XmlIgnore]
    public string PspSitePurposeCode
    {
      get
      {
        // Cached the first time it is read, so a later change to PspSitePurpose is not reflected.
        // A null enum gives an empty string.
        return _pspSitePurposeCode ?? (_pspSitePurposeCode = PspSitePurpose.ToString());
      }
    }

    public Guid SiteId { get; set; }

    public int SiteIdentifier { get; set; }

    public SitePurpose SitePurpose { get; set; }

    [XmlIgnore]
    public string SitePurposeCode
    {
      get
      {
        // Cached on first read; it goes stale if SitePurpose is changed after that.
        return _sitePurposeCode ?? (_sitePurposeCode = SitePurpose.ToString());
      }
    }

    public Guid SiteVisitId { get; set; }

    public int SiteVisitNumber { get; set; }

    public int? SiteVisitPolygonNumber { get; set; }

    public SiteVisitPurpose SiteVisitPurpose { get; set; }

    [XmlIgnore]
    public string SiteVisitPurposeCode
    {
      get
      {
        return _siteVisitPurposeCode ?? (_siteVisitPurposeCode = SiteVisitPurpose.ToString());
      }
    }

    public string SiteVisitStatus { get; set; }

    #endregion Properties
  }
}
