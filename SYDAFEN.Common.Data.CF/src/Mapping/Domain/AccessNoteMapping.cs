/*
 * Registers converters between the domain and entity AccessNote, keyed by source and target type.
 * Each direction runs the base commented mapping first, then copies the odometer, sequence and
 * site fields. The entity-to-domain direction does all of this with tracking off and switches it
 * back on at the end.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

// Ignore Spelling: Id

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	/// <summary>
	/// This one is mainly just used for the AccessNote from the plot headers and not so much the general note.
	/// </summary>
	internal class AccessNoteMapping : CommentedMapping
	{
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				// A new dictionary is built on every get, with MapKeyComparer deciding key
				// equality.
				var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
				mappings.Add(new MapKey(typeof(AccessNote), typeof(Entity.AccessNote)), DomainToEntity);

				mappings.Add(new MapKey(typeof(Entity.AccessNote), typeof(AccessNote)), EntityToDomain);
				return mappings;
			}
		}

		public void DomainToEntity(object domain, object entity)
		{
			var accessNote = (AccessNote)domain;

			var entityAccessNote = (Entity.AccessNote)entity;

			base.DomainToEntity(accessNote, entityAccessNote);

			entityAccessNote.OdometerIncrement = accessNote.OdometerIncrement;
			entityAccessNote.OdometerReading = accessNote.OdometerReading;
			entityAccessNote.SequenceNumber = accessNote.SequenceNumber;
			// Site goes through Mapper.Map because the entity and domain Site are different types;
			// SiteId is copied separately.
			entityAccessNote.Site = Mapper.Map<Entity.Site>(accessNote.Site);
			entityAccessNote.SiteId = accessNote.SiteId;
		}

		public void EntityToDomain(object entity, object domain)
		{
			var entityAccessNote = (Entity.AccessNote)entity;

			var accessNote = (AccessNote)domain;

			// Tracking goes off before the base call, so every assignment from the entity, the
			// base ones included, happens with tracking disabled.
			accessNote.TrackingOff();

			base.EntityToDomain(entityAccessNote, accessNote);

			accessNote.OdometerIncrement = entityAccessNote.OdometerIncrement;
			accessNote.OdometerReading = entityAccessNote.OdometerReading;
			accessNote.SequenceNumber = entityAccessNote.SequenceNumber;
			accessNote.Site = Mapper.Map<Site>(entityAccessNote.Site);
			accessNote.SiteId = entityAccessNote.SiteId;
			accessNote.TrackingOn();
		}
	}
}
