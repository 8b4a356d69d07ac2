/*
 * Converts small woody debris measurements between the domain type and the entity type in both
 * directions, including their tally collections. Mappings registers each direction under its
 * source and target type pair. Each converter lets the base copy the shared fields before copying
 * its own. Entity-to-domain conversion runs with the domain object's tracking suspended.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Data.Entity.Core;
    
namespace SYDAFEN.Common.Data.Mapping.Domain
{
	/// <summary>
	///   Encapsulates the Small Woody Debris Measurement Mapping
	/// </summary>
	class SmallWoodyDebrisMeasurementMapping : EntityMapping
	{
    #region Properties

     /// <summary>
     /// A new dictionary is built on every read, keyed by a (source, target) type pair compared
     /// through MapKeyComparer. Two entries mean the converter is picked by which type is the
     /// source.
     /// </summary>
     public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        var map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                      {new MapKey(typeof (SmallWoodyDebrisMeasurement),typeof (Entity.SmallWoodyDebrisMeasurement)),DomainToEntity},
                      {new MapKey(typeof (Entity.SmallWoodyDebrisMeasurement), typeof (SmallWoodyDebrisMeasurement)) , EntityToDomain},
                    };

        return map;
      }
    }

    #endregion
	#region Conversion Methods

    public void DomainToEntity(object domain, object entity)
    {
      var d = (SmallWoodyDebrisMeasurement)domain;
      var e = (Entity.SmallWoodyDebrisMeasurement)entity;

      base.DomainToEntity(d, e);
      e.DecayClass = d.DecayClass;
      e.PlotMeasurementId = d.PlotMeasurementId;
      // Tallies are converted through Mapper, then each one is given the parent's Id. Every child
      // entity therefore refers to this measurement, whatever parent id the mapped tallies held.
      e.SmallWoodyDebrisTallies = Mapper.Map<ICollection<Entity.SmallWoodyDebrisTally>>(d.SmallWoodyDebrisTallies, false);
      e.SmallWoodyDebrisTallies.ForEach(tally => tally.SmallWoodyDebrisMeasurementId = d.Id);
    }

    public void EntityToDomain(object entity, object domain)
    {
      var e = (Entity.SmallWoodyDebrisMeasurement)entity;
      var d = (SmallWoodyDebrisMeasurement)domain;

      // The base copy, scalar fields and tally collection are all assigned between TrackingOff and
      // TrackingOn, so loading from an entity happens with tracking suspended.
      d.TrackingOff();
      base.EntityToDomain(e, d);
      d.DecayClass = e.DecayClass;
      d.PlotMeasurementId = e.PlotMeasurementId;
      d.SmallWoodyDebrisTallies = Mapper.Map<IIdSelfTrackingCollection<SmallWoodyDebrisTally>>(e.SmallWoodyDebrisTallies, false);
      d.TrackingOn();
    }

    #endregion
	}
}
