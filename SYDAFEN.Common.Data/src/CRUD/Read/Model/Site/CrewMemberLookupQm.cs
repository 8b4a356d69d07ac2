/*
 * Fills a crew member's names and certification from three columns after the base's and returns
 * the base index plus 3. Private setters keep outside code from changing them.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
	internal class CrewMemberLookupQm : IdQueryModel
	{
		public string Certification { get; private set; }
		public string FirstName { get; private set; }
		public string LastName { get; private set; }
		public override int Map(object[] results)
		{
			int mapper = base.Map(results);
			FirstName = (string) QueryModelExtensions.DbNullable(results[mapper++]);
			LastName = (string) QueryModelExtensions.DbNullable(results[mapper++]);
			Certification = (string) QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
