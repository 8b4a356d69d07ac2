namespace SYDAFEN.Common.Data.Repository
{

  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;
  using System.Text;
  using Common.Domain.Data;
  using Common.Domain.Data.Workflows.Enums;
  using Common.Domain.Enum;
  using Common.Domain.ViewModel;
  using Common.Domain.ViewModel.Device;
  using Common.Domain.ViewModel.Site;
  using Common.Domain.ViewModel.Tree;
  using Common.Domain.ViewModel.TreeDetail;
  using Common.Utility.BaseClass;
  using CRUD.Read.Model;
  using CRUD.Read.Model.Core;
  using CRUD.Read.Model.Site;
  using CRUD.Read.Model.Tree;
  using CRUD.Read.Model.TreeDetail;
  using CRUD.Read.Provider.Core;
  using CRUD.Read.Provider.Site;
  using CRUD.Read.Provider.Tree;
  using CRUD.Read.Provider.TreeDetail;
  using Extension;
  using Interface;
  using SYDAFEN.Common.Utility.Tracking;
  using Policy;
  using Utility.Configuration;
  using Utility.Extensions;
  using Utility.Helpers;
  using ORM.Attribute;
  using ORM.Extension;
  using System.IO;


  /// <summary>
  /// Class that contains methods for interacting with the persisted data that resides on
  /// the device
  /// </summary>
  public partial class DomainRepository : BaseRepository, IDomainRepository
  {

    #region VIEW MODELS

    /// <summary>
    /// Returns the id tracking collection of stump tally view models
    /// </summary>
    /// <returns>id tracking collection of stump tally view models</returns>
    public IIdSelfTrackingCollection<StumpTallyVm> StumpTallyVms(Guid siteVisitId)
    {
      // ResetTracking runs after mapping, so the loaded items start unchanged and a later save
      // only sees user edits.
      var qms = Query<StumpTallyQm, StumpTallyQp>(new[] { siteVisitId.IdParameter() });
      var vms = _Mapper.Map<IdSelfTrackingCollection<StumpTallyVm>>(qms);
      vms.ResetTracking();
      return vms;
    }
    #endregion VIEW MODELS

    #region DATA TYPES

    /// <summary>
    /// Retrieves the Transect
    /// </summary>
    /// <returns>Transect</returns>
    public Transect Transect(Guid transectId)
    {
      var parameters = new[] 
        {
          transectId.IdParameter(),
        };

      // Single throws when no Transect row, or more than one, has this id.
      var entity = Query<Common.Data.Entity.Transect, SingleRecordAllFieldsWhereIdQp>(parameters, "Transect", DataExtensions.IdName).Single();
      var transect = _Mapper.Map<Transect>(entity);
      return transect;
    }

    /// <summary>
    /// Returns the SydaFenIdSelfTrackingCollection for Transect
    /// </summary>
    /// <returns></returns>
    public IEnumerable<Transect> Transects(Guid siteVisitId)
    {
      var eTransects = TransectEntities(siteVisitId);
      var transects = _Mapper.Map<IIdSelfTrackingCollection<Transect>>(eTransects);
      transects.ResetTracking();

      return transects;
    }

    /// <summary>
    /// Returns an SYDAFENCollection of type TreeDamage
    /// </summary>
    /// <returns>SYDAFENCollection of type TreeDamage</returns>
    public IEnumerable<TreeDamage> TreeDamages(Guid treeDetailId)
    {
      var eTreeDamages = TreeDamageEntities(treeDetailId);
      var treeDamages = _Mapper.Map<ISelfTrackingCollection<TreeDamage>>(eTreeDamages);
      treeDamages.ResetTracking();

      return treeDamages;
    }

    /// <summary>
    /// Returns an SYDAFENCollection of type TreeDamage
    /// </summary>
    /// <returns>SYDAFENCollection of type TreeDamage</returns>
    public IEnumerable<TreeDamage> TreeDamages()
    {
      // Ordering by measurement and then by sequence keeps each tree's damages together and in
      // their entered order.
      return TreeDamages(@"SELECT Id ,TreeMeasurementId ,DamageAgentSeverityRatingId ,SeverityRatingValue
            ,DamageAgent,SequenceNumber
            FROM TreeDamage ORDER BY TreeMeasurementId, SequenceNumber");
    }

    public IEnumerable<TreeDamage> TreeDamages(string qry)
    {
      // The list is sized to the row count plus one. The columns are read by position, so the
      // SELECT column order must match the initializer order exactly.
      var rows = SelectQuery(qry);
      var treeDamages = new List<TreeDamage>(rows.Count + 1);


      rows.ForEach(row =>
        {
          var i = 0;

          // The Id, TreeMeasurementId and SequenceNumber casts are direct, so a DBNull in those
          // columns throws. Only the nullable fields go through DbNullable.
          var td = new TreeDamage
          {
            IsNew = false,
            Id = (Guid)row[i++],
            TreeMeasurementId = (Guid)row[i++],
            DamageAgentSeverityRatingId = (Guid?)row[i++].DbNullable(),
            SeverityRatingValue = (string)row[i++].DbNullable(),
            DamageAgent = (string)row[i++].DbNullable(),
            SequenceNumber = (int)row[i++],
          };

          treeDamages.Add(td);
        });

      return treeDamages;
    }

    /// <summary>
    /// Gets the paged Tree Details
    /// </summary>
    /// <returns></returns>
    public IIdSelfTrackingCollection<TreeDetailVm> PagedTreeDetails(int? startSector, int? endSector)
    {
      return TreeDetailsQuery(startSector, endSector);
    }


    /// <summary>
    /// Gets the Sample Tree Details
    /// </summary>
    public IIdSelfTrackingCollection<TreeDetailVm> SampleTreeDetails(Guid siteVisitId)
    {
      var qms = Query<TreeDetailQm, SampleTreeDetailsQp>(siteVisitId.ToString());
      var treeMeasurements = _Mapper.Map<IIdSelfTrackingCollection<TreeDetailVm>>(qms);

      // Sample trees sort by the measurement type's Order() value, then by sector, then by tree
      // number.
      treeMeasurements = treeMeasurements
        .OrderBy(vm => vm.PlotMeasurementType.Order())
        .ThenBy(vm => vm.TaggingSectorNumber)
        .ThenBy(vm => vm.Number)
        .ToIdSelfTrackingCollection();
      return treeMeasurements;
    }

    /// <summary>
    /// Gets the calculated Sample Tree Details
    /// </summary>
    public IIdSelfTrackingCollection<TreeDetailVm> CalculatedSampleTreeDetails(
      IEnumerable<Guid> treeMeasurementIds)
    {
      // An empty input returns an empty collection without querying the store.
      if (!treeMeasurementIds.Any())
      {
        return new IdSelfTrackingCollection<TreeDetailVm>();
      }

      // Each id is quoted and followed by a comma, and the trailing comma is cut off. For two ids
      // this gives 'a','b'. The empty check above is required, because Substring(0, -1) would
      // throw on an empty builder.
      var whereBuilder = new StringBuilder();
      treeMeasurementIds.ForEach(id => whereBuilder.AppendFormat("'{0}',", id));
      var where = whereBuilder.ToString().Substring(0, whereBuilder.Length - 1);
      var qms = Query<TreeDetailQm, CalculatedSampleTreeDetailsQp>(@where);
      var treeMeasurements = _Mapper.Map<IIdSelfTrackingCollection<TreeDetailVm>>(qms);
      // Re-sorting by enum value rather than by Order() differs from SampleTreeDetails.
      // ToIdSelfTrackingCollection produces a new collection.
      treeMeasurements = treeMeasurements
        .OrderBy(vm => vm.SiteVisitId)
        .ThenBy(vm => vm.PlotMeasurementType)
        .ThenBy(vm => vm.TaggingSectorNumber)
        .ThenBy(vm => vm.Number)
        .ToIdSelfTrackingCollection();

      return treeMeasurements;
    }

    /// <summary>
    /// Gets the TreeDetail domain model for the tree with the top height
    /// </summary>
    public TreeDetailVm CalculatedTopHeightTreeDetail(Guid siteVisitId)
    {
      // Only the first mapped row is returned, or null when the query yields nothing. The query
      // provider decides which tree comes first.
      var qms = Query<TreeDetailQm, CalculatedTopHeightTreeDetailQp>(siteVisitId.ToString());
      var vms = _Mapper.Map<IIdSelfTrackingCollection<TreeDetailVm>>(qms);
      return vms.FirstOrDefault();
    }

    /// <summary>
    /// Returns a collection of TreeDetail ViewModels
    /// </summary>
    public IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
    {
      get
      {
        var treeDetails = TreeDetailsQuery(null, null);
        return treeDetails;
      }
    }

    /// <summary>
    /// Gets the custom TreeDetail viewmodels for the specified sector range by querying the store
    /// </summary>
    IIdSelfTrackingCollection<TreeDetailVm> TreeDetailsQuery(int? startSector, int? endSector)
    {
      // A null bound is passed as null instead of a number string, so the query provider decides
      // how an open range behaves. TreeDetails passes both as null.
      var qms = Query<TreeDetailQm, PagingTreeDetailsQp>(
        startSector.HasValue ? startSector.ToString() : null,
        endSector.HasValue ? endSector.ToString() : null);
      var vms = _Mapper.Map<IIdSelfTrackingCollection<TreeDetailVm>>(qms);

      vms = vms
        .OrderBy(vm => vm.SiteVisitId)
        .ThenBy(vm => vm.PlotMeasurementType)
        .ThenBy(vm => vm.TaggingSectorNumber)
        .ThenBy(vm => vm.Number)
        .ToIdSelfTrackingCollection();

      return vms;
    }

    /// <summary>
    /// Returns the id for a tree identified by its tree number and plot number
    /// </summary>
    public Guid? TreeId(int treeNumber, Guid plotId)
    {
      var parameters = new[] 
      {
        treeNumber.Parameter("Number"),
        plotId.Parameter("PlotId"),
      };

      // SingleOrDefault yields null when no tree matches the number on the plot, and it throws if
      // more than one does.
      var id = Query<FieldQm<Guid>, SingleRecordWhereQp>(
        parameters, DataExtensions.IdName, "Tree", "Number = @Number AND PlotId = @PlotId").SingleOrDefault();
      if (id == null)
      {
        return null;
      }
      return id.Value;
    }

    /// <summary>
    /// Gets a collection of TreeLossIndicatorViewModel type by querying the data store.
    /// </summary>
    /// <param name="treeDetailId">Tree detail id</param>
    /// <returns>Collection of TreeLossIndicatorViewModel type</returns>
    public IEnumerable<TreeLossIndicatorVm> TreeLossIndicatorVms(Guid treeDetailId)
    {
      var parameters = new[] { treeDetailId.IdParameter() };

      // Results are filtered by TreeMeasurementId and ordered by LocationFrom.
      var qms = Query<TreeLossIndicatorVmQm, AllRecordsWhereIdOrderedQp>(
        parameters,
        @"Id, TreeMeasurementId, LocationFrom, LocationTo, Code, Frequency",
        "TreeLossIndicator",
        "TreeMeasurementId",
        "LocationFrom");

      // ResetTracking clears change tracking, so freshly loaded rows do not count as edits. The
      // same pattern appears after each mapping in this file.
      var treeLossIndicators = _Mapper.Map<ISelfTrackingCollection<TreeLossIndicatorVm>>(qms);
      treeLossIndicators.ResetTracking();

      return treeLossIndicators;
    }

    /// <summary>
    /// Gets a collection of TreeLossIndicatorViewModel type by querying the data store.
    /// </summary>
    /// <param name="qry">Select query</param>
    /// <returns>Collection of TreeLossIndicatorViewModel type</returns>
    public IEnumerable<TreeLossIndicatorVm> TreeLossIndicatorVms(string qry)
    {
      var rows = SelectQuery(qry);
      var treeLossIndicators = new List<TreeLossIndicatorVm>(rows.Count + 1);


      rows.ForEach(row =>
      {
        var i = 0;

        // This reads seven columns by position, including TreeLossIndicatorLocation. The id-based
        // overload above selects only six, so the two paths do not fill the same fields.
        var tli = new TreeLossIndicatorVm
        {
          IsNew = false,
          Id = (Guid)row[i++],
          TreeMeasurementId = (Guid)row[i++],
          LocationFrom = (float?)row[i++].DbNullable(),
          LocationTo = (float?)row[i++].DbNullable(),
          Code = (string)row[i++].DbNullable(),
          Frequency = (int?)row[i++].DbNullable(),
          TreeLossIndicatorLocation = (string)row[i++].DbNullable()
        };

        treeLossIndicators.Add(tli);
      });

      return treeLossIndicators;
    }

    public IEnumerable<TreeLossIndicatorVm> TreeLossIndicatorVms()
    {
      return TreeLossIndicatorVms(
        @"SELECT Id,TreeMeasurementId,LocationFrom,LocationTo,Code,Frequency,TreeLossIndicatorLocation FROM TreeLossIndicator");
    }

    /// <summary>
    /// Returns the collection of Trees
    /// </summary>
    public IIdSelfTrackingCollection<Tree> Trees
    {
      get
      {
        // Trees are ordered by plot and then by number. ToList runs the query before mapping.
        var entities = Query<Common.Data.Entity.Tree, AllRecordsAllFieldsOrderedQp>(
          "Tree",
          "PlotId, Number").ToList();
        var trees = _Mapper.Map<IIdSelfTrackingCollection<Tree>>(entities);

        trees.ResetTracking();
        return trees;
      }
    }

    /// <summary>
    /// Returns the collection of TreeMeasurements
    /// </summary>
    public IIdSelfTrackingCollection<TreeMeasurement> TreeMeasurements
    {
      get
      {
        var entities = Query<Common.Data.Entity.TreeMeasurement, AllRecordsAllFieldsQp>(
          "TreeMeasurement").ToList();
        var treeMeasurements = _Mapper.Map<IIdSelfTrackingCollection<TreeMeasurement>>(entities);

        treeMeasurements.ResetTracking();
        return treeMeasurements;
      }
    }

    #endregion

    #region LEADING SPECIES

    /// <summary>
    /// Joins the two queries together - both SELECT statements to be used for 
    /// checking whether Leading Species computation is valid
    /// </summary>
    public List<IList<object[]>> LeadingSpeciesCalculatorDataset()
    {
      // Both queries use _DataGlobal.SiteVisitId rather than a parameter, so the current site
      // visit must be set before calling.
      var rc = new List<IList<object[]>>();

      #region TreeMeasurement.BasalArea

      var square_chain_factor = 1d;

      var english_factor = 25.0168;
      var metric_factor = 100d;
      // The factor is x * square_chain_factor * π, so with square_chain_factor at 1 it is x * π.
      // For english_factor that is about 78.594 and for metric_factor about 314.159. Changing
      // square_chain_factor scales both factors.
      Func<double, double> applyAreaFactor = x => x * square_chain_factor * Math.PI;

      // These feed the SQL as a comparison threshold and as a minimum diameter, not as geometry.
      // The second query hard-codes the same 4, so both must change together.
      var stemCountDiameterThreshold = 9d;
      var stemCountHeightThreshold = 4d;

      // Placeholders map as {0} site visit id, {1} and {2} the two scaled factors, {3} the
      // diameter threshold (stemCountDiameterThreshold, 9) and {4} the minimum diameter
      // (stemCountHeightThreshold, 4). A diameter above 9 uses english_factor, otherwise metric_factor.
      var sqlString =
        string.Format(
          @"SELECT Species
	      ,SUM(BasalArea) As BasalArea
	      ,MAX(Diameter) as MaxDiameter
      FROM
      (
      SELECT Species
        ,CASE WHEN Diameter is null THEN 0 ELSE Diameter END AS Diameter
	      ,CASE 
		      WHEN Diameter is null then 0
		      WHEN Diameter > {3} then {1} * (Diameter/200) * (Diameter/200) 
		      ELSE {2} * (Diameter/200) * (Diameter/200) 
	      END AS BasalArea
      FROM TreeMeasurement
      WHERE SiteVisitId = '{0}'
	      AND IsOutOfPlot = 0
	      AND IsResidual = 0
	      AND TreeExtant = 'L' AND TreeStance = 'S'
	      AND MeasurementAnomaly is null
	      AND (Diameter is null OR Diameter > {4})
	      AND (TotalHeight is null OR TotalHeight > 1.3)
	      ) AS treeDetail
      GROUP BY Species",
          _DataGlobal.SiteVisitId,
          applyAreaFactor(english_factor),
          applyAreaFactor(metric_factor),
          stemCountDiameterThreshold,
          stemCountHeightThreshold);

      // The result order is fixed: index 0 holds species basal-area totals and index 1 holds
      // per-tree rows. Callers read the returned list by position.
      rc.Add(_Store.Query(sqlString));

      #endregion

      #region TreeDetailViewModel (reverse)

      // The filter matches the first query except that the diameter minimum is a literal 4 here.
      // Quadrant buckets azimuth into 90-degree bands. Null, or anything above 359 (including
      // values between 359 and 360), becomes '?'.
      sqlString =
      string.Format(
        @"SELECT TreeNumber
	              ,Species
	              ,CASE WHEN Diameter is null THEN 0 ELSE Diameter END AS Diameter
	              ,TotalHeight
	              ,CrownClass
 	              ,CASE WHEN azimuth is null then '?'	WHEN azimuth < 90 then 'N/E' WHEN azimuth < 180 then 'S/E' WHEN azimuth < 270 then 'S/W' WHEN azimuth <= 359 then 'N/W' ELSE '?' END as Quadrant
              FROM TreeMeasurement
              WHERE SiteVisitId = '{0}'
	              AND IsOutOfPlot = 0
	              AND IsResidual = 0
	              AND TreeExtant = 'L' AND TreeStance = 'S'
	              AND MeasurementAnomaly is null
	              AND (Diameter is null OR Diameter > 4)
	              AND (TotalHeight is null OR TotalHeight > 1.3)
              ORDER BY Quadrant",
        _DataGlobal.SiteVisitId);

      rc.Add(_Store.Query(sqlString));

      #endregion TreeDetailViewModel (reverse)

      return rc;
    }

    #endregion LEADING SPECIES

    /// <summary>
    /// Simple query that returns the query results
    /// </summary>
    /// <returns>Results type IList`object[]`</returns>
    public IList<object[]> SelectQuery(string qry)
    {
      return _Store.Query(qry);
    }

    /// <summary>
    /// Command query that requires no results handling
    /// </summary>
    public int CommandQuery(string qry)
    {
      return _Store.CommandQuery(qry);
    }

    /// <summary>
    /// Command query that requires no results handling
    /// </summary>
    public int CommandQuery(System.Data.SqlServerCe.SqlCeCommand command)
    {
      return _Store.CommandQuery(command);
    }


    /// <summary>
    /// Refreshes entities from the assembly matching namespace and attribute of 'EntityAttribute'
    /// </summary>
    public void ValidateRepository()
    {
      //Initialize variables to be used
      var entityAttrType = typeof(EntityAttribute);
      // Only types in SiteVisit's namespace that carry EntityAttribute are registered. The
      // attribute match is on the exact type, so subclasses of the attribute are not matched.
      var nsType = typeof(Common.Data.Entity.SiteVisit);
      var entityNamespace = nsType.Namespace;

      // The entity types are read from this assembly file in the application directory, so the
      // file must be deployed there. Assembly.LoadFrom throws if it is missing.
      var assemblyPath = Path.Combine(_Settings.ApplicationDirectory, "SYDAFEN.Common.Data.CF.dll");
      var assembly = Assembly.LoadFrom(assemblyPath);
      var types = assembly.GetTypes();

      //Get all types from the entity namespace
      var entityTypes = from t in types
                        where t.GetCustomAttributes(true).Any(a => a.GetType() == entityAttrType)
                        && t.Namespace == entityNamespace
                        select t;

      //Remove old relationships and entityinfos
      RemoveRelationships();

      //Iterate over managable types and add them to the store
      entityTypes.ForEach(AddType);

      //Add new relationships and entityinfos
      AddRelationships();
    }

    /// <summary>
    /// Returns the Validation Results
    /// </summary>
    public IEnumerable<ValidationResult> ValidationResults(Guid siteVisitId)
    {
      // This overload always passes true for the second argument.
      return ValidationResults(siteVisitId, true);
    }

    /// <summary>
    /// Returns the SydaFenIdSelfTrackingCollection for VegetativeLayerSummary
    /// </summary>
    /// <returns></returns>
    public IIdSelfTrackingCollection<VegetativeLayerSummary> VegetativeLayerSummaries(Guid plotMeasurementId)
    {
      var eSummaries = VegetativeLayerSummaryEntities(plotMeasurementId);
      var summaries = _Mapper.Map<IIdSelfTrackingCollection<VegetativeLayerSummary>>(eSummaries);
      summaries.ResetTracking();

      return summaries;
    }
  }
}
