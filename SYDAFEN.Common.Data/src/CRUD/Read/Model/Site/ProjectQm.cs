/*
 * Fills a project, site and site visit summary from a twelve-column row and returns 12. Only
 * MeasurementStatus and SiteId have public setters, so those two alone can be changed from outside
 * after mapping.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
	internal class ProjectQm : IQueryModel
	{
		public string MeasurementStatus { get; set; }
		public int? PolygonNumber { get; private set; }
		public Guid ProjectId { get; private set; }
		public string ProjectName { get; private set; }
		public PspSitePurpose? PspSitePurpose { get; private set; }
		public Guid SiteId { get; set; }
		public int SiteIdentifier { get; private set; }
		public SitePurpose SitePurpose { get; private set; }
		public Guid SiteVisitId { get; private set; }
		public int SiteVisitNumber { get; private set; }
		public SiteVisitPurpose SiteVisitPurpose { get; private set; }
		public string Status { get; private set; }

		public virtual int Map(object[] results)
		{
			int mapper = 0;
			ProjectId = (Guid)results[mapper++];
			ProjectName = (string)results[mapper++];
			// PspSitePurpose, PolygonNumber and Status go through DbNullable; the other nine are
			// cast as given.
			PspSitePurpose = (PspSitePurpose?)QueryModelExtensions.DbNullable(results[mapper++]);
			SiteId = (Guid)results[mapper++];
			SiteIdentifier = (int)results[mapper++];
			SiteVisitId = (Guid)results[mapper++];
			SiteVisitNumber = (int)results[mapper++];
			PolygonNumber = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			// The two enum columns are unboxed directly, so each must hold a value of the enum's
			// underlying type.
			SiteVisitPurpose = (SiteVisitPurpose)results[mapper++];
			SitePurpose = (SitePurpose)results[mapper++];
			Status = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			MeasurementStatus = (string)results[mapper++];

			return mapper;
		}
	}
}
