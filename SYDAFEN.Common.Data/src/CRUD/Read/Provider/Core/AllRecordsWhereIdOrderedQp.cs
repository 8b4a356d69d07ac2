/*
 * Selects the columns in parameter 0 from table parameter 1 where id column parameter 2 equals the
 * shared id parameter, ordered by parameter 3.
 */
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class AllRecordsWhereIdOrderedQp : AllRecordsWhereOrderedQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(queryTemplateParameters[0], queryTemplateParameters[1],
				$"{queryTemplateParameters[2]} = {DataExtensions.IdParameterName}",
				queryTemplateParameters[3]);
		}
	}
}
