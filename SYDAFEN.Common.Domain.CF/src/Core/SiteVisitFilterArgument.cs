/*
 * Holds an optional site purpose, an optional site visit purpose and a Debug flag as a filter
 * value, which can be built empty, from a Debug flag, from the two purposes, or by copying another
 * instance.
 */
using System;
using SYDAFEN.Common.Domain.Enum;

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

        public SiteVisitFilterArgument(SiteVisitFilterArgument arg)
        {
            // A null source leaves both purposes null, and Debug is never copied, so it stays
            // false.
            if (arg != null)
            {
                SitePurpose = arg.SitePurpose;
                SiteVisitPurpose = arg.SiteVisitPurpose;
            }
        }

        public SiteVisitFilterArgument(SitePurpose sitePurpose,
            SiteVisitPurpose siteVisitPurpose)
        {
            SitePurpose = sitePurpose;
            SiteVisitPurpose = siteVisitPurpose;
        }

        public bool Equals(SiteVisitFilterArgument obj)
        {
            // Two arguments match when both nullable purposes are equal, including when both are
            // null; Debug plays no part.
            if (obj != null && obj.SitePurpose == SitePurpose && obj.SiteVisitPurpose == SiteVisitPurpose)
            {
                return true;
            }
            return false;
        }

        public bool Debug { get; set; }

        public SitePurpose? SitePurpose { get; set; }

        public SiteVisitPurpose? SiteVisitPurpose { get; set; }
    }
}
