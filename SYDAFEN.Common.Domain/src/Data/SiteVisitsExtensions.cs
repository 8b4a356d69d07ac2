/*
 * Picks a site's latest visit as the one with the highest Number, and its previous visit as the
 * one numbered exactly one less.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    public static class SiteVisitsExtensions
    {
        public static SiteVisit LastVisit(this IEnumerable<SiteVisit> siteVisits)
        {
            // On a tie the first of the highest in enumeration order wins, since OrderByDescending
            // is stable, and an empty sequence gives null.
            return siteVisits.OrderByDescending(n => n.Number).FirstOrDefault();
        }

        public static SiteVisit LastVisit(this ICollection<SiteVisit> siteVisits)
        {
            return siteVisits.OrderByDescending(n => n.Number).FirstOrDefault();
        }

        public static SiteVisit LastVisit(this IIdSelfTrackingCollection<SiteVisit> siteVisits)
        {
            return siteVisits.OrderByDescending(n => n.Number).FirstOrDefault();
        }

        /// <summary>
        /// Looks up by exact number, not by rank. Numbers 1, 2 and 3 give visit 2, but 1 and 3 give
        /// null because no visit is numbered 2, and an empty collection gives null.
        /// </summary>
        public static SiteVisit PreviousVisit(this IIdSelfTrackingCollection<SiteVisit> siteVisits)
        {
            var current = siteVisits.LastVisit();
            if (current == null)
            {
                return null;
            }

            return siteVisits.FirstOrDefault(sv => sv.Number == current.Number - 1);
        }
    }
}
