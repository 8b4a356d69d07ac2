/*
 * Builds a SELECT * query with a caller-supplied filter.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
  public class AllRecordsAllFieldsWhereQp : AllRecordsWhereQueryProvider
  {
    public override string Sql(params string[] queryTemplateParameters)
    {
      // Needs at least two parameters; any beyond the second are ignored.
      string sql = base.Sql("*", queryTemplateParameters[0], queryTemplateParameters[1]);

      return sql;
    }
  }
}
