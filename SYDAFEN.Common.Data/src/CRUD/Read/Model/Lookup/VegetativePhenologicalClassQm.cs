/*
 * Fills a phenological class entry from a row, after the base has mapped its leading columns.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
	public class VegetativePhenologicalClassQm : IdQueryModel
	{
		public string ConiferOrDeciduous { get; set; }
		public string Description { get; set; }
		public string HotKey { get; set; }
		public string PhenologicalClass { get; set; }
		public int? Sort { get; set; }

		public override int Map(object[] results)
		{
			// Reads five columns past the base's index and returns that index plus 5.
			// PhenologicalClass and ConiferOrDeciduous skip DbNullable.
			int mapper = base.Map(results);

			PhenologicalClass = (string) results[mapper++];
			Description = (string) QueryModelExtensions.DbNullable(results[mapper++]);
			ConiferOrDeciduous = (string) results[mapper++];
			Sort = (int?) QueryModelExtensions.DbNullable(results[mapper++]);
			HotKey = (string) QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
