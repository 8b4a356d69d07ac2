/*
 * Reads stump tally rows for one site visit, joining through plot measurement and plot and keeping
 * only the fixed measurement type and plot category values; arguments are ignored.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
    class StumpTallyQp : Core.AllRecordsWhereIdQp
    {
        public override string Sql(params string[] queryTemplateParameters)
        {
            var sql = base.Sql("s.[Id], s.[Comments], s.[PlotMeasurementId], s.[BarkRetention], s.[DamageAgent], s.[DiameterInsideBark], s.[DiameterOutsideBark], s.[Frequency], s.[Length], s.[SoundWoodPercent], s.[TreeSpecies], s.[WildlifeSpecies], s.[WildlifeUse], s.[WoodCondition]", 
                "StumpTally s inner join PlotMeasurement pm on s.[PlotMeasurementId] = pm.[Id] " +
                "inner join Plot p on pm.[PlotId] = p.Id and pm.MeasurementType = 65536 and p.Category = 64", "pm.SiteVisitId");

            return sql;
        }
    }
}
