/*
 * Fills a fixed SELECT template with a column list, a table and a WHERE condition, taken from the
 * first three parameters in that order.
 */
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
  public class AllRecordsWhereQueryProvider : ISqlProvider
  {
    private const string _TEMPLATE = "SELECT {0} FROM {1} WHERE {2}";

    public virtual string Sql(params string[] queryTemplateParameters)
    {
      var sql = string.Format(_TEMPLATE, queryTemplateParameters[0], queryTemplateParameters[1], queryTemplateParameters[2]);
      return sql;
    }
  }
}
