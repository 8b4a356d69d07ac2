/*
 * Returns the visit with the highest Number, or the default value when the collection is empty.
 */
using System.Linq;
using System.Collections.Generic;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
  public static class SiteVisitVmExtensions
  {
    public static SiteVisitVm LastVisit(this ICollection<SiteVisitVm> siteVisits)
    {
      return siteVisits.OrderByDescending( n => n.Number ).FirstOrDefault();
    }
  }
}
