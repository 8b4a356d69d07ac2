/*
 * Lists the distinct values of column parameter 0 from table parameter 1 where id column parameter
 * 2 equals the shared id parameter, sorted by column parameter 0.
 */
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class AllRecordsDistinctFieldWhereIdOrderedQP : AllRecordsWhereOrderedQueryProvider
	{

		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(string.Format("DISTINCT({0})", queryTemplateParameters[0]),
				queryTemplateParameters[1],
				string.Format("{0} = {1}", queryTemplateParameters[2], DataExtensions.IdParameterName),
				queryTemplateParameters[0]);
		}
	}
}
