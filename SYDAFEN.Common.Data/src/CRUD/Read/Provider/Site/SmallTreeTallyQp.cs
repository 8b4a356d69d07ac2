/*
 * Builds the SQL that reads small tree tallies for one site visit, joining each tally through its
 * plot measurement to its plot and adding the plot id as PlotId.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
	internal class SmallTreeTallyQp : AllRecordsWhereQueryProvider
	{
		/// <summary>
		/// The passed parameters are ignored, because the whole query is fixed here.
		/// </summary>
		public override string Sql(params string[] queryTemplateParameters)
		{
			// Enum members are cast to int and joined in as number literals. Only the visit id is
			// bound at run time, through @Id, which the caller must supply.
			return base.Sql(
				"s.[Id],s.[Comments],s.[PlotMeasurementId], s.[Class], s.[TreeCount], s.[TreeSpecies], s.[GridId], p.[Id] as PlotId",
				"SmallTreeTally s join PlotMeasurement pm on s.PlotMeasurementId = pm.id " +
				" join Plot p on pm.PlotId = p.Id",
				" pm.MeasurementType = " + (int)PlotMeasurementType.SLTT + " and p.Category = " + (int)PlotCategory.SM +
				" and s.Class in ('1', '2', '3', '4') and pm.SiteVisitId = @Id;");
		}
	}
}
