/*
 * Builds a query returning all columns of a single row, via Top(1), from the table named in the
 * first parameter.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class SingleRecordAllFieldsQp : QueryProvider
    {
        #region Methods

        public override string Sql(params string[] queryTemplateParameters)
        {
            const string columns = "Top(1) *";

            var sql = base.Sql(columns, queryTemplateParameters[0]);

            return sql;
        }

        #endregion
    }
}
