using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
	/// <remarks>
	/// Provider takes 2 parameters, the table name and the name of the id field in the table.  query will use DataExtensions.IdParameterName 
	/// in place of the paramater to query.
	/// </remarks>
	public class AllRecordsAllFieldsWhereIdQp : AllRecordsWhereQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("*", queryTemplateParameters[0],
				$"{queryTemplateParameters[1]} = {DataExtensions.IdParameterName}");
		}
	}
}
