/*
 * Builds a sorted query for the site series of the BioGeoClimatic row matching zone, subzone,
 * variant and phase. It joins SiteSeries to BioGeoClimatic on BioGeoClimaticId.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlServerCe;
	using SYDAFEN.Common.Data.CRUD.Core;
	
	public class BgcSiteSeriesQp : IParameterizedSqlProvider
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
            // Variant and phase each become an IS NULL test when their parameter holds DBNull, and
            // an equality otherwise. For example, a DBNull phase with a set variant gives @Variant
            // = BGC.Variant AND BGC.Phase IS NULL.
            return string.Format
                    (
                        _QUERY,
                        parameters.Single(parameter => parameter.ParameterName == "@Variant").Value is System.DBNull
                                    ? "BGC.Variant IS NULL"
                                    : "@Variant = BGC.Variant",
                        parameters.Single(parameter => parameter.ParameterName == "@Phase").Value is System.DBNull
                                    ? "BGC.Phase IS NULL"
                                    : "@Phase = BGC.Phase"
                    );
        }
	}
}
