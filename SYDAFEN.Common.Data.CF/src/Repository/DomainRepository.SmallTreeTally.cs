/*
 * Loads the SmallTreeTally rows tied to one plot measurement through the PlotMeasurementId column
 * and returns them as a list with nothing related attached.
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
        private ICollection<SmallTreeTally> SmallTreeTallyEntities(System.Guid plotMeasurementId)
        {
            const string tablePatternId = "PlotMeasurementId";
            SqlCeParameter[] queryParameters =
           {
               plotMeasurementId.IdParameter()
           };
            // ToList is applied straight to the Query result, so the list returned is never null.
            List<SmallTreeTally> result = Query<SmallTreeTally, AllRecordsAllFieldsWhereIdQp>(
                queryParameters, "SmallTreeTally", tablePatternId).ToList();
            return result;
        }
    }
}
