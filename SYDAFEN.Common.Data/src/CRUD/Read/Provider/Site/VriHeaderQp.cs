/*
 * Selects the first matching row of site and site visit header columns, where SV.Id equals the
 * shared id parameter.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
	internal class VriHeaderQp : AllRecordsWhereIdQp
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
            // Top(1) goes at the front of the column text because the base class builds only
            // SELECT columns FROM source WHERE condition.
            return base.Sql(
                "Top(1) S.Id, S.BgcPhase, S.BgcSubzone, S.BgcVariant, S.BgcZone, S.SiCalcLocationCode, SV.Comments, SV.HasTypicalTrees, SV.Status, SV.IsStemMapped, SV.IsTypicalEcology, S.MeasurementStatus, SV.NotesToCrew, SV.SiteAccessCodes, SV.SiteAccessIssueCodes, SV.SitePurpose, SV.Id, SV.StandDisturbance, SV.StartDate, SV.StemMapIsRequired, SV.EndDate",
				"SiteVisit AS SV JOIN Site AS S on S.Id = SV.SiteId",
				"SV.Id");
		}
	}
}
