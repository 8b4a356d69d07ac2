using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    /// <summary>
    /// Provides sql statement to where the parameterized id in the specified query template 
    /// parameters.
    /// </summary>
    public class AllRecordsWhereIdQp : AllRecordsWhereQueryProvider
    {
        /// <summary>
        /// Sql statement 
        /// </summary>
        /// <param name="queryTemplateParameters">{Query Field},{Table Name},{Id Field}</param>
        /// <returns>SELECT {Query Field} FROM {Table Name} WHERE {Id Field} = [Id Parameter]</returns>
        public override string Sql(params string[] queryTemplateParameters)
        {
            // Builds the WHERE condition from the id field and the shared id parameter name. With
            // fields "Name", "Plot", "Id" the condition part is "Id = " followed by
            // DataExtensions.IdParameterName. At least three parameters are required, or indexing
            // throws.
            string sql = base.Sql(queryTemplateParameters[0], queryTemplateParameters[1],
                                  string.Format("{0} = {1}", queryTemplateParameters[2],
                                                DataExtensions.IdParameterName));
            return sql;
        }
    }

}
