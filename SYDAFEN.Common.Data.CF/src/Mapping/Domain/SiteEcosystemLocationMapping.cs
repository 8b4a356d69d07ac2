/*
 * Converts a site ecosystem location between its domain type and its entity type in both
 * directions, registering each converter under a (source, target) type key. Each converter first
 * lets the RequiredCommentedMapping base copy the shared fields. It then copies the location's own
 * fields and maps the nested SiteEcosystemDescription through Mapper.Map. The domain direction
 * runs with tracking switched off on the target for the whole copy.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
  internal class SiteEcosystemLocationMapping : RequiredCommentedMapping
  {
    #region Public Properties

    /// <summary>
    /// A new dictionary is built on every get, so callers that keep it do not share state. The two
    /// keys differ only in the order of the types, and MapKeyComparer decides how keys match.
    /// </summary>
    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
        mappings.Add(new MapKey(typeof(SiteEcosystemLocation), typeof(Entity.SiteEcosystemLocation)), DomainToEntity);
        mappings.Add(new MapKey(typeof(Entity.SiteEcosystemLocation), typeof(SiteEcosystemLocation)), EntityToDomain);
        return mappings;
      }
    }

    #endregion

    #region Public Methods

    public void DomainToEntity(object domain, object entity)
    {
      var location = (SiteEcosystemLocation)domain;
      var entityObject = (Entity.SiteEcosystemLocation)entity;

      // The base copy runs before the specific fields, so an assignment below wins if both set the
      // same property.
      base.DomainToEntity(location, entityObject);
      entityObject.BecSiteSeries = location.BecSiteSeries;
      entityObject.LandCoverClassificationId = location.LandCoverClassificationId;
      entityObject.SiteDescriptionLocation = location.SiteDescriptionLocation;
      // The nested description is converted through the shared Mapper instead of being assigned,
      // because the domain and entity description types differ.
      entityObject.SiteEcosystemDescription = Mapper.Map<Entity.SiteEcosystemDescription>(location.SiteEcosystemDescription, false);
      entityObject.SiteEcosystemDescriptionId = location.SiteEcosystemDescriptionId;
      entityObject.SiteSeriesPercentage = location.SiteSeriesPercentage;
      entityObject.SoilMoistureRegime = location.SoilMoistureRegime;
      entityObject.SoilNutrientRegime = location.SoilNutrientRegime;
    }

    public void EntityToDomain(object entity, object domain)
    {
      var entityObject = (Entity.SiteEcosystemLocation)entity;
      var location = (SiteEcosystemLocation)domain;

      // Tracking is off from here until TrackingOn, so every assignment in between, including
      // those made by the base mapping and the nested Mapper.Map, happens with tracking off.
      location.TrackingOff();
      base.EntityToDomain(entityObject, location);
      location.BecSiteSeries = entityObject.BecSiteSeries;
      location.LandCoverClassificationId = entityObject.LandCoverClassificationId;
      location.SiteDescriptionLocation = entityObject.SiteDescriptionLocation;
      location.SiteEcosystemDescription = Mapper.Map<SiteEcosystemDescription>(entityObject.SiteEcosystemDescription, false);
      location.SiteEcosystemDescriptionId = entityObject.SiteEcosystemDescriptionId;
      location.SiteSeriesPercentage = entityObject.SiteSeriesPercentage;
      location.SoilMoistureRegime = entityObject.SoilMoistureRegime;
      location.SoilNutrientRegime = entityObject.SoilNutrientRegime;
      // Tracking is switched back on only after the last field is set.
      location.TrackingOn();
    }

    #endregion
  }
}
