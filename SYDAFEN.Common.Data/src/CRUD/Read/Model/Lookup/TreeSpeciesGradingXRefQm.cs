/*
 * Fills a tree species to grading cross-reference from a row, after the base has mapped its
 * leading columns.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
	public class TreeSpeciesGradingXRefQm : IdQueryModel
	{
		public string HotKey { get; set; }
		public int? Sort { get; set; }
		public string TreeSpecies { get; set; }
		public string TreeSpeciesGrading { get; set; }

		public override int Map(object[] results)
		{
			// Adds four columns to the base's index. TreeSpecies and TreeSpeciesGrading are cast
			// as given.
			int mapper = base.Map(results);
			TreeSpecies = (string)results[mapper++];
			TreeSpeciesGrading = (string)results[mapper++];
			Sort = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			HotKey = (string)QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
