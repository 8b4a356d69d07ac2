/*
 * Fills an allowed severity value range and its meaning from a row, after the base has mapped its
 * leading columns.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
	public class SeverityRatingAllowedValueQm : IdQueryModel
	{
		[LookupSource("DamageAgentSeverity")]
		public string DamageAgentSeverity { get; set; }
		public string High { get; set; }
		public string HotKey { get; set; }
		public string Low { get; set; }
		public string Meaning { get; set; }
		public int? Sort { get; set; }

		public override int Map(object[] results)
		{
			// Six columns follow the base's index, so the return is that index plus 6. Only
			// DamageAgentSeverity skips DbNullable.
			int mapper = base.Map(results);
			DamageAgentSeverity = (string)results[mapper++];
			// Low and High stay strings as read, with no numeric parsing.
			Low = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			High = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			Meaning = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			Sort = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			HotKey = (string)QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
