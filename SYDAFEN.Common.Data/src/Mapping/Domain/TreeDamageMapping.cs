/*
 * Converts a tree damage record between its domain object and its entity, in both directions.
 * Mappings registers one converter per direction under a type-pair key. Each converter runs the
 * base class mapping first, then copies the damage fields. The linked severity rating and tree
 * measurement objects are passed through Mapper, while their ids are copied directly.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	internal class TreeDamageMapping : EntityMapping
	{
		#region overrided property
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				IDictionary<MapKey, Converter> _map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{ new MapKey(typeof(TreeDamage), typeof(SYDAFEN.Common.Data.Entity.TreeDamage)), DomainToEntity },
					{ new MapKey(typeof(SYDAFEN.Common.Data.Entity.TreeDamage), typeof(TreeDamage)), EntityToDomain },
				};

				return _map;
			}
		}

		#endregion overrided property

		#region mapping method
		/// <summary>
		/// Both arguments are cast to their concrete types, and a mismatch throws
		/// InvalidCastException. The entity is filled in place.
		/// </summary>
		public void DomainToEntity(object domain, object entity)
		{
			TreeDamage _domain = (TreeDamage)domain;
			SYDAFEN.Common.Data.Entity.TreeDamage _entity = (SYDAFEN.Common.Data.Entity.TreeDamage)entity;

			// domain to entity
			base.DomainToEntity(_domain, _entity);
			_entity.DamageAgent = _domain.DamageAgent;
			// The severity rating object and DamageAgentSeverityRatingId are set independently, so
			// the id is not taken from the mapped object.
			_entity.DamageAgentSeverityRating = Mapper.Map<SYDAFEN.Common.Domain.Data.Lookup.Manual.DamageAgentSeverityRating>(_domain.DamageAgentSeverityRating, false);
			_entity.DamageAgentSeverityRatingId = _domain.DamageAgentSeverityRatingId;
			_entity.SequenceNumber = _domain.SequenceNumber;
			_entity.SeverityRatingValue = _domain.SeverityRatingValue;
			_entity.TreeMeasurement = Mapper.Map<SYDAFEN.Common.Data.Entity.TreeMeasurement>(_domain.TreeMeasurement, false);
			_entity.TreeMeasurementId = _domain.TreeMeasurementId;
		}

		/// <summary>
		/// Every assignment, including the base mapping, sits between TrackingOff and TrackingOn on
		/// the domain object.
		/// </summary>
		public void EntityToDomain(object entity, object domain)
		{
			SYDAFEN.Common.Data.Entity.TreeDamage _entity = (SYDAFEN.Common.Data.Entity.TreeDamage)entity;
			TreeDamage _domain = (TreeDamage)domain;

			// trancking off
			_domain.TrackingOff();

			// entity to domain
			base.EntityToDomain(_entity, _domain);
			_domain.DamageAgent = _entity.DamageAgent;
			_domain.DamageAgentSeverityRating = Mapper.Map<SYDAFEN.Common.Domain.Data.Lookup.Manual.DamageAgentSeverityRating>(_entity.DamageAgentSeverityRating, false);
			_domain.DamageAgentSeverityRatingId = _entity.DamageAgentSeverityRatingId;
			_domain.SequenceNumber = _entity.SequenceNumber;
			_domain.SeverityRatingValue = _entity.SeverityRatingValue;
			// The tree measurement is mapped back through Mapper. TreeMeasurementId is then taken
			// directly from the entity.
			_domain.TreeMeasurement = Mapper.Map<TreeMeasurement>(_entity.TreeMeasurement, false);
			_domain.TreeMeasurementId = _entity.TreeMeasurementId;

			// trancking on
			_domain.TrackingOn();
		}

		#endregion mapping method
	}
}
