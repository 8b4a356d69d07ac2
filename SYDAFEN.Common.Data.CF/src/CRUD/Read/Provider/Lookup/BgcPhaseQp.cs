/*
 * Builds the phase lookup query for a zone, subzone and variant by filling the template's
 * placeholder with a variant condition.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup
{
	public class BgcPhaseQp : IParameterizedSqlProvider
	{
		private const string _QUERY = @"
SELECT Phase 
FROM BioGeoClimatic 
WHERE @Zone = Zone AND @Subzone = subzone AND {0}
ORDER BY Phase
";

		public virtual string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
		{
			// Single throws unless exactly one @Variant parameter exists. A DBNull value selects
			// "Variant is NULL" because SQL equality never matches NULL.
			var whereVariantString = parameters.Single(parameter => parameter.ParameterName == "@Variant").Value is System.DBNull ? "Variant is NULL" : "@Variant = Variant";
			var query = string.Format(_QUERY, whereVariantString);
			return query;
		}
	}
}
