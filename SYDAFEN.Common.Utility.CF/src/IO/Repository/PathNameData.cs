/*
 * A plain set of string fields naming a project, a site and a site visit, with no logic; every
 * value, ids and numbers included, is held as text.
 */
namespace SYDAFEN.Common.Utility.IO.Repository
{
    public class PathNameData
    {
        public string Join { get; set; }
        public string ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string SiteId { get; set; }
        public string SiteName { get; set; }
        public string SitePurpose { get; set; }
        public string SiteVisitId { get; set; }
        public string SiteVisitNumber { get; set; }
        public string SiteVisitPolygonNumber { get; set; }
        public string SiteVisitPurpose { get; set; }
        public string SiteVisitStatus { get; set; }
    }
}
