/*
 * Converts succession-interpretation tree species records both ways between the domain type and
 * the entity type of the same name. Mappings pairs each direction with a converter. Each converter
 * first runs the shared EntityMapping step, then copies the scalar fields. It maps the related
 * SuccessionInterpretation through Mapper and copies its id beside it.
 */
namespace SYDAFEN.Common.Data.Mapping.Domain
{
  using Core;
  using SYDAFEN.Common.Utility.Map;
  using System.Collections.Generic;
  using Utility.Exceptions;
	using Common.Domain.Data;

	internal class SuccessionInterpretationTreeSpeciesMapping : EntityMapping
	{
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				// A new dictionary is built on every read, keyed with MapKeyComparer; each key is
				// a (source type, target type) pair that selects the converter for that direction.
				return new Dictionary<MapKey, Converter>(new MapKeyComparer())
						{
							{
								new MapKey(typeof (SuccessionInterpretationTreeSpecies),
										   typeof (Common.Data.Entity.SuccessionInterpretationTreeSpecies)),
								DomainToEntity
							},
							{
								new MapKey(typeof (Common.Data.Entity.SuccessionInterpretationTreeSpecies),
										   typeof (SuccessionInterpretationTreeSpecies)),
								EntityToDomain
							}
						};
			}
		}

		public void DomainToEntity(object domain, object entity)
		{
			var d = (SuccessionInterpretationTreeSpecies)domain;
			var e = (Common.Data.Entity.SuccessionInterpretationTreeSpecies)entity;

			base.DomainToEntity(d, e);

			e.Currency = d.Currency;
			e.SequenceNumber = d.SequenceNumber;
			e.Species = d.Species;
			e.SuccessionInterpretation = Mapper.Map<Common.Data.Entity.SuccessionInterpretation>(d.SuccessionInterpretation);
			e.SuccessionInterpretationId = d.SuccessionInterpretationId;
		}

		public void EntityToDomain(object entity, object domain)
		{
			var e = (Common.Data.Entity.SuccessionInterpretationTreeSpecies)entity;
			var d = (SuccessionInterpretationTreeSpecies)domain;

			// Everything between here and TrackingOn, the base step included, runs with tracking
			// off; an exception thrown in between returns before TrackingOn is reached.
			d.TrackingOff();

			base.EntityToDomain(e, d);

			d.Currency = e.Currency;
			d.SequenceNumber = e.SequenceNumber;
			d.Species = e.Species;
			d.SuccessionInterpretation = Mapper.Map<SuccessionInterpretation>(e.SuccessionInterpretation);
			d.SuccessionInterpretationId = e.SuccessionInterpretationId;

			d.TrackingOn();
		}

		public SuccessionInterpretationTreeSpeciesMapping()
			: base()
		{
		}
	}
}
