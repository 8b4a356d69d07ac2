/*
 * Fills a vegetative species entry, which carries a string Value and no Id, from a seven-column
 * row and returns 7.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
	public class VegetativeSpeciesQm : IQueryModel
	{
		public string Description { get; set; }
		public string HotKey { get; set; }
		public string LatinName { get; set; }
		public string Lifeform { get; set; }
		public int? Sort { get; set; }
		public string TreeSpecies { get; set; }
		public string Value { get; set; }

		public virtual int Map(object[] results)
		{
			// Value comes first at index 0. Description, Sort and HotKey go through DbNullable,
			// and the other four are cast as given.
			int mapper = 0;

			Value = (string)results[mapper++];
			Description = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			LatinName = (string)results[mapper++];
			Lifeform = (string)results[mapper++];
			TreeSpecies = (string)results[mapper++];
			Sort = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			HotKey = (string)QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
