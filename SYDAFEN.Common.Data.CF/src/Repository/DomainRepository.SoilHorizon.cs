/*
 * Loads the SoilHorizon rows of one soil sample, matched on SoilSampleId, with no related entities
 * attached.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.ORM.Extension;
using System.Collections.Generic;
using System.Data.SqlServerCe;


namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        private ICollection<SoilHorizon> SoilHorizonEntities(System.Guid soilSampleId)
        {
            const string tablePatternId = "SoilSampleId";
            SqlCeParameter[] queryParameters =
            {
                soilSampleId.IdParameter()
            };
            // The Query result is returned as it is, without the ToList call the other loaders in
            // this class make.
            var result = Query<SoilHorizon, AllRecordsAllFieldsWhereIdQp>(
       queryParameters, "SoilHorizon", tablePatternId);
            return result;
        }
    }
}
