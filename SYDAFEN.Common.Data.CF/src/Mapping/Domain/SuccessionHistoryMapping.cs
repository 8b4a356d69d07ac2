using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
  internal class SuccessionHistoryMapping : CommentedMapping
  {
    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        var convertions = new Dictionary<MapKey, Converter>(new MapKeyComparer())
          {
            {new MapKey(typeof (SuccessionHistory), typeof (Entity.SuccessionHistory)), DomainToEntity},
            {new MapKey(typeof (Entity.SuccessionHistory), typeof (SuccessionHistory)), EntityToDomain}
          };
        return convertions;
      }
    }

    /// <summary>
    /// The base copies the shared commented fields first. Each child collection is mapped by the
    /// mapper, so the entity gets new collection objects rather than the domain's own.
    /// </summary>
    public void DomainToEntity(object domain, object entity)
    {
      var skDomain = (SuccessionHistory)domain;
      var skEntity = (Entity.SuccessionHistory)entity;

      base.DomainToEntity(skDomain, skEntity);

      skEntity.PlotMeasurementId = skDomain.PlotMeasurementId;

      skEntity.StandStructure = skDomain.StandStructure;
      skEntity.SuccessionStage = skDomain.SuccessionStage;
      skEntity.WetlandClass = skDomain.WetlandClass;

      skEntity.NaturalDisturbances = Mapper.Map<ICollection<Entity.NaturalDisturbance>>(skDomain.NaturalDisturbances);
      skEntity.PlotTreeTreatments = Mapper.Map<ICollection<Entity.PlotTreeTreatment>>(skDomain.PlotTreeTreatments);
      skEntity.TreeCoverOrigins = Mapper.Map<ICollection<Entity.TreeCoverOrigin>>(skDomain.TreeCoverOrigins);
    }

    public void EntityToDomain(object entity, object domain)
    {
      var skEntity = (Entity.SuccessionHistory)entity;
      var skDomain = (SuccessionHistory)domain;

      // Tracking is switched off before the base call so that neither the shared fields nor the
      // child collections are recorded as changes; TrackingOn at the end resumes recording.
      skDomain.TrackingOff();

      base.EntityToDomain(skEntity, skDomain);

      skDomain.PlotMeasurementId = skEntity.PlotMeasurementId;

      // Child collections are rebuilt as self-tracking collections so later edits to them can be
      // followed once tracking is back on.
      skDomain.NaturalDisturbances =
        Mapper.Map<IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.NaturalDisturbance>>(skEntity.NaturalDisturbances);
      skDomain.PlotTreeTreatments =
        Mapper.Map<IIdSelfTrackingCollection<PlotTreeTreatment>>(skEntity.PlotTreeTreatments);
      skDomain.TreeCoverOrigins = Mapper.Map<IIdSelfTrackingCollection<TreeCoverOrigin>>(skEntity.TreeCoverOrigins);

      skDomain.StandStructure = skEntity.StandStructure;
      skDomain.SuccessionStage = skEntity.SuccessionStage;
      skDomain.WetlandClass = skEntity.WetlandClass;

      skDomain.TrackingOn();
    }
  }
}
