/*
 * Holds an optional site purpose and an optional site-visit purpose for filtering site visits,
 * plus a debug flag, in a class marked serializable.
 */
using SYDAFEN.Common.Domain.Enum;
using System;

namespace SYDAFEN.Common.Domain.Core
{
    [Serializable]
    public class SiteVisitFilterArgument
    {
        public SiteVisitFilterArgument(bool debug)
        {
            Debug = debug;
        }

        public SiteVisitFilterArgument()
        {
        }

        /// <summary>
        /// Copies only the two purposes, so Debug stays false. A null argument leaves both purposes
        /// null.
        /// </summary>
        public SiteVisitFilterArgument(SiteVisitFilterArgument arg)
        {
            if (arg != null)
            {
                SitePurpose = arg.SitePurpose;
                SiteVisitPurpose = arg.SiteVisitPurpose;
            }
        }

        public SiteVisitFilterArgument(SitePurpose sitePurpose, SiteVisitPurpose siteVisitPurpose)
        {
            SitePurpose = sitePurpose;
            SiteVisitPurpose = siteVisitPurpose;
        }

        /// <summary>
        /// Compares only the two purposes and ignores Debug. A null argument gives false.
        /// </summary>
        public bool Equals(SiteVisitFilterArgument obj)
        {
            if (obj != null)
            {
                Nullable<SitePurpose> sitePurpose = obj.SitePurpose;
                Nullable<SitePurpose> ownSitePurpose = SitePurpose;
                // GetValueOrDefault alone would treat a missing purpose as the enum's zero value,
                // so comparing a null purpose with one set to that zero value would match.
                // Comparing HasValue too keeps them apart, and two nulls still count as equal.
                if ((sitePurpose.GetValueOrDefault() == ownSitePurpose.GetValueOrDefault()) &
                    (sitePurpose.HasValue == ownSitePurpose.HasValue))
                {
                    Nullable<SiteVisitPurpose> siteVisitPurpose = obj.SiteVisitPurpose;
                    Nullable<SiteVisitPurpose> ownSiteVisitPurpose = SiteVisitPurpose;
                    return (siteVisitPurpose.GetValueOrDefault() == ownSiteVisitPurpose.GetValueOrDefault()) &
                           (siteVisitPurpose.HasValue == ownSiteVisitPurpose.HasValue);
                }
            }

            return false;
        }

        public bool Debug { get; set; }

        public SitePurpose? SitePurpose { get; set; }

        public SiteVisitPurpose? SiteVisitPurpose { get; set; }
    }
}
