/*
 * Builds a count query on BioGeoClimatic for one zone, subzone, variant and phase, where variant
 * and phase may be database nulls.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlServerCe;
	using SYDAFEN.Common.Data.CRUD.Core;
	
	public class BgcExistsQp : IParameterizedSqlProvider
	{
        private const string _QUERY = @"
SELECT Count(Zone)
FROM BioGeoClimatic 
WHERE @Zone = Zone AND @Subzone = Subzone AND {0} AND {1}
";
		public virtual string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
		{
            // SQL equality never matches NULL, so a DBNull @Variant or @Phase switches its clause
            // to an IS NULL test. Single throws if either parameter is missing or repeated.
            return string.Format
                    (
                        _QUERY,
                        parameters.Single(parameter => parameter.ParameterName == "@Variant").Value is System.DBNull
                                    ? "Variant is NULL"
                                    : "@Variant = Variant",
                        parameters.Single(parameter => parameter.ParameterName == "@Phase").Value is System.DBNull
                                    ? "Phase is NULL"
                                    : "@Phase = Phase"
                    );
        }
	}
}
