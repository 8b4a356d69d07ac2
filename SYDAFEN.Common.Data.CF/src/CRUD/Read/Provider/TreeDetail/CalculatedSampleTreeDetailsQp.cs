using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.TreeDetail
{
    /// <summary>
    /// Provider to fetch CalculatedSampleTreeDetails
    /// Query Template Parameters: IdToLoad -  The Id of the SampleTreeDetails to load
    /// The tree record is where clause filtered to tree measurements only
    /// </summary>
    internal class CalculatedSampleTreeDetailsQp : AllRecordsWhereQueryProvider
    {
        /// <summary>
        /// The first template parameter is placed unquoted inside IN (...), so it must already be a
        /// comma-separated list of id literals.
        /// </summary>
        public override string Sql(params string[] queryTemplateParameters)
        {
            // An empty parameter gives "Id in ()", which is not valid SQL.
            string whereClause = string.Format("Id in ({0})", queryTemplateParameters[0]);
            string results = base.Sql(
                AllTreeDetailsQp.TreeFields,
                "TreeMeasurement AS TM",
                whereClause);

            return results;
        }
    }
}
