/*
 * Loads the soil samples of one plot measurement. If fillChildren or fillGraph is set, it fills
 * each sample's Horizons from SoilHorizonEntities, and hasCycles then points every horizon's
 * SoilSample back to its sample.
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
        private ICollection<SoilSample> SoilSampleEntities(bool fillChildren, bool fillGraph,
            bool hasCycles, System.Guid plotMeasurementId)
        {
            const string tablePatternId = "PlotMeasurementId";
            SqlCeParameter[] queryParameters =
            {
                plotMeasurementId.IdParameter()
            };
            // Unlike the other loaders here, this one uses AllRecordsAllFieldsWhereIdOrderedQp and
            // passes Number as the extra argument that provider takes.
            var result = Query<SoilSample, AllRecordsAllFieldsWhereIdOrderedQp>(queryParameters,
                "SoilSample", tablePatternId, "Number");
            if (fillChildren || fillGraph)
            {
                result.ForEach(soilSample =>
                {
                    // Horizons are read with one query per sample, keyed on the sample's Id.
                    soilSample.Horizons = SoilHorizonEntities(soilSample.Id);
                    if (hasCycles)
                    {
                        soilSample.Horizons.ForEach(horizon => horizon.SoilSample = soilSample);
                    }
                });
            }
            return result;
        }
    
    }
}
