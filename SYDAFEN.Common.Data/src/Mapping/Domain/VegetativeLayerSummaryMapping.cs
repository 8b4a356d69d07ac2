/*
 * Maps a vegetative layer summary between domain and entity. It copies the estimated and measured
 * total percents and the forest cover layer as they are. The parent plot measurement goes through
 * Mapper, with its id copied alongside. Both converters run the CommentedMapping base step before
 * the summary's own fields.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	internal class VegetativeLayerSummaryMapping : CommentedMapping
	{
		#region overrided property
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				IDictionary<MapKey, Converter> _map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{ new MapKey(typeof(VegetativeLayerSummary), typeof(SYDAFEN.Common.Data.Entity.VegetativeLayerSummary)), DomainToEntity },
					{ new MapKey(typeof(SYDAFEN.Common.Data.Entity.VegetativeLayerSummary), typeof(VegetativeLayerSummary)), EntityToDomain },
				};

				return _map;
			}
		}

		#endregion overrided property

		#region mapping method
		/// <summary>
		/// The casts fix the argument order to domain first, entity second, as the Mappings key for
		/// this direction expects.
		/// </summary>
		public void DomainToEntity(object domain, object entity)
		{
			VegetativeLayerSummary _domain = (VegetativeLayerSummary)domain;
			SYDAFEN.Common.Data.Entity.VegetativeLayerSummary _entity = (SYDAFEN.Common.Data.Entity.VegetativeLayerSummary)entity;

			// domain to entity
			base.DomainToEntity(_domain, _entity);
			_entity.EstimatedTotalPercent = _domain.EstimatedTotalPercent;
			_entity.ForestCoverLayer = _domain.ForestCoverLayer;
			_entity.MeasuredTotalPercent = _domain.MeasuredTotalPercent;
			// The plot measurement object is mapped, and PlotMeasurementId is set independently
			// from the domain's own id property.
			_entity.PlotMeasurement = Mapper.Map<SYDAFEN.Common.Data.Entity.PlotMeasurement>(_domain.PlotMeasurement, false);
			_entity.PlotMeasurementId = _domain.PlotMeasurementId;
		}

		/// <summary>
		/// The argument order is reversed here, entity first, matching the entity-to-domain key.
		/// Every assignment runs while tracking is off on the domain object.
		/// </summary>
		public void EntityToDomain(object entity, object domain)
		{
			SYDAFEN.Common.Data.Entity.VegetativeLayerSummary _entity = (SYDAFEN.Common.Data.Entity.VegetativeLayerSummary)entity;
			VegetativeLayerSummary _domain = (VegetativeLayerSummary)domain;

			// trancking off
			_domain.TrackingOff();

			// entity to domain
			base.EntityToDomain(_entity, _domain);
			_domain.EstimatedTotalPercent = _entity.EstimatedTotalPercent;
			_domain.ForestCoverLayer = _entity.ForestCoverLayer;
			_domain.MeasuredTotalPercent = _entity.MeasuredTotalPercent;
			_domain.PlotMeasurement = Mapper.Map<PlotMeasurement>(_entity.PlotMeasurement, false);
			_domain.PlotMeasurementId = _entity.PlotMeasurementId;

			// trancking on
			_domain.TrackingOn();
		}

		#endregion mapping method
	}
}
