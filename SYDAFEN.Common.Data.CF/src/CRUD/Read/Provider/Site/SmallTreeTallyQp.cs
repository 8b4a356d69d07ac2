/*
 * Selects small tree tallies joined through their plot measurement to the plot, limited to pole
 * timber tally measurements on witness tree plots, classes 1 to 4, for the site visit bound to
 * @Id.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
    internal class SmallTreeTallyQp : AllRecordsWhereQueryProvider
    {
        #region Methods

        public override string Sql(params string[] queryTemplateParameters)
        {
            const string tables = "SmallTreeTally s join PlotMeasurement pm on s.PlotMeasurementId = pm.id " +
                " join Plot p on pm.PlotId = p.Id";

            // The enum values go into the text as integer literals, so only the site visit id is a
            // bound parameter.
            var where = " pm.MeasurementType = " + (int)Domain.Site.MeasurementType.SmallTreePoleTimberTally +
                                 " and p.Category = " + (int)Domain.Site.PlotCategory.WitnessTree +
                                 " and s.Class in ('1', '2', '3', '4') and pm.SiteVisitId = @Id;";

            // p.Id is aliased PlotId so it stays distinct from s.Id in the result.
            var sql = base.Sql("s.[Id],s.[Comments],s.[PlotMeasurementId], s.[Class], s.[TreeCount], s.[TreeSpecies], s.[GridId], p.[Id] as PlotId", tables, where);

            return sql;
        }

        #endregion
    }
}
