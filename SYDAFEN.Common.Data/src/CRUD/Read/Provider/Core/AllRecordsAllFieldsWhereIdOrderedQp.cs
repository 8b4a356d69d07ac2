/*
 * Selects every column of table parameter 0 where id column parameter 1 equals the shared id
 * parameter, ordered by parameter 2.
 */
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class AllRecordsAllFieldsWhereIdOrderedQp : AllRecordsWhereOrderedQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("*", queryTemplateParameters[0],
				$"{queryTemplateParameters[1]} = {DataExtensions.IdParameterName}",
				queryTemplateParameters[2]);
		}
	}
}
