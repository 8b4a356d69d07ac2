/*
 * Describes one repository entry by project, site and site visit, and offers two ways to match it:
 * by the visit's Guid or by its path.
 */
using System;

namespace SYDAFEN.Common.Utility.IO.Repository
{
    public class RepositoryIdentifier
    {
        public const int SITE_VISIT_PURPOSE_POSITION_IN_PATH = 5;

        public string Join { get; set; }
        public string MeasurementStatus { get; set; }
        public string Path { get; set; }
        public string ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string PspSiteIdentifier { get; set; }
        public string PspSitePurpose { get; set; }

        public string SiteId { get; set; }

        public int SiteIdentifier { get; set; }
        public string SitePurpose { get; set; }

        public Guid SiteVisitId { get; set; }

        public int SiteVisitNumber { get; set; }
        public int? SiteVisitPolygonNumber { get; set; }
        public string SiteVisitPurpose { get; set; }

        public bool HasIdentifier(Guid id)
        {
            // Guid comparison by value; an unset SiteVisitId is Guid.Empty and matches only
            // Guid.Empty.
            return SiteVisitId.Equals(id);
        }

        public bool HasPath(string path)
        {
            // An ordinal, case-sensitive match; Path must be set, because a null Path throws here.
            return Path.Equals(path);
        }
    }
}
