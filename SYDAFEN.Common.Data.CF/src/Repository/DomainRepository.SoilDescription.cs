/*
 * Loads the SoilDescription rows of one soil feature assessment, matched on
 * SoilFeatureAssessmentId, and returns them without the back-reference to the assessment.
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
        private ICollection<SoilDescription> SoilDescriptionEntities(System.Guid soilFeatureAssessmentId)
        {
            const string tablePatternId = "SoilFeatureAssessmentId";
            SqlCeParameter[] queryParameters =
            {
                soilFeatureAssessmentId.IdParameter()
            };
            // One query runs per call, so SoilFeatureAssessmentEntities issues one per assessment
            // when it fills children.
            List<SoilDescription> result = Query<SoilDescription, AllRecordsAllFieldsWhereIdQp>(
       queryParameters, "SoilDescription", tablePatternId).ToList();
            return result;
        }

    }
}
