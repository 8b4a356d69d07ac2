/*
 * Loads the SiteFeatureAssessment rows whose PlotMeasurementId matches the given id and returns
 * them as a flat list with no related entities attached.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        private ICollection<SiteFeatureAssessment> SiteFeatureAssessmentEntities(System.Guid plotMeasurementId)
        {
            const string tablePatternId = "PlotMeasurementId";
            SqlCeParameter[] queryParameters =
                {
                    plotMeasurementId.IdParameter()
                };
            // Query receives the parameter built by IdParameter, the table name and the column
            // name, and ToList turns its result into the List returned as an ICollection.
            List<SiteFeatureAssessment> result = Query<SiteFeatureAssessment, AllRecordsAllFieldsWhereIdQp>(
       queryParameters, "SiteFeatureAssessment", tablePatternId).ToList();
            return result;
        }
    }

}
