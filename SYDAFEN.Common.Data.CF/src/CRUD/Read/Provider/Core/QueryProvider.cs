/*
 * Base SQL builder that fills a two-slot SELECT template.
 */
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
  public class QueryProvider : ISqlProvider
  {
    private const string _TEMPLATE = "SELECT {0} FROM {1}";
    
    public virtual string Sql(params string[] queryTemplateParameters)
    {
      // For ("*", "Site") this gives "SELECT * FROM Site". Fewer than two parameters throw
      // IndexOutOfRangeException.
      string sql = string.Format(_TEMPLATE, queryTemplateParameters[0], queryTemplateParameters[1]);
      
      return sql;
    }
  }
}
