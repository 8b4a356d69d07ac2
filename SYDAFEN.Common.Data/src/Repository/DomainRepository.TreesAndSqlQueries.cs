/*
 * Reads trees, tree measurements, loss indicators, vegetative plot data and site-visit header data
 * from the SQL Server Compact store, and passes raw SQL through to it. Most readers call the
 * generic Query helper, whose query-parameter type shapes the SQL. They then map the rows with
 * _Mapper and call ResetTracking, so a freshly loaded collection starts with no recorded changes.
 * ValidateRepository re-registers entity types between removing and restoring relationships.
 * LeadingSpeciesCalculatorDataset builds two result sets for the current site visit held in
 * _DataGlobal.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;
using System.Reflection;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Site;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using static SYDAFEN.Common.Utility.BaseClass.DataExtensions;

namespace SYDAFEN.Common.Data.Repository
{
	public partial class DomainRepository : BaseRepository, IDomainRepository
	{
		public Guid? TreeId(int treeNumber, Guid plotId)
		{
			// Selects only the IdName column of Tree for one plot and tree number; SingleOrDefault
			// throws if more than one row matches, so a plot is expected to hold each number once.
			var sql = Query<FieldQm<Guid>, SingleRecordWhereQp>(new[] { treeNumber.Parameter("Number"),
				plotId.Parameter("PlotId") }, IdName, "Tree", "Number = @Number AND PlotId = @PlotId")
				.SingleOrDefault();
			
			// A missing tree yields null rather than an empty Guid.
			return (sql == null) ? (Guid?)null : sql.Value;
		}

		public IEnumerable<TreeLossIndicatorVm> TreeLossIndicatorVms(Guid treeDetailId)
		{
			const string fields = "Id, TreeMeasurementId, LocationFrom, LocationTo, Code, Frequency";
			const string tableName = "TreeLossIndicator";
			// Holds a bare column name, not a full condition as in TreeId; it is passed alongside
			// the Id parameter built from treeDetailId.
			const string where = "TreeMeasurementId";
			const string orderby = "LocationFrom";

			var result = Query<TreeLossIndicatorVmQm, AllRecordsWhereIdOrderedQp>(new[] { treeDetailId.IdParameter() }, fields, tableName, where, orderby);

			var resultSelfTracking = _Mapper.Map<ISelfTrackingCollection<TreeLossIndicatorVm>>(result);
			// Mapped items would otherwise look modified to callers that save tracked changes.
			resultSelfTracking.ResetTracking();

			return resultSelfTracking;
		}

		public IEnumerable<TreeLossIndicatorVm> TreeLossIndicatorVms(string qry)
		{
			var results = SelectQuery(qry);

			// Columns are read by position, so the query must return exactly Id,
			// TreeMeasurementId, LocationFrom, LocationTo, Code, Frequency,
			// TreeLossIndicatorLocation in that order; a shorter row makes the indexer throw.
			var treeLossIndicators = new List<TreeLossIndicatorVm>(results.Count + 1);

			results.ForEach(r =>
			{
				var i = 0;
				// IsNew is false because these rows already exist in the store; nullable columns
				// pass through DbNullable before their nullable casts.
				var tli = new TreeLossIndicatorVm { IsNew = false, Id = (Guid)r[i++], TreeMeasurementId = (Guid)r[i++], LocationFrom = (float?)r[i++].DbNullable(), LocationTo = (float?)r[i++].DbNullable(), Code = (string)r[i++].DbNullable(), Frequency = (int?)r[i++].DbNullable(), TreeLossIndicatorLocation = (string)r[i++].DbNullable() };
				treeLossIndicators.Add(tli);
			});

			return treeLossIndicators;
		}

		public IEnumerable<TreeLossIndicatorVm> TreeLossIndicatorVms()
		{
			// Returns every loss indicator across all measurements, unordered, and unlike the
			// id-based overload it includes TreeLossIndicatorLocation.
			return TreeLossIndicatorVms("SELECT Id,TreeMeasurementId,LocationFrom,LocationTo,Code,Frequency,TreeLossIndicatorLocation FROM TreeLossIndicator");
		}


		public IIdSelfTrackingCollection<Tree> Trees
		{
		    get
		    {
				// Each get runs a fresh query, sorted by plot and then tree number; ToList
				// materialises the rows before mapping.
				var result = Query<Entity.Tree, AllRecordsAllFieldsOrderedQp>("Tree", "PlotId, Number").ToList();

				var resultStm = _Mapper.Map< IIdSelfTrackingCollection<Tree>>(result);
				resultStm.ResetTracking();
				return resultStm;
			}
		}

		public IIdSelfTrackingCollection<TreeMeasurement> TreeMeasurements
		{
			get
			{
				// Unlike Trees, no ordering is applied.
				var result = Query<Entity.TreeMeasurement, AllRecordsAllFieldsQp>("TreeMeasurement").ToList();

				var resultStm = _Mapper.Map< IIdSelfTrackingCollection<TreeMeasurement>>(result);
				resultStm.ResetTracking();
				return resultStm;
			}
		}

		public List<IList<object[]>> LeadingSpeciesCalculatorDataset()
		{
			var retVal = new List<IList<object[]>>();

			var square_chain_factor = 1.0;
			// With a factor of 1.0 this is just π, about 3.1416.
			var calculated_area_factor = (square_chain_factor * Math.PI); //Area 

			//Basal area factor calculations
			var english_factor = 25.0168;  //BAF = 25.0168 sq ft/Ac
			var metric_factor = 100;   //BAF = 100 sq m/ha

			//Tree Table thresholds
			var stemCountDiameterThreshold = 9;   //4.5 in or 9 cm
			var stemCountHeightThreshold = 4;     //4 ft or 4 m

			// InvariantCulture keeps the decimal point as a dot in the generated SQL. Placeholder
			// {0} gets about 78.59, {1} about 314.16, {2} is 9 and {3} is 4, the last compared
			// against Diameter. Trace: Diameter 20 is above 9, giving 78.59 × 0.1 × 0.1 ≈ 0.786;
			// Diameter 6 gives 314.16 × 0.03 × 0.03 ≈ 0.283.
			var basalAreaDataQuery = string.Format(CultureInfo.InvariantCulture, @"SELECT Species
	      ,SUM(BasalArea) As BasalArea
	      ,MAX(Diameter) as MaxDiameter
      FROM
      (
      SELECT Species
        ,CASE WHEN Diameter is null THEN 0 ELSE Diameter END AS Diameter
	      ,CASE 
		      WHEN Diameter is null then 0
		      WHEN Diameter > {2} then {0} * (Diameter/200) * (Diameter/200) 
		      ELSE {1} * (Diameter/200) * (Diameter/200) 
	      END AS BasalArea
      FROM TreeMeasurement
      WHERE SiteVisitId = @SiteVisitId
	      AND IsOutOfPlot = 0
	      AND IsResidual = 0
	      AND TreeExtant = 'L' AND TreeStance = 'S'
	      AND MeasurementAnomaly is null
	      AND (Diameter is null OR Diameter > {3})
	      AND (TotalHeight is null OR TotalHeight > 1.3)
	      ) AS treeDetail
      GROUP BY Species", english_factor * calculated_area_factor, metric_factor * calculated_area_factor, stemCountDiameterThreshold, stemCountHeightThreshold);

			// First result set: one row per species with summed basal area and maximum diameter,
			// where null diameters count as 0.
			retVal.Add(_Store.Query(basalAreaDataQuery, new[] { _DataGlobal.SiteVisitId.Parameter("SiteVisitId") }));

			// Second result set: one row per qualifying tree. Azimuth 100 maps to 'S/E', and a
			// null or above-359 azimuth maps to '?'. Rows sort alphabetically by quadrant label.
			var stemCountDataQuery = @"SELECT TreeNumber
	              ,Species
	              ,CASE WHEN Diameter is null THEN 0 ELSE Diameter END AS Diameter
	              ,TotalHeight
	              ,CrownClass
 	              ,CASE WHEN azimuth is null then '?'	WHEN azimuth < 90 then 'N/E' WHEN azimuth < 180 then 'S/E' WHEN azimuth < 270 then 'S/W' WHEN azimuth <= 359 then 'N/W' ELSE '?' END as Quadrant
              FROM TreeMeasurement
              WHERE SiteVisitId = @SiteVisitId
	              AND IsOutOfPlot = 0
	              AND IsResidual = 0
	              AND TreeExtant = 'L' AND TreeStance = 'S'
	              AND MeasurementAnomaly is null
	              AND (Diameter is null OR Diameter > 4)
	              AND (TotalHeight is null OR TotalHeight > 1.3)
              ORDER BY Quadrant";

			retVal.Add(_Store.Query(stemCountDataQuery, new[] { _DataGlobal.SiteVisitId.Parameter("SiteVisitId") }));
			// Callers get the two sets by position: basal area at index 0, stem count at index 1.
			return retVal;

		}

		public IList<object[]> SelectQuery(string qry)
		{
			return _Store.Query(qry);
		}

		public int CommandQuery(string qry)
		{
		    return _Store.CommandQuery(qry);
		}

		public int CommandQuery(SqlCeCommand command)
		{
			return _Store.CommandQuery(command);
		}

		 
		public void ValidateRepository()
		{
			//Find all the entities based on Annotation attribute
			var entityAttrType = typeof(EntityAttribute);
			var entityNamespace = typeof(Entity.SiteVisit).Namespace;

			// Only types in the same namespace as SiteVisit qualify, and the attribute type must
			// match exactly, so subclasses of EntityAttribute are not picked up.
			var typesWithAttr = Assembly.GetAssembly(typeof(Entity.SiteVisit)).GetTypes().
				Where(t => t.GetCustomAttributes(true).
					Any(a => a.GetType() == entityAttrType) && t.Namespace == entityNamespace);
			
			// Every type is added while relationships are absent, and relationships are restored
			// only after all types are in.
			RemoveRelationships();

			typesWithAttr.ForEach(AddType);

			AddRelationships();

		}

		public IEnumerable<ValidationResult> ValidationResults(Guid siteVisitId)
		{
			// Passes true for the second argument of the two-argument overload.
			return ValidationResults(siteVisitId, true);
		}

		public IIdSelfTrackingCollection<VegetativeLayerSummary> VegetativeLayerSummaries(Guid plotMeasurementId)
		{
			var result = VegetativeLayerSummaryEntities(plotMeasurementId);

			var resultStm = _Mapper.Map< IIdSelfTrackingCollection<VegetativeLayerSummary>>(result);
			resultStm.ResetTracking();
			return resultStm;
		}

		public VegetativePlotItem VegetativePlotItem(Guid vegetativePlotItemId)
		{
		    const string tableName = "VegetativePlotItem";

			// Single throws when the id is missing, unlike GetTree, which returns null.
			var result = Query<Entity.VegetativePlotItem, SingleRecordAllFieldsWhereIdQp>(new[] { vegetativePlotItemId.IdParameter() }, tableName, IdName).Single();

		    return _Mapper.Map<VegetativePlotItem>(result);
		}

		public IIdSelfTrackingCollection<VegetativePlotItem> VegetativePlotItems(Guid plotMeasurementId)
		{
			var result = VegetativePlotItemEntities(true, true, false, plotMeasurementId);

		    var resultStm = _Mapper.Map< IIdSelfTrackingCollection<VegetativePlotItem>>(result);
		    resultStm.ResetTracking();
		    return resultStm;
		}

		public VriHeaderVm VriHeaderVm(Guid siteVisitId)
		{
			var qryResult =
				Query<VriHeaderQm, VriHeaderQp>(new[] { siteVisitId.IdParameter() }).ToList();
			// Returns null when no header row exists; SingleOrDefault throws if the query yields
			// several.
			var result = qryResult.Any() ? _Mapper.Map<VriHeaderVm>(qryResult.SingleOrDefault()) : null;
			if (result != null)
			{
				// Crew responsibilities load only when a header exists and are attached before
				// ResetTracking, so the assignment is not recorded as a change.
				var queryResultCrewMemberResponsibility = Query<CrewMemberResponsibilityQm, CrewMemberResponsibilityQp>(new[] { siteVisitId.IdParameter() });
				var resultCrewMemberResponsibility = _Mapper.Map<IdSelfTrackingCollection<CrewMemberResponsibilityVm>>(queryResultCrewMemberResponsibility);
				result.CrewMemberResponsibilities = resultCrewMemberResponsibility;
				result.ResetTracking(); 
			}
			return result;
		}

		public IEnumerable<WalkThruVm> WalkThruVms(Guid siteVisitId)
		{
			var qryResult = Query<WalkThruQm, WalkThruQp>(new[] { siteVisitId.IdParameter() });
			// WalkThru rows are mapped into a self-tracking collection, with tracking cleared
			// before return.
			var result = _Mapper.Map<ISelfTrackingCollection<WalkThruVm>>(qryResult);
			result.ResetTracking();

			return result;
		}
		
		public Tree GetTree(Guid treeId)
		{
			const string tableName = "Tree";

			var queryResult = Query<Entity.Tree, SingleRecordAllFieldsWhereIdQp>(new[] { treeId.IdParameter() }, tableName, IdName)
				.SingleOrDefault();

			// A missing tree returns null; the mapped single Tree gets no tracking reset.
			if (queryResult == null) return null;

			var result = _Mapper.Map<Tree>(queryResult);

			return result;
		}
	}
}
