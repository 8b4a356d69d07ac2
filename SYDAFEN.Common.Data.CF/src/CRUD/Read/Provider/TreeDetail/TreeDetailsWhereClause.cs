using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.TreeDetail
{
    public static class QuerySectorWhereClause
    {
        /// <summary>
        /// Values are formatted straight into the SQL text. Both null gives 1=1; equal bounds give
        /// one equality test; only an end gives "is null OR &lt;= end". A start with a null end
        /// gives only the lower bound.
        /// </summary>
        public static string ClauseText(int? startSector, int? endSector)
        {
            string sectorWhere;
            if (startSector != null || endSector != null)
            {
                if (startSector != null)
                    if (startSector == endSector)
                    {
                        sectorWhere = string.Format(@"TM.TaggingSectorNumber = {0}", startSector);
                    }
                    else if (endSector == null)
                    {
                        sectorWhere = string.Format(@"TM.TaggingSectorNumber >= {0}", startSector);
                    }
                    else
                    {
                        sectorWhere = string.Format(@"TM.TaggingSectorNumber >= {0} AND TM.TaggingSectorNumber <= {1}",
                            startSector, endSector);
                    }
                else
                    sectorWhere = string.Format(@"TM.TaggingSectorNumber is null OR TM.TaggingSectorNumber <= {0}",
                        endSector);
            }
            else
                sectorWhere = @"1=1";

            return sectorWhere;
        }
    }


    /// <summary>
    /// This is a very complex and ugly class, because the paging capabilities
    /// are coming from the SqlCePaging.SP_EXECUTESQLWITHROWCOUNT stored procedure
    /// in the KlabSqlServerCe library.
    /// Basically, it's expecting the parameters to be passed as inlined values,
    /// rather than using parameterized queries. Because injection is not much of
    /// a concern in an Install Tree client, that's fine - and it saves us a lot
    /// of work at the query-provider/update-template level.
    /// Unfortunately, it means we have to do some sector-where-clause-building here.
    /// </summary>
    class PagingTreeDetailsQp : AllRecordsWhereQueryProvider
    {
        public override string Sql(params string[] queryTemplateParameters)
        {
            int? startSector = null;
            int? endSector = null;

            // A null entry means no bound; any non-null entry must parse as an int or int.Parse
            // throws before any SQL is built.
            if (queryTemplateParameters[0] != null)
                startSector = int.Parse(queryTemplateParameters[0]);
            if (queryTemplateParameters[1] != null)
                endSector = int.Parse(queryTemplateParameters[1]);

            var sectorWhere = QuerySectorWhereClause.ClauseText(startSector, endSector);
            var sql = base.Sql(AllTreeDetailsQp.TreeFields, "TreeMeasurement AS TM", sectorWhere);

            return sql;
        }
    }
}
