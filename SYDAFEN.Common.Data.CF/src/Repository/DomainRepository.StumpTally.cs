/*
 * Reads every StumpTally row whose PlotMeasurementId matches the given id and hands them back as a
 * list, with no related entities or back-references set.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.ORM.Extension;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;


namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        private ICollection<StumpTally> StumpTallyEntities(System.Guid plotMeasurementId)
        {
            const string tablePatternId = "PlotMeasurementId";
            SqlCeParameter[] queryParameters =
           {
               plotMeasurementId.IdParameter()
           };
            // Table and column names are passed to Query as strings, and ToList collects the rows
            // into the List that is returned.
            List<StumpTally> result = Query<StumpTally, AllRecordsAllFieldsWhereIdQp>(
                queryParameters, "StumpTally", tablePatternId).ToList();
            return result;
        }
    }
}
