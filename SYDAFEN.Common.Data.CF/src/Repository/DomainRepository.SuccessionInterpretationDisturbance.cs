/*
 * Loads the SuccessionInterpretationDisturbance rows whose SuccessionInterpretationId matches the
 * given id and returns them as a list. It takes no fill flags and attaches nothing related.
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
        private ICollection<SuccessionInterpretationDisturbance> SuccessionInterpretationDisturbanceEntities(
            System.Guid successionInterpretationId)
        {
            const string tablePatternId = "SuccessionInterpretationId";
            SqlCeParameter[] queryParameters =
           {
               successionInterpretationId.IdParameter()
           };
            // ToList runs the Query result into a List, which is returned as the ICollection the
            // signature promises.
            List<SuccessionInterpretationDisturbance> result = Query<SuccessionInterpretationDisturbance,
                AllRecordsAllFieldsWhereIdQp>(queryParameters,
                "SuccessionInterpretationDisturbance", tablePatternId).ToList();
            return result;
        }

    }
}
