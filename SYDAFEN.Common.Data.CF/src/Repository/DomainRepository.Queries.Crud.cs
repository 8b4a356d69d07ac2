/*
 * Adds read queries to the DomainRepository partial class that load plot items, trees, VRI headers
 * and walk-through rows by id. Each method runs Query with a parameter built from a Guid and maps
 * the rows through _Mapper to domain or view-model types. The tracked results get ResetTracking
 * before they are returned.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Site;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Collection.Site;
using SYDAFEN.Common.ViewModel.Model.Site;
using DData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.Data.Repository
{
  public partial class DomainRepository
  {
    #region Queries

    #region RetrieveVegetativePlotItems

    public DData.VegetativePlotItem VegetativePlotItem(System.Guid vegetativePlotItemId)
    {
      var parms = new[] { vegetativePlotItemId.IdParameter() };

      // Single throws when the id matches no row or several. GetTree uses SingleOrDefault instead
      // and returns null.
      var entity = Query<Entity.VegetativePlotItem, SingleRecordAllFieldsWhereIdQp>(parms,
        "VegetativePlotItem", DataExtensions.IdName).Single();
      var domain = _Mapper.Map<DData.VegetativePlotItem>(entity);
      return domain;
    }

    public IIdSelfTrackingCollection<DData.VegetativePlotItem> VegetativePlotItems(
      System.Guid plotMeasurementId)
    {
      var entities = VegetativePlotItemEntities(true, true, false, plotMeasurementId);
      var domains = _Mapper.Map<IIdSelfTrackingCollection<DData.VegetativePlotItem>>(entities);
      // Tracking is reset only after the mapper has filled the collection, so the caller receives
      // it with a fresh tracking state.
      domains.ResetTracking();

      return domains;
    }

    #endregion

    #region VriHeader

    public VriHeaderVm VriHeaderVm(System.Guid siteVisitId)
    {
      var qms = Query<VriHeaderQm, VriHeaderQp>(siteVisitId.IdParameter()).ToList();
      // No rows gives null, and more than one row makes SingleOrDefault throw. Crew
      // responsibilities are queried only when a header was found.
      var vm = qms.Any() ? _Mapper.Map<VriHeaderVm>(qms.SingleOrDefault()) : null;
      if (vm != null)
      {
        var qmCollection = Query<CrewMemberResponsibilityQm, CrewMemberResponsibilityQp>(
          siteVisitId.IdParameter());
        vm.CrewMemberResponsibilities = _Mapper.Map<IdSelfTrackingCollection<CrewMemberResponsibilityVm>>(
          qmCollection);
        // ResetTracking comes after the responsibilities are attached, so that assignment is
        // covered by the reset.
        vm.ResetTracking();
      }

      return vm;
    }

    #endregion

    #region WalkThru

    public IEnumerable<WalkThruVm> WalkThruVms(System.Guid siteVisitId)
    {
      var qmCollection = Query<WalkThruQm, WalkThruQp>(siteVisitId.IdParameter());
      var walkThruVms = _Mapper.Map<ISelfTrackingCollection<WalkThruVm>>(qmCollection);
      walkThruVms.ResetTracking();

      return walkThruVms;
    }

    #endregion

    #region Tree

    public DData.Tree GetTree(System.Guid treeId)
    {
      var parms = new[] { treeId.IdParameter() };
      // A missing tree yields null rather than an exception.
      var entity = Query<Tree, SingleRecordAllFieldsWhereIdQp>(parms,
        "Tree", DataExtensions.IdName).SingleOrDefault();
      if (entity == (BaseData)null)
      {
        return null;
      }

      var domain = _Mapper.Map<DData.Tree>(entity);
      return domain;
    }

    #endregion

    #endregion
  }
}
