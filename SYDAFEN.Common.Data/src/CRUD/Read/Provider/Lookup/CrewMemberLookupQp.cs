/*
 * Lists crew members with their certification types, sorted by first name and then last name; the
 * left join keeps members with no certification and repeats a member once per certification.
 */
using SYDAFEN.Common.Data.CRUD.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup
{
	public class CrewMemberLookupQp : OrderedQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(
				"CM.Id, CM.FirstName, CM.LastName, CMC.CertificationType",
				"CrewMember AS CM LEFT OUTER JOIN CrewMemberCertification AS CMC ON CM.Id = CMC.CrewMemberId",
				"CM.FirstName, CM.LastName");
		}
	}
}
