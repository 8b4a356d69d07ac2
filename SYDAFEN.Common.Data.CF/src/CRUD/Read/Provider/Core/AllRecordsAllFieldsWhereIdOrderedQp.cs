/*
 * Builds a SELECT * query filtered on one column equal to the shared id parameter, then ordered.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
  public class AllRecordsAllFieldsWhereIdOrderedQp : AllRecordsWhereOrderedQueryProvider
  {
    public override string Sql(params string[] queryTemplateParameters)
    {
      // Parameter 1 becomes the column compared with DataExtensions.IdParameterName, while
      // parameters 0 and 2 pass through unchanged.
      string sql = base.Sql("*", queryTemplateParameters[0], string.Format("{0} = {1}", queryTemplateParameters[1], DataExtensions.IdParameterName), queryTemplateParameters[2]);

      return sql;
    }
  }
}
