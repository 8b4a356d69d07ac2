/*
 * Loads the succession history of one plot measurement through the single-record provider. When
 * fillChildren or fillGraph is set, it attaches the history's plot tree treatments, tree cover
 * origins and natural disturbances. No back-references to the history are set, whatever hasCycles
 * is.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.Extensions.CollectionExtensions;
using System.Collections.Generic;
using System.Data.SqlServerCe;


namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        private ICollection<SuccessionHistory> SuccessionHistoryEntities(bool fillChildren,
            bool fillGraph, bool hasCycles, System.Guid plotMeasurementId)
        {
            const string tablePatternId = "PlotMeasurementId";
            SqlCeParameter[] queryParameters =
            {
                plotMeasurementId.IdParameter()
            };
            // SingleRecordAllFieldsWhereIdQp is keyed on PlotMeasurementId here, and the result is
            // returned as an ICollection without a ToList call.
            var result = Query<SuccessionHistory,
                SingleRecordAllFieldsWhereIdQp>(queryParameters,
                "SuccessionHistory", tablePatternId);
            if (fillChildren || fillGraph)
            {
                result.ForEach(successionHistory =>
                {
                    // Each of these loaders takes only the history's Id, so fillGraph does not
                    // reach below this level.
                    successionHistory.PlotTreeTreatments = PlotTreeTreatments(successionHistory.Id);
                    successionHistory.TreeCoverOrigins = TreeCoverOrigins(successionHistory.Id);
                    successionHistory.NaturalDisturbances = NaturalDisturbanceEntities(successionHistory.Id);
                });
            }
            return result;
        }
    }

}
