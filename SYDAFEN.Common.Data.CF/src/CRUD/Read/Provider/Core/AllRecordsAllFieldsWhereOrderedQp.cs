/*
 * Selects all columns through the base ordered where query: "*" is placed before the caller's
 * first three template values, which are passed on unchanged. Fewer than three values throws
 * IndexOutOfRangeException.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class AllRecordsAllFieldsWhereOrderedQp : AllRecordsWhereOrderedQueryProvider
    {
        #region Overrides of OrderedQueryProvider

        public override string Sql(
            params string[] queryTemplateParameters)
        {
            string retVal = base.Sql(
                "*",
                queryTemplateParameters[0],
                queryTemplateParameters[1],
                queryTemplateParameters[2]);

            return retVal;
        }

        #endregion
    }
}
