/*
 * Maps a vegetative plot item between domain and entity, including its child layer coverages. The
 * coverages are mapped as a collection through Mapper. They become an ICollection on the entity
 * side and an IIdSelfTrackingCollection on the domain side. The parent plot measurement is mapped
 * the same way, and the domain object's tracking is off while it is filled.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	internal class VegetativePlotItemMapping : CommentedMapping
	{
		#region overrided property
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				IDictionary<MapKey, Converter> _map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{ new MapKey(typeof(VegetativePlotItem), typeof(SYDAFEN.Common.Data.Entity.VegetativePlotItem)), DomainToEntity },
					{ new MapKey(typeof(SYDAFEN.Common.Data.Entity.VegetativePlotItem), typeof(VegetativePlotItem)), EntityToDomain },
				};

				return _map;
			}
		}

		#endregion overrided property

		#region mapping method
		public void DomainToEntity(object domain, object entity)
		{
			VegetativePlotItem _domain = (VegetativePlotItem)domain;
			SYDAFEN.Common.Data.Entity.VegetativePlotItem _entity = (SYDAFEN.Common.Data.Entity.VegetativePlotItem)entity;

			// domain to entity
			base.DomainToEntity(_domain, _entity);
			_entity.SequenceNumber = _domain.SequenceNumber;
			_entity.Species = _domain.Species;
			// The whole coverage collection is handed to Mapper. Each element reaches
			// VegetativeLayerCoverageMapping, which maps its own VegetativePlotItem back again.
			_entity.VegetativeLayerCoverages = Mapper.Map<ICollection<SYDAFEN.Common.Data.Entity.VegetativeLayerCoverage>>(_domain.VegetativeLayerCoverages, false);
			_entity.PlotMeasurement = Mapper.Map<SYDAFEN.Common.Data.Entity.PlotMeasurement>(_domain.PlotMeasurement, false);
			_entity.PlotMeasurementId = _domain.PlotMeasurementId;
		}

		/// <summary>
		/// TrackingOff precedes all assignments, including the collection mapping, and TrackingOn
		/// follows the last one.
		/// </summary>
		public void EntityToDomain(object entity, object domain)
		{
			SYDAFEN.Common.Data.Entity.VegetativePlotItem _entity = (SYDAFEN.Common.Data.Entity.VegetativePlotItem)entity;
			VegetativePlotItem _domain = (VegetativePlotItem)domain;

			// trancking off
			_domain.TrackingOff();

			// entity to domain
			base.EntityToDomain(_entity, _domain);
			_domain.SequenceNumber = _entity.SequenceNumber;
			_domain.Species = _entity.Species;
			// On the domain side the coverages are requested as an IIdSelfTrackingCollection
			// rather than a plain ICollection.
			_domain.VegetativeLayerCoverages = Mapper.Map<Utility.Tracking.IIdSelfTrackingCollection<VegetativeLayerCoverage>>(_entity.VegetativeLayerCoverages, false);
			_domain.PlotMeasurement = Mapper.Map<PlotMeasurement>(_entity.PlotMeasurement, false);
			_domain.PlotMeasurementId = _entity.PlotMeasurementId;

			// trancking on
			_domain.TrackingOn();
		}

		#endregion mapping method
	}
}
