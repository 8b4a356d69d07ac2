/*
 * Converts reference points between the domain model and the persistence entity. Mappings
 * registers one converter for each direction, keyed by source and target type. Each converter
 * casts its arguments and lets the EntityMapping base copy the shared fields. It then copies the
 * four pin azimuth and distance values directly. The nested reference feature collection and site
 * navigation go back to Mapper, which converts them with the mappings registered for their own
 * types.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using DData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
  /// <summary>
  /// Mapper from DData.ReferencePoint to Entity.ReferencePoint.
  /// </summary>
  internal class ReferencePointMapping : EntityMapping
  {
    #region Mappings

    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
        mappings.Add(new MapKey(typeof(DData.ReferencePoint), typeof(Data.Entity.ReferencePoint)), DomainToEntity);
        mappings.Add(new MapKey(typeof(Data.Entity.ReferencePoint), typeof(DData.ReferencePoint)), EntityToDomain);
        return mappings;
      }
    }

    public void DomainToEntity(object domain, object entity)
    {
      var item = (DData.ReferencePoint) domain;
      var entityItem = (Data.Entity.ReferencePoint) entity;
      base.DomainToEntity(item, entityItem);
      entityItem.FeatureToReferencePinAzimuth = item.FeatureToReferencePinAzimuth;
      entityItem.FeatureToReferencePinDistance = item.FeatureToReferencePinDistance;
      entityItem.PinToReferencePointAzimuthOffset = item.PinToReferencePointAzimuthOffset;
      entityItem.PinToReferencePointDistanceOffset = item.PinToReferencePointDistanceOffset;
      // Nested values go through Mapper rather than being assigned, so the entity receives
      // entity-typed objects. The domain features become an ICollection of entity features.
      entityItem.ReferenceFeatures = Mapper.Map<ICollection<Data.Entity.ReferenceFeature>>(item.ReferenceFeatures, false);
      entityItem.SiteNavigation = Mapper.Map<Data.Entity.SiteNavigation>(item.SiteNavigation, false);
      // The SiteNavigation object and SiteNavigationId are copied separately, so the key is
      // assigned directly rather than taken from the mapped object.
      entityItem.SiteNavigationId = item.SiteNavigationId;
    }

    public void EntityToDomain(object entity, object domain)
    {
      var entityItem = (Data.Entity.ReferencePoint) entity;
      var domainItem = (DData.ReferencePoint) domain;
      domainItem.TrackingOff();
      base.EntityToDomain(entityItem, domainItem);
      domainItem.FeatureToReferencePinAzimuth = entityItem.FeatureToReferencePinAzimuth;
      domainItem.FeatureToReferencePinDistance = entityItem.FeatureToReferencePinDistance;
      domainItem.PinToReferencePointAzimuthOffset = entityItem.PinToReferencePointAzimuthOffset;
      domainItem.PinToReferencePointDistanceOffset = entityItem.PinToReferencePointDistanceOffset;
      // On the way back, the features are requested as an IIdSelfTrackingCollection instead of the
      // entity's plain ICollection. Like every assignment here, this happens between TrackingOff
      // and TrackingOn.
      domainItem.ReferenceFeatures = Mapper.Map<IIdSelfTrackingCollection<DData.ReferenceFeature>>(entityItem.ReferenceFeatures, false);
      domainItem.SiteNavigation = Mapper.Map<DData.SiteNavigation>(entityItem.SiteNavigation, false);
      domainItem.SiteNavigationId = entityItem.SiteNavigationId;
      domainItem.TrackingOn();
    }

    #endregion
  }
}
