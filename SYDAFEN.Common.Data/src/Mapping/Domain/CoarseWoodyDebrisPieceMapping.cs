/*
 * Converts coarse woody debris piece records between the domain model and the data entity. The
 * Mappings table ties each direction's type pair to one of the two converters. Each converter
 * casts its object arguments, runs the inherited CommentedMapping step, then copies the
 * measurements one field at a time: decay classes, dimensions, tilt angle, sound-wood percent and
 * the removal and merchantable flags. The parent plot measurement goes through Mapper in both
 * directions, while its id and the transect id are copied as plain values.
 */
#region

using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;

#endregion

namespace SYDAFEN.Common.Data.Mapping.Domain {
  using Domain = SYDAFEN.Common.Domain;
  using Entity = SYDAFEN.Common.Data.Entity;

  internal class CoarseWoodyDebrisPieceMapping : CommentedMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        return new Dictionary<MapKey, Converter>(new MapKeyComparer()) {{
            new MapKey(typeof(Domain.Data.CoarseWoodyDebrisPiece), typeof(Entity.CoarseWoodyDebrisPiece)),
            DomainToEntity
          }, {
            new MapKey(typeof(Entity.CoarseWoodyDebrisPiece), typeof(Domain.Data.CoarseWoodyDebrisPiece)),
            EntityToDomain
          }};
      }
    }

    /// <summary>
    /// The target object is filled in place, not created here. Both arguments must already be
    /// instances of the expected types, or the casts throw InvalidCastException.
    /// </summary>
    public void DomainToEntity(object domain, object entity) {
      var domainEntity = (Domain.Data.CoarseWoodyDebrisPiece)domain;
      var entityEntity = (Entity.CoarseWoodyDebrisPiece)entity;

      base.DomainToEntity(domainEntity,
                          entityEntity);

      entityEntity.AtTransectDecayClass = domainEntity.AtTransectDecayClass;
      entityEntity.DiameterOrHorizontalLength = domainEntity.DiameterOrHorizontalLength;
      entityEntity.Depth = domainEntity.Depth;
      entityEntity.EntirePieceDecayClass = domainEntity.EntirePieceDecayClass;
      entityEntity.IsMerchantable = domainEntity.IsMerchantable;
      entityEntity.Length = domainEntity.Length;
      // The nested plot measurement is mapped as an object while PlotMeasurementId is copied as a
      // value. Both come from the same domain object, but they are not compared.
      entityEntity.PlotMeasurement = Mapper.Map<Data.Entity.PlotMeasurement>(domainEntity.PlotMeasurement, false);
      entityEntity.PlotMeasurementId = domainEntity.PlotMeasurementId;
      entityEntity.SequenceNumber = domainEntity.SequenceNumber;
      entityEntity.Shape = domainEntity.Shape;
      entityEntity.SoundWoodPercent = domainEntity.SoundWoodPercent;
      entityEntity.Species = domainEntity.Species;
      entityEntity.TiltAngle = domainEntity.TiltAngle;
      entityEntity.TransectId = domainEntity.TransectId;
      entityEntity.WasLikelyRemoved = domainEntity.WasLikelyRemoved;
    }

    public void EntityToDomain(object entity, object domain) {
      var entityEntity = (Entity.CoarseWoodyDebrisPiece)entity;
      var domainEntity = (Domain.Data.CoarseWoodyDebrisPiece)domain;

      // Every property set on the domain object below, including those set by the base step,
      // happens between TrackingOff and TrackingOn.
      domainEntity.TrackingOff();

      base.EntityToDomain(entityEntity,
                          domainEntity);

      // These copies mirror DomainToEntity field for field, though in a slightly different order.
      // A property added to one method needs a matching line in the other, or it will be lost on
      // the round trip.
      domainEntity.AtTransectDecayClass = entityEntity.AtTransectDecayClass;
      domainEntity.Depth = entityEntity.Depth;
      domainEntity.DiameterOrHorizontalLength = entityEntity.DiameterOrHorizontalLength;
      domainEntity.EntirePieceDecayClass = entityEntity.EntirePieceDecayClass;
      domainEntity.IsMerchantable = entityEntity.IsMerchantable;
      domainEntity.Length = entityEntity.Length;
      domainEntity.PlotMeasurement = Mapper.Map<Domain.Data.PlotMeasurement>(entityEntity.PlotMeasurement, false);
      domainEntity.PlotMeasurementId = entityEntity.PlotMeasurementId;
      domainEntity.SequenceNumber = entityEntity.SequenceNumber;
      domainEntity.Shape = entityEntity.Shape;
      domainEntity.SoundWoodPercent = entityEntity.SoundWoodPercent;
      domainEntity.Species = entityEntity.Species;
      domainEntity.TiltAngle = entityEntity.TiltAngle;
      domainEntity.TransectId = entityEntity.TransectId;
      domainEntity.WasLikelyRemoved = entityEntity.WasLikelyRemoved;

      // Tracking is turned back on only after every field, including the mapped PlotMeasurement,
      // has been set. An exception earlier in the method leaves tracking off.
      domainEntity.TrackingOn();
    }
  }
}
