using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    /// Contains extensions for the SiteVisitVM object
    /// </summary>
    public static class SiteVisitVmExtensions
    {
        /// <summary>
        /// Gets the last visit to a Site.
        /// </summary>
        /// <param name="siteVisits">The site visits.</param>
        /// <returns></returns>
        public static SiteVisitVm LastVisit(this ICollection<SiteVisitVm> siteVisits)
        {
            // Picks the visit with the highest Number; returns null for an empty collection. Ties
            // keep the earlier item, since OrderByDescending is stable.
            return siteVisits.OrderByDescending(n => n.Number).FirstOrDefault();
        }
    }
}
