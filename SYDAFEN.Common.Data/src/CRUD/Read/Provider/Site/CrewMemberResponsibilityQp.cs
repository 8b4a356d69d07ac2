/*
 * Selects the crew member responsibilities of one site visit by matching SiteVisitId to the shared
 * id parameter, sorted by Responsibility.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
	public class CrewMemberResponsibilityQp : AllRecordsWhereIdOrderedQp
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("CrewMemberId, FirstName, LastName, Id, Responsibility, SiteVisitId", "CrewMemberResponsibility", "SiteVisitId", "Responsibility");
		}
	}
}
