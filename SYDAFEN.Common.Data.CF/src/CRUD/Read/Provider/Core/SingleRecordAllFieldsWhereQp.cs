/*
 * Asks the base template for the first row with all columns; callers pass only the table and the
 * condition.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
  public class SingleRecordAllFieldsWhereQp : AllRecordsWhereQueryProvider
  {
    public override string Sql(params string[] queryTemplateParameters)
    {
      var sql = base.Sql("Top(1) *", queryTemplateParameters[0], queryTemplateParameters[1]);
      return sql;
    }
  }
}
