/*
 * Selects every column of one row from table parameter 0 where id column parameter 1 equals the
 * shared id parameter.
 */
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
	public class SingleRecordAllFieldsWhereIdQp : AllRecordsWhereQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("Top(1) *", queryTemplateParameters[0],
				string.Format("{0} = {1}", queryTemplateParameters[1], DataExtensions.IdParameterName));
		}
	}
}
