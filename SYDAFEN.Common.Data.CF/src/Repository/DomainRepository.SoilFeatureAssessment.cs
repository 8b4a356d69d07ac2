/*
 * Loads the soil feature assessments of one plot measurement. When fillChildren or fillGraph is
 * set, it attaches each assessment's soil descriptions. hasCycles then points each description's
 * SoilFeatureAssessment at its owner. The two fill flags act the same here because
 * SoilDescriptionEntities takes only an id.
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
        private ICollection<SoilFeatureAssessment> SoilFeatureAssessmentEntities(
           bool fillChildren, bool fillGraph, bool hasCycles, System.Guid plotMeasurementId)
        {
            const string tablePatternId = "PlotMeasurementId";
            SqlCeParameter[] queryParameters =
            {
                plotMeasurementId.IdParameter()
            };
            List<SoilFeatureAssessment> result = Query<SoilFeatureAssessment,
                AllRecordsAllFieldsWhereIdQp>(queryParameters,
                "SoilFeatureAssessment", tablePatternId).ToList();
            // With both fill flags false, SoilDescriptions is not assigned by this method and
            // hasCycles has no effect.
            if (fillChildren || fillGraph)
            {
                result.ForEach(soilFeatureAssessment =>
                {
                    soilFeatureAssessment.SoilDescriptions = SoilDescriptionEntities(soilFeatureAssessment.Id);
                    // The back-reference sits inside the fill branch, so it is set only when
                    // descriptions were actually loaded.
                    if (hasCycles)
                    {
                        soilFeatureAssessment.SoilDescriptions.ForEach(soilDescription =>
                            soilDescription.SoilFeatureAssessment = soilFeatureAssessment);
                    }
                });
            }
            return result;
        }
    }
}
