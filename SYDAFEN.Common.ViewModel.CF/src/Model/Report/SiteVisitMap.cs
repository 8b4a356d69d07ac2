/*
 * Links one site visit's id to its measurement number, site purpose and visit intent. All four are
 * supplied to the constructor and remain settable afterwards.
 */
using System;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.ViewModel.Model.Report
{
  public class SiteVisitMap
  {
    public SiteVisitMap( int measureNo, Guid siteVistiId, SitePurpose sitePurpose, SiteVisitPurpose intent )
    {
      SiteVisitId = siteVistiId;
      MeasurementNo = measureNo;
      SitePurpose = sitePurpose;
      Intent = intent;
    }
    public int MeasurementNo { get; set; }
    public SitePurpose SitePurpose { get; set; }
    public Guid SiteVisitId { get; set; }
    public SiteVisitPurpose Intent { get; set; }
  }
}
