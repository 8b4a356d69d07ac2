/*
 * Builds SELECT text for lookup reads by turning positional parameters into a column list plus a
 * source name and passing both to the base provider's Sql. CodeQp fixes the three columns, and
 * AllRecordsDistinctFieldQp wraps a single column in DISTINCT.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    using Model.Core;

    public class LookupQp :
        QueryProvider
    {
        /// <summary>
        /// Needs at least four parameters. The first three are joined into one list such as "Value,
        /// Description, HotKey", and the fourth is passed on as the second argument.
        /// </summary>
        public override string Sql(params string[] queryTemplateParameters)
        {
            var template = base.Sql(string.Format("{0}, {1}, {2}", queryTemplateParameters[0], queryTemplateParameters[1], queryTemplateParameters[2]),
                                    queryTemplateParameters[3]);
            return template;
        }
    }

    public class CodeQp :
        LookupQp
    {
        /// <summary>
        /// Selects the Value, Description and HotKey columns of the code table given as parameter 0.
        /// </summary>
        public override string Sql(params string[] queryTemplateParameters)
        {
            var template = base.Sql("Value", "Description", "HotKey", queryTemplateParameters[0]);
            return template;
        }
    }

    public class AllRecordsDistinctFieldQp :
        QueryProvider
    {

        /// <summary>
        /// Parameter 0 becomes, for example, "DISTINCT(Zone)", and parameter 1 is passed on. Fewer
        /// than two parameters throws IndexOutOfRangeException.
        /// </summary>
        public override string Sql(params string[] queryTemplateParameters)
        {
            var template = base.Sql(string.Format("DISTINCT({0})", queryTemplateParameters[0]), queryTemplateParameters[1]);
            return template;
        }
    }
}
