/*
 * Builds a query listing, in order, the phases of BioGeoClimatic rows that have the given zone,
 * subzone and variant.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlServerCe;
	using SYDAFEN.Common.Data.CRUD.Core;
	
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
            // A DBNull @Variant turns its test into Variant is NULL, because = never matches NULL.
            // Exactly one @Variant parameter must be present, or Single throws.
            return string.Format
                    (
                        _QUERY,
                        parameters.Single(parameter => parameter.ParameterName == "@Variant").Value is System.DBNull
                                    ? "Variant is NULL"
                                    : "@Variant = Variant"
                    );
        }
	}
}
