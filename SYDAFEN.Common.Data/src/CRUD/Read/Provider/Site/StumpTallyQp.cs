/*
 * Selects the stump tally rows of one site visit, matched through pm.SiteVisitId against the
 * shared id parameter.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
	internal class StumpTallyQp : AllRecordsWhereIdQp
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			// The enum values are cast to int and concatenated into the join, so only STUMPT
			// measurements on plots of category ST are included; changing either enum's numeric
			// value changes this SQL.
			return base.Sql(
				"s.[Id], s.[Comments], s.[PlotMeasurementId], s.[BarkRetention], s.[DamageAgent], s.[DiameterInsideBark], s.[DiameterOutsideBark], s.[Frequency], s.[Length], s.[SoundWoodPercent], s.[TreeSpecies], s.[WildlifeSpecies], s.[WildlifeUse], s.[WoodCondition]",
				"StumpTally s inner join PlotMeasurement pm on s.[PlotMeasurementId] = pm.[Id] " +
				"inner join Plot p on pm.[PlotId] = p.Id and pm.MeasurementType = " +((int) PlotMeasurementType.STUMPT) + " and p.Category = " + (int)PlotCategory.ST,
				"pm.SiteVisitId");
		}
	}
}
