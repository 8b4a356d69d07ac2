/*
 * Converts vegetative layer summaries between domain and entity form in both directions, with
 * CommentedMapping copying the shared fields first. The linked plot measurement is converted
 * through Mapper as a whole object, and its id is copied separately. Domain objects are filled
 * with tracking suspended.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Data.Entity.Core;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	/// <summary>
	/// Specifies how to map a vegetative layer summary object to and from an entity.
	/// </summary>
	class VegetativeLayerSummaryMapping : CommentedMapping
	{
    #region Properties

    /// <summary>
    /// A fresh two-entry dictionary is built per access. The converter used depends on which of the
    /// two types is the source, compared through MapKeyComparer.
    /// </summary>
    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        var map = new Dictionary <MapKey, Converter>(new MapKeyComparer())
                    {
                      {new MapKey(typeof(VegetativeLayerSummary), typeof(Entity.VegetativeLayerSummary)), DomainToEntity},
                      {new MapKey(typeof(Entity.VegetativeLayerSummary), typeof (VegetativeLayerSummary)), EntityToDomain},
                    };

        return map;
      }
    }

    #endregion
	#region Conversion Methods

    public void DomainToEntity(object domain, object entity)
    {
      var d = (VegetativeLayerSummary) domain;
      var e = (Entity.VegetativeLayerSummary) entity;

      base.DomainToEntity(d, e);
      e.EstimatedTotalPercent = d.EstimatedTotalPercent;
      e.ForestCoverLayer = d.ForestCoverLayer;
      e.MeasuredTotalPercent = d.MeasuredTotalPercent;
      // Both the nested PlotMeasurement and PlotMeasurementId are set, so the entity carries the
      // link as an object and as a key. The two come from separate domain properties and are not
      // reconciled here.
      e.PlotMeasurement = Mapper.Map<Entity.PlotMeasurement>(d.PlotMeasurement, false);
      e.PlotMeasurementId = d.PlotMeasurementId;
    }

    public void EntityToDomain(object entity, object domain)
    {
      var e = (Entity.VegetativeLayerSummary)entity;
      var d = (VegetativeLayerSummary)domain;

      // The domain object stays untracked through the base copy and the nested plot measurement
      // mapping; TrackingOn runs only after the last assignment.
      d.TrackingOff();
      base.EntityToDomain(e, d);
      d.EstimatedTotalPercent = e.EstimatedTotalPercent;
      d.ForestCoverLayer = e.ForestCoverLayer;
      d.MeasuredTotalPercent = e.MeasuredTotalPercent;
      d.PlotMeasurement = Mapper.Map<PlotMeasurement>(e.PlotMeasurement,false);
      d.PlotMeasurementId = e.PlotMeasurementId;
      d.TrackingOn();
    }

    #endregion
  }
}
