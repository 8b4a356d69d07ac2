/*
 * Property bag describing a site visit's repository, matched either by its SiteVisitId or by its
 * exact path.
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
        public Int32 SiteVisitNumber { get; set; }
        public Int32? SiteVisitPolygonNumber { get; set; }
        public string SiteVisitPurpose { get; set; }

        public bool HasIdentifier(Guid id)
        {
            // Guid equality compares the whole value.
            return SiteVisitId.Equals(id);
        }
        public bool HasPath(string path)
        {
            // string.Equals is ordinal and case-sensitive, so paths differing only in case or
            // separator style do not match. A null Path throws.
            return Path.Equals(path);
        }
    }
}
