namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
	/// <summary>
	/// Parameters 0 and 1 are the value and description columns, parameter 2 is the table, and
	/// parameter 3 is the id column compared with the id parameter.
	/// </summary>
	public class LookupWhereIdQp : AllRecordsWhereIdQp
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql($"{queryTemplateParameters[0]}, {queryTemplateParameters[1]}", queryTemplateParameters[2], queryTemplateParameters[3]);
		}
	}
}
