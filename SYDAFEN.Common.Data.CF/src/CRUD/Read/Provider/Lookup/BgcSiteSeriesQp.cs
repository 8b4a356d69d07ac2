/*
 * Builds the site series query for one biogeoclimatic unit. Zone and Subzone always compare by
 * parameter, while Variant and Phase may switch to IS NULL.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup
{
    public class BgcSiteSeriesQp : SYDAFEN.Common.Data.CRUD.Core.IParameterizedSqlProvider
    {
        private const string _QUERY = @"
SELECT SS.Series 
FROM SiteSeries as SS
JOIN BioGeoClimatic as BGC ON SS.BioGeoClimaticId = BGC.Id
WHERE @Zone = BGC.Zone AND @Subzone = BGC.Subzone AND {0} AND {1}
ORDER BY SS.Series
";

        public virtual string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
        {
            // A DBNull value gives IS NULL, since = NULL matches no row; a null Value does not.
            // Single throws unless exactly one parameter has each name.
            var sql = string.Format(_QUERY,
                                    parameters.Single(parameter => parameter.ParameterName == "@Variant").Value is System.DBNull ? "BGC.Variant IS NULL" : "@Variant = BGC.Variant",
                                    parameters.Single(parameter => parameter.ParameterName == "@Phase").Value is System.DBNull ? "BGC.Phase IS NULL" : "@Phase = BGC.Phase");
            return sql;
        }
    }
}
