/*
 * Returns one fixed query listing distinct Variant values for a zone and subzone; the template
 * parameters are ignored, so the caller must bind @Zone and @Subzone.
 */
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup
{
    public class BgcVariantQp : ISqlProvider
    {
        private const string _QUERY = @"
SELECT Distinct(Variant) 
FROM BioGeoClimatic 
WHERE @Zone = Zone AND @Subzone = subzone
ORDER BY Variant
";
        public virtual string Sql(params string[] queryTemplateParameters) // zone, subzone
        {
            return _QUERY;
        }
    }
}
