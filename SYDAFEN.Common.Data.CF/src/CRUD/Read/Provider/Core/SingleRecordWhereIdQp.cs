/*
 * Builds a first-row query whose condition compares a key column with the shared id parameter;
 * callers pass the columns, the table and the key column.
 */
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
  public class SingleRecordWhereIdQp : AllRecordsWhereQueryProvider
  {
    public override string Sql(params string[] queryTemplateParameters)
    {
      var sql = base.Sql("Top(1) " + queryTemplateParameters[0], queryTemplateParameters[1],
        string.Format("{0} = {1}", queryTemplateParameters[2], DataExtensions.IdParameterName));
      return sql;
    }
  }
}
