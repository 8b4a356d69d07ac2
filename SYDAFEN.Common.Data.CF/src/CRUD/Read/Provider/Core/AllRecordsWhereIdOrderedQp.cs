using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
  /// <summary>
  /// Adds a filter of the form column = id parameter to the ordered query, so callers pass a column
  /// name instead of a full clause.
  /// </summary>
  public class AllRecordsWhereIdOrderedQp : AllRecordsWhereOrderedQueryProvider
  {
    /// <summary>
    /// Get all the records from a database query template that are owned by a database record specified by the
    /// ID parameter ordered specified by queryTemplateParameters.
    /// 
    /// queryTemplateParameters[0] is columns that we'll put into the SELECT part of the query. This allows
    /// queryTemplateParameters to be split among fields with full legth and those without.
    /// queyTemplateParameters[1] is the table to select data from. Specify a complete table name with the
    /// SQL qualifier if you're doing a query not tied to a particular view.
    /// queryTemplateParameters[2] is the column name of the ID column of a database query to use for the
    /// where clause.
    /// queryTemplateParameters[3] is a comma delimited string of columns to order by. This must be 
    /// specified as fully qualified column names so the definition order will remain unambiguous.
    /// 
    /// IDs should always be in the "table alias.column name" format (for example, FSP.Id) otherwise query
    /// execution will fail with a variable not declared error.
    /// </summary>
    /// <param name="queryTemplateParameters"></param>
    /// <returns></returns>
    public override string Sql(params string[] queryTemplateParameters)
    {
      // A call with fewer than four parts throws an index error. The third part becomes, for
      // example, "FSP.Id = " followed by the id parameter name.
      return base.Sql(new[]
        {
          queryTemplateParameters[0],
          queryTemplateParameters[1],
          string.Format("{0} = {1}", queryTemplateParameters[2], DataExtensions.IdParameterName),
          queryTemplateParameters[3]
        });
    }
  }
}
