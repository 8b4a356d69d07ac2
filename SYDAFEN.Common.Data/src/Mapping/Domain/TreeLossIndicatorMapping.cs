/*
 * Maps a tree loss indicator between its domain object and its entity, both ways. Each converter
 * casts its arguments, runs the base class mapping, then copies the indicator's plain fields, such
 * as form, frequency, width, location range, scar values and code. The parent tree measurement
 * goes through Mapper, and its id is copied alongside. The domain object's tracking is switched
 * off while it is being filled and switched back on at the end.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	/// <summary>
	/// Extends EntityMapping, so the base DomainToEntity and EntityToDomain calls below use that
	/// class's shared field handling.
	/// </summary>
	internal class TreeLossIndicatorMapping : EntityMapping
	{
		#region overrided property
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				IDictionary<MapKey, Converter> _map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{ new MapKey(typeof(TreeLossIndicator), typeof(SYDAFEN.Common.Data.Entity.TreeLossIndicator)), DomainToEntity },
					{ new MapKey(typeof(SYDAFEN.Common.Data.Entity.TreeLossIndicator), typeof(TreeLossIndicator)), EntityToDomain },
				};

				return _map;
			}
		}

		#endregion overrided property

		#region mapping method
		/// <summary>
		/// The plain fields are copied one to one with no conversion or default. The base class
		/// mapping runs before them.
		/// </summary>
		public void DomainToEntity(object domain, object entity)
		{
			TreeLossIndicator _domain = (TreeLossIndicator)domain;
			SYDAFEN.Common.Data.Entity.TreeLossIndicator _entity = (SYDAFEN.Common.Data.Entity.TreeLossIndicator)entity;

			// domain to entity
			base.DomainToEntity(_domain, _entity);
			_entity.Form = _domain.Form;
			_entity.FormSeverityImpact = _domain.FormSeverityImpact;
			_entity.Frequency = _domain.Frequency;
			_entity.IndicatorWidth = _domain.IndicatorWidth;
			_entity.LocationFrom = _domain.LocationFrom;
			_entity.LocationTo = _domain.LocationTo;
			_entity.Scar = _domain.Scar;
			_entity.StemsBelowDbh = _domain.StemsBelowDbh;
			_entity.StemScar = _domain.StemScar;
			_entity.StemScarSeverity = _domain.StemScarSeverity;
			_entity.Code = _domain.Code;
			_entity.TreeLossIndicatorLocation = _domain.TreeLossIndicatorLocation;
			// The tree measurement object is mapped, not shared. The id is copied on its own and
			// is not derived from the mapped object.
			_entity.TreeMeasurement = Mapper.Map<SYDAFEN.Common.Data.Entity.TreeMeasurement>(_domain.TreeMeasurement, false);
			_entity.TreeMeasurementId = _domain.TreeMeasurementId;
		}

		/// <summary>
		/// The same fields are copied back as in DomainToEntity, all between TrackingOff and
		/// TrackingOn. An exception part way through leaves tracking off.
		/// </summary>
		public void EntityToDomain(object entity, object domain)
		{
			SYDAFEN.Common.Data.Entity.TreeLossIndicator _entity = (SYDAFEN.Common.Data.Entity.TreeLossIndicator)entity;
			TreeLossIndicator _domain = (TreeLossIndicator)domain;

			// trancking off
			_domain.TrackingOff();

			// entity to domain
			base.EntityToDomain(_entity, _domain);
			_domain.Form = _entity.Form;
			_domain.FormSeverityImpact = _entity.FormSeverityImpact;
			_domain.Frequency = _entity.Frequency;
			_domain.IndicatorWidth = _entity.IndicatorWidth;
			_domain.LocationFrom = _entity.LocationFrom;
			_domain.LocationTo = _entity.LocationTo;
			_domain.Scar = _entity.Scar;
			_domain.StemsBelowDbh = _entity.StemsBelowDbh;
			_domain.StemScar = _entity.StemScar;
			_domain.StemScarSeverity = _entity.StemScarSeverity;
			_domain.Code = _entity.Code;
			_domain.TreeLossIndicatorLocation = _entity.TreeLossIndicatorLocation;
			// The entity's tree measurement is mapped to the domain TreeMeasurement type through
			// Mapper.
			_domain.TreeMeasurement = Mapper.Map<TreeMeasurement>(_entity.TreeMeasurement, false);
			_domain.TreeMeasurementId = _entity.TreeMeasurementId;

			// trancking on
			_domain.TrackingOn();
		}

		#endregion mapping method
	}
}
