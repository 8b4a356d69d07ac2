/*
 * Maps a vegetative layer coverage between domain and entity. It copies the average height, forest
 * cover layer and percentage, then maps the parent vegetative plot item through Mapper.
 * VegetativePlotItemMapping maps its coverage collection through Mapper too, so the two mappings
 * call into each other.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	internal class VegetativeLayerCoverageMapping : EntityMapping
	{
		#region overrided property
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				IDictionary<MapKey, Converter> _map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{ new MapKey(typeof(VegetativeLayerCoverage), typeof(SYDAFEN.Common.Data.Entity.VegetativeLayerCoverage)), DomainToEntity },
					{ new MapKey(typeof(SYDAFEN.Common.Data.Entity.VegetativeLayerCoverage), typeof(VegetativeLayerCoverage)), EntityToDomain },
				};

				return _map;
			}
		}

		#endregion overrided property

		#region mapping method
		/// <summary>
		/// The base EntityMapping runs first, then the coverage fields are copied unchanged.
		/// </summary>
		public void DomainToEntity(object domain, object entity)
		{
			VegetativeLayerCoverage _domain = (VegetativeLayerCoverage)domain;
			SYDAFEN.Common.Data.Entity.VegetativeLayerCoverage _entity = (SYDAFEN.Common.Data.Entity.VegetativeLayerCoverage)entity;

			// domain to entity
			base.DomainToEntity(_domain, _entity);
			_entity.AverageHeight = _domain.AverageHeight;
			_entity.ForestCoverLayer = _domain.ForestCoverLayer;
			_entity.Percentage = _domain.Percentage;
			// This maps the parent plot item, whose own mapping maps this coverage's collection in
			// turn. VegetativePlotItemId is copied separately from the mapped object.
			_entity.VegetativePlotItem = Mapper.Map<SYDAFEN.Common.Data.Entity.VegetativePlotItem>(_domain.VegetativePlotItem, false);
			_entity.VegetativePlotItemId = _domain.VegetativePlotItemId;
		}

		/// <summary>
		/// The domain object is filled between TrackingOff and TrackingOn. The plot item is mapped
		/// back through Mapper and its id copied directly.
		/// </summary>
		public void EntityToDomain(object entity, object domain)
		{
			SYDAFEN.Common.Data.Entity.VegetativeLayerCoverage _entity = (SYDAFEN.Common.Data.Entity.VegetativeLayerCoverage)entity;
			VegetativeLayerCoverage _domain = (VegetativeLayerCoverage)domain;

			// trancking off
			_domain.TrackingOff();

			// entity to domain
			base.EntityToDomain(_entity, _domain);
			_domain.AverageHeight = _entity.AverageHeight;
			_domain.ForestCoverLayer = _entity.ForestCoverLayer;
			_domain.Percentage = _entity.Percentage;
			_domain.VegetativePlotItem = Mapper.Map<VegetativePlotItem>(_entity.VegetativePlotItem, false);
			_domain.VegetativePlotItemId = _entity.VegetativePlotItemId;

			// trancking on
			_domain.TrackingOn();
		}

		#endregion mapping method
	}
}
