/*
 * Holds one allowed severity row from a lookup query. It fills itself from a positional result
 * array, starting at the index the base Map returns and returning the next free index.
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
			var i = base.Map(results);
			// Columns are read in query order, not declaration order. DamageAgentSeverity skips
			// DbNullable, so a DBNull there fails the cast.
			DamageAgentSeverity = (string) results[i++];
			Low = (string) results[i++].DbNullable();
			High = (string) results[i++].DbNullable();
			Meaning = (string) results[i++].DbNullable();
			Sort = (int?) results[i++].DbNullable();
			HotKey = (string) results[i++].DbNullable();
			return i;
		}
	}
}
