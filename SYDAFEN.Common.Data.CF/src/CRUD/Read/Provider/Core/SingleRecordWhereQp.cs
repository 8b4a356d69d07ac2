/*
 * Limits a where query to one row by prefixing the column list with Top(1), e.g. "Id" becomes
 * "Top(1) Id". The second and third template values pass through unchanged.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class SingleRecordWhereQp : AllRecordsWhereQueryProvider
    {
        #region Overrides of WhereQueryProvider

        public override string Sql(
            params string[] queryTemplateParameters)
        {
            string retVal = base.Sql(
                "Top(1) " + queryTemplateParameters[0],
                queryTemplateParameters[1],
                queryTemplateParameters[2]);

            return retVal;
        }

        #endregion
    }
}
