/*
 * Fills a biogeoclimatic classification model from one row, taking each column in a fixed order
 * and returning the count consumed so callers know where the row ends.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
	public class BioGeoClimaticQm : IQueryModel
	{
		public string HotKey { get; set; }
		public int Id { get; set; }
		public string NaturalDisturbance { get; set; }
		public string Notes { get; set; }
		public string Phase { get; set; }
		public string PhaseName { get; set; }
		public int? Sort { get; set; }
		public string Subzone { get; set; }
		public string SubzoneName { get; set; }
		public string Variant { get; set; }
		public string VariantName { get; set; }
		public string Zone { get; set; }
		public string ZoneName { get; set; }

		/// <summary>
		/// Thirteen columns, indexes 0 to 12, so the return is 13. The order here, not the property
		/// order, must match the row.
		/// </summary>
		public virtual int Map(object[] results)
		{
			int mapper = 0;

			// Id, Zone, Subzone, NaturalDisturbance, ZoneName and SubzoneName skip DbNullable and
			// are cast as given; the other seven pass through it first.
			Id = (int)results[mapper++];
			Zone = (string)results[mapper++];
			Subzone = (string)results[mapper++];
			Variant = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			Phase = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			NaturalDisturbance = (string)results[mapper++];
			ZoneName = (string)results[mapper++];
			SubzoneName = (string)results[mapper++];
			VariantName = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			PhaseName = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			Notes = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			Sort = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			HotKey = (string)QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
