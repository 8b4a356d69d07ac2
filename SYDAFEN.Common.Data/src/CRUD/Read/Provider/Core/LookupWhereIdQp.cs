using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
	/// <summary>
	/// Parameter 3 builds a comparison with the id parameter.
	/// </summary>
	public class LookupWhereIdQp : AllRecordsWhereIdQp
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(queryTemplateParameters[0], queryTemplateParameters[1], queryTemplateParameters[2],
				$"{queryTemplateParameters[3]} = {DataExtensions.IdParameterName}");
		}
	}
}
