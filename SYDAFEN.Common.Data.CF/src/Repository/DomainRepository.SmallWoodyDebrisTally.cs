/*
 * Loads the SmallWoodyDebrisTally rows whose SmallWoodyDebrisMeasurementId equals the given id and
 * returns them as a list, leaving the link back to the measurement unset.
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
        private ICollection<SmallWoodyDebrisTally> SmallWoodyDebrisTallyEntities(System.Guid smallWoodyDebrisMeasurementId)
        {
            // This column name goes to Query together with the table name and the id parameter and
            // decides which rows belong to the measurement.
            const string tablePatternId = "SmallWoodyDebrisMeasurementId";
            SqlCeParameter[] queryParameters =
            {
                smallWoodyDebrisMeasurementId.IdParameter()
            };
            List<SmallWoodyDebrisTally> result = Query<SmallWoodyDebrisTally,
                AllRecordsAllFieldsWhereIdQp>(queryParameters, "SmallWoodyDebrisTally", tablePatternId).ToList();
            return result;
        }
    }
}
