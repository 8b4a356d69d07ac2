/*
 * Returns a fixed query of the distinct BioGeoClimatic variants for one zone and subzone, sorted,
 * which the caller binds as @Zone and @Subzone; any arguments are ignored.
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

		public virtual string Sql(params string[] queryTemplateParameters)
		{
			return _QUERY;
		}
	}
}
