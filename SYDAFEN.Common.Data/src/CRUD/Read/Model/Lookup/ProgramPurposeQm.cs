/*
 * Fills a program and site purpose pairing from a row, after the base has mapped its leading
 * columns.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
	public class ProgramPurposeQm : IdQueryModel
	{
		[LookupSource("BusinessProgram")]
		public string BusinessProgram { get; set; }
		public string HotKey { get; set; }
		[LookupSource("SitePurposeType")]
		public string SitePurposeType { get; set; }
		public int? Sort { get; set; }

		public override int Map(object[] results)
		{
			// Reads four columns from the base's index and returns that index plus 4, with the two
			// codes read before Sort and HotKey.
			int mapper = base.Map(results);
			BusinessProgram = (string)results[mapper++];
			SitePurposeType = (string)results[mapper++];
			Sort = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			HotKey = (string)QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
