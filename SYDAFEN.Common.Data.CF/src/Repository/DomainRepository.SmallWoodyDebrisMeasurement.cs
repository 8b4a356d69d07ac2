/*
 * Loads the small woody debris measurements of one plot measurement. When fillChildren or
 * fillGraph is set, it gives each measurement its tallies from SmallWoodyDebrisTallyEntities. With
 * hasCycles also set, every tally's SmallWoodyDebrisMeasurement property is pointed back at its
 * parent, so the result forms a cyclic graph.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.Extensions.CollectionExtensions;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;


namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        private ICollection<SmallWoodyDebrisMeasurement> SmallWoodyDebrisMeasurementEntities(
           bool fillChildren, bool fillGraph, bool hasCycles, System.Guid plotMeasurementId)
        {
            const string tablePatternId = "PlotMeasurementId";
            SqlCeParameter[] queryParameters =
            {
                plotMeasurementId.IdParameter()
            };
            List<SmallWoodyDebrisMeasurement> result = Query<SmallWoodyDebrisMeasurement,
                AllRecordsAllFieldsWhereIdQp>(queryParameters,
                "SmallWoodyDebrisMeasurement", tablePatternId).ToList();
            if (fillChildren || fillGraph)
            {
                result.ForEach(smallWoodyDebrisMeasurement =>
                {
                    // Tallies are fetched by the measurement's Id, one query per measurement. No
                    // fill flags go down because the tally loader takes only the id.
                    smallWoodyDebrisMeasurement.SmallWoodyDebrisTallies = SmallWoodyDebrisTallyEntities(smallWoodyDebrisMeasurement.Id);
                    if (hasCycles)
                    {
                        smallWoodyDebrisMeasurement.SmallWoodyDebrisTallies.ForEach(tally =>
                            tally.SmallWoodyDebrisMeasurement = smallWoodyDebrisMeasurement);
                    }
                });
            }
            return result;
        }
    }
}
