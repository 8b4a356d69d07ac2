/*
 * Builds the SQL that reads every tree measurement row for one site visit. It passes a fixed
 * column list, the TreeMeasurement table under the alias TM, and the column TM.SiteVisitId to
 * AllRecordsWhereIdQp, which compares that column with the id parameter.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.TreeDetail
{
	/// <summary>
	/// Reads the trees for one visit, matching TM.SiteVisitId against the id parameter.
	/// </summary>
	internal class TreeDetailsQp : AllRecordsWhereIdQp
	{
		/// <summary>
		/// The passed parameters are ignored, so callers only need to supply the id value.
		/// </summary>
		public override string Sql(params string[] queryTemplateParameters)
		{
			// Every column must keep the TM prefix to match the alias in the table text. The
			// database checks these names only when the query runs, so a renamed column must also
			// be changed here.
			return base.Sql(
				"TM.Id, TM.Comments, TM.TreeNumber, TM.Species, TM.SpeciesWasChanged, TM.TreeId, TM.SiteSectorNumber, TM.SiteVisitId, TM.TaggingSectorNumber, TM.CrownClass, TM.Diameter, TM.BarkRetention, TM.CrownCondition, TM.WoodCondition,  TM.DiameterSource, TM.HeightSource, TM.HeightToLiveCrown, TM.IsBrokenTop, TM.IsResidual, TM.Layer, TM.RemainingBarkPercent, TM.TotalHeight, TM.TreeExtant, TM.TreeStance, TM.Azimuth, TM.Distance, TM.DistanceTarget, TM.PlotMeasurementId, TM.VriTreeMeasurementId, TM.TreeMeasurementId, TM.PlotId, TM.TreeDetailId, TM.IsOutOfPlot, TM.AgeCorrection, TM.AgeCoreMissedYears, TM.AgeCoreMissedYearsLab, TM.BoringAge, TM.IsTopHeightTree, TM.IsVeteran, TM.IsLeadingSpeciesTree, TM.IsSecondSpeciesTree, TM.IsOtherTree, TM.IsExtraTree, TM.MicroscopeAge, TM.NearTreeNumber, TM.ProratedRingCount, TM.DiameterAtBoringHeight, TM.ProratedLength, TM.AgeMeasure, TM.AgeMeasurementHeight, TM.IsSuitableForAge, TM.IsSuitableForHeight, TM.IsSuitableForSiteIndex, TM.PlotMeasurementType, TM.TotalAge, TM.MeasurementAnomaly, TM.TreeClass, TM.Slope, TM.SlopeDistance, TM.WalkthroughTree, TM.WasAged, TM.IsPlanted",
				"TreeMeasurement AS TM",
				"TM.SiteVisitId");
		}
	}
}
