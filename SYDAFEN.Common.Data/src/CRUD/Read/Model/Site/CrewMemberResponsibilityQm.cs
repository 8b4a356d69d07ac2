/*
 * Fills one crew member's responsibility on a site visit from a six-column row and returns 6.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
	public class CrewMemberResponsibilityQm : IQueryModel
	{
		public Guid? CrewMemberId { get; set; }
		public string FirstName { get; set; }
		public Guid Id { get; set; }
		public string LastName { get; set; }
		[LookupSource("SiteVisitResponsibility")]
		public string Responsibility { get; set; }
		public Guid SiteVisitId { get; set; }

		public virtual int Map(object[] results)
		{
			var mapper = 0;

			// CrewMemberId and the names can be absent, so a row may carry no crew member. Id and
			// SiteVisitId are unboxed straight and must be Guids.
			CrewMemberId = (Guid?)QueryModelExtensions.DbNullable(results[mapper++]);
			FirstName = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			LastName = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			Id = (Guid)results[mapper++];
			Responsibility = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			SiteVisitId = (Guid)results[mapper++];

			return mapper;
		}
	}
}
