/*
 * Holds one row of a project, site and site visit query, filled by position from a result array.
 * Map reads twelve columns in a fixed order and returns the index after the last one, so the
 * query's select list must name the columns in that same order.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    internal class ProjectQm : IQueryModel
    {
        public String MeasurementStatus { get; set; }

        public Int32? PolygonNumber { get; private set; }

        public Guid ProjectId { get; private set; }

        public String ProjectName { get; private set; }

        public PspSitePurpose? PspSitePurpose { get; private set; }

        public Guid SiteId { get; set; }

        public Int32 SiteIdentifier { get; private set; }

        public SitePurpose SitePurpose { get; private set; }

        public Guid SiteVisitId { get; private set; }

        public Int32 SiteVisitNumber { get; private set; }

        public SiteVisitPurpose SiteVisitPurpose { get; private set; }

        public String Status { get; private set; }

        #region Implementation of IQueryModel

        public virtual Int32 Map(
            Object[] results)
        {
            Int32 iter = 0;

            ProjectId = (Guid)results[iter++];
            ProjectName = (String)results[iter++];
            // Only PspSitePurpose, PolygonNumber and Status pass through DbNullable. The other
            // columns are cast directly and need a non-DBNull value of the target's boxed type.
            PspSitePurpose = (PspSitePurpose?)((Object)results[iter++]).DbNullable();
            SiteId = (Guid)results[iter++];
            SiteIdentifier = (Int32)results[iter++];
            SiteVisitId = (Guid)results[iter++];
            SiteVisitNumber = (Int32)results[iter++];
            PolygonNumber = (Int32?)((Object)results[iter++]).DbNullable();
            SiteVisitPurpose = (SiteVisitPurpose)results[iter++];
            SitePurpose = (SitePurpose)results[iter++];
            Status = (String)((Object)results[iter++]).DbNullable();
            MeasurementStatus = (String)results[iter++];

            // Returns 12, the number of columns consumed.
            return iter;
        }

        #endregion
    }
}
