/*
 * Fills a damage agent severity model by letting the base map its leading columns and then reading
 * five more in a fixed order.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
	public class DamageAgentSeverityRatingQm : IdQueryModel
	{
		public string DamageAgent { get; set; }
		public string DamageAgentSeverity { get; set; }
		public string HotKey { get; set; }
		public int? Sort { get; set; }
		public string TreeLossIndicator { get; set; }

		public override int Map(object[] results)
		{
			// Continues at the index base.Map returns, so the result is that index plus 5.
			int mapper = base.Map(results);
			DamageAgent = (string) results[mapper++];
			TreeLossIndicator = (string) QueryModelExtensions.DbNullable(results[mapper++]);
			DamageAgentSeverity = (string) results[mapper++];
			Sort = (int?) QueryModelExtensions.DbNullable(results[mapper++]);
			HotKey = (string) QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
