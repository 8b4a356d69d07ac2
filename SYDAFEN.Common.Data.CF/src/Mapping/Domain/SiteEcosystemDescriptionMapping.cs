/*
 * Converts site ecosystem descriptions between the domain model and the persistence entity, in
 * both directions. Each converter first runs the DomainToEntity or EntityToDomain of
 * RequiredCommentedMapping for the fields that base handles. It then copies the four BGC
 * classification values and SiteUniformity directly. The linked plot measurement and the site
 * ecosystem location collection are passed to Mapper, which uses the mappings registered for their
 * types.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Model.Site;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using DData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
  /// <summary>
  /// Mapper from DData.SiteEcosystemDescription to Entity.SiteEcosystemDescription.
  /// </summary>
  internal class SiteEcosystemDescriptionMapping : RequiredCommentedMapping
  {
    #region Mappings

    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
        mappings.Add(new MapKey(typeof(DData.SiteEcosystemDescription), typeof(Data.Entity.SiteEcosystemDescription)), DomainToEntity);
        mappings.Add(new MapKey(typeof(Data.Entity.SiteEcosystemDescription), typeof(DData.SiteEcosystemDescription)), EntityToDomain);
        return mappings;
      }
    }

    public void DomainToEntity(object domain, object entity)
    {
      var item = (DData.SiteEcosystemDescription) domain;
      var entityItem = (Data.Entity.SiteEcosystemDescription) entity;
      base.DomainToEntity(item, entityItem);
      entityItem.BgcZone = item.BgcZone;
      entityItem.BgcPhase = item.BgcPhase;
      entityItem.BgcSubzone = item.BgcSubzone;
      entityItem.BgcVariant = item.BgcVariant;
      // The plot measurement is mapped as an object and also copied as PlotMeasurementId, so the
      // key is set independently of the nested object.
      entityItem.PlotMeasurement = Mapper.Map<Data.Entity.PlotMeasurement>(item.PlotMeasurement, false);
      entityItem.PlotMeasurementId = item.PlotMeasurementId;
      entityItem.SiteEcosystemLocations = Mapper.Map<ICollection<Data.Entity.SiteEcosystemLocation>>(item.SiteEcosystemLocations, false);
      entityItem.SiteUniformity = item.SiteUniformity;
    }

    public void EntityToDomain(object entity, object domain)
    {
      var entityItem = (Data.Entity.SiteEcosystemDescription) entity;
      var domainItem = (DData.SiteEcosystemDescription) domain;
      // Tracking is switched off before the base copy and on again after SiteUniformity. Every
      // field set during the load, including the mapped children, is therefore assigned with
      // tracking off.
      domainItem.TrackingOff();
      base.EntityToDomain(entityItem, domainItem);
      domainItem.BgcZone = entityItem.BgcZone;
      domainItem.BgcPhase = entityItem.BgcPhase;
      domainItem.BgcSubzone = entityItem.BgcSubzone;
      domainItem.BgcVariant = entityItem.BgcVariant;
      domainItem.PlotMeasurement = Mapper.Map<DData.PlotMeasurement>(entityItem.PlotMeasurement, false);
      domainItem.PlotMeasurementId = entityItem.PlotMeasurementId;
      // Locations come back as an IIdSelfTrackingCollection, which matches the domain property's
      // tracking collection type.
      domainItem.SiteEcosystemLocations = Mapper.Map<IIdSelfTrackingCollection<DData.SiteEcosystemLocation>>(entityItem.SiteEcosystemLocations, false);
      domainItem.SiteUniformity = entityItem.SiteUniformity;
      domainItem.TrackingOn();
    }

    #endregion
  }
}
