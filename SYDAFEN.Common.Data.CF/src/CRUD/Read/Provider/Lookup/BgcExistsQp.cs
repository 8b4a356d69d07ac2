/*
 * Builds a query that counts the BioGeoClimatic rows matching a zone, subzone, variant and phase
 * given as parameters, so a count above zero means the combination is present.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup
{
    public class BgcExistsQp : IParameterizedSqlProvider
    {
        #region Constants and Fields

        private const string _QUERY = @"
SELECT Count(Zone)
FROM BioGeoClimatic 
WHERE @Zone = Zone AND @Subzone = Subzone AND {0} AND {1}
";

        #endregion

        #region Implementation of IParameterizedSqlProvider

        public virtual string Sql(
            IEnumerable<SqlCeParameter> parameters, 
            params string[] queryTemplateParameters)
        {
            // A test with = never matches NULL, so a DBNull Variant or Phase switches to IS NULL.
            // E.g. a null Variant and a set Phase give "Variant is NULL AND @Phase = Phase".
            // Single throws if either parameter is missing or repeated.
            string retVal = string.Format(
                _QUERY,
                parameters.Single(parameter => parameter.ParameterName == "@Variant").Value is System.DBNull ? "Variant is NULL" : "@Variant = Variant",
                parameters.Single(parameter => parameter.ParameterName == "@Phase").Value is System.DBNull ? "Phase is NULL" : "@Phase = Phase");

            return retVal;
        }

        #endregion
    }
}
