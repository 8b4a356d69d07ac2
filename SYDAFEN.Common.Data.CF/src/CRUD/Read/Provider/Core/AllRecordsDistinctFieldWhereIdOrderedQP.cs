/*
 * Builds a distinct single-column SELECT filtered by the id parameter, by filling the base
 * four-slot template from three caller values.
 */
using System;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class AllRecordsDistinctFieldWhereIdOrderedQP : AllRecordsWhereOrderedQueryProvider
    {
        public override string Sql(params string[] queryTemplateParameters)
        {
            // The parameters are field, table and filter column. The field is also the ORDER BY,
            // which a DISTINCT query needs to find in its select list.
            var sql = base.Sql(String.Format("DISTINCT({0})", queryTemplateParameters[0]),
                   queryTemplateParameters[1], 
                   String.Format("{0} = {1}", queryTemplateParameters[2], DataExtensions.IdParameterName), 
                   queryTemplateParameters[0]);
            return sql;
        }
    }
}
