/*
 * Maps validation results between domain and entity. Besides plain copies, it converts values on
 * the way: AcceptedTime is turned into universal time for the entity and into local time for the
 * domain. Three list-like fields go through Marry outbound and Divorce inbound. ErrorType is
 * stored as a byte and cast back to the enum.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
	internal class ValidationResultMapping : CommentedMapping
	{
		#region overrided property
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				IDictionary<MapKey, Converter> _map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{ new MapKey(typeof(ValidationResult), typeof(SYDAFEN.Common.Data.Entity.ValidationResult)), DomainToEntity },
					{ new MapKey(typeof(SYDAFEN.Common.Data.Entity.ValidationResult), typeof(ValidationResult)), EntityToDomain },
				};

				return _map;
			}
		}

		#endregion overrided property

		#region mapping method
		/// <summary>
		/// The base CommentedMapping runs first, then the result's own fields are copied.
		/// </summary>
		public void DomainToEntity(object domain, object entity)
		{
			ValidationResult _domain = (ValidationResult)domain;
			SYDAFEN.Common.Data.Entity.ValidationResult _entity = (SYDAFEN.Common.Data.Entity.ValidationResult)entity;

			// domain to entity
			base.DomainToEntity(_domain, _entity);
			_entity.AcceptanceReason = _domain.AcceptanceReason;
			// The accepted time is converted with the nullable universal-time extension before
			// storage. The reverse mapping applies the matching local-time conversion.
			_entity.AcceptedTime = _domain.AcceptedTime.ToNullableUniversalTime();
			_entity.InstanceId = _domain.InstanceId;
			_entity.Message = _domain.Message;
			_entity.QualityAssuranceScore = _domain.QualityAssuranceScore;
			_entity.SiteVisitId = _domain.SiteVisitId;
			// ControlNames, ExcludeValidationIds and Properties each go through Marry here and
			// Divorce in EntityToDomain. A change to one side's format needs the matching change
			// on the other.
			_entity.ControlNames = _domain.ControlNames.Marry();
			// The explicit enum-to-byte cast keeps only the low byte in an unchecked context. For
			// example, an ErrorType with underlying value 3 is stored as 3, but a value of 256
			// would be stored as 0.
			_entity.ErrorType = (byte)_domain.ErrorType;
			_entity.ExcludeValidationIds = _domain.ExcludeValidationIds.Marry();
			_entity.Properties = _domain.Properties.Marry();
			_entity.ValidationId = _domain.ValidationId;
			_entity.ViewName = _domain.ViewName;
		}

		public void EntityToDomain(object entity, object domain)
		{
			SYDAFEN.Common.Data.Entity.ValidationResult _entity = (SYDAFEN.Common.Data.Entity.ValidationResult)entity;
			ValidationResult _domain = (ValidationResult)domain;

			// trancking off
			_domain.TrackingOff();

			// entity to domain
			base.EntityToDomain(_entity, _domain);
			_domain.AcceptanceReason = _entity.AcceptanceReason;
			// Any value read back is passed through the nullable local-time extension.
			_domain.AcceptedTime = _entity.AcceptedTime.ToNullableLocalTime();
			_domain.InstanceId = _entity.InstanceId;
			_domain.Message = _entity.Message;
			_domain.QualityAssuranceScore = _entity.QualityAssuranceScore;
			_domain.SiteVisitId = _entity.SiteVisitId;
			_domain.ControlNames = _entity.ControlNames.Divorce();
			// The byte is cast back to ErrorType with no range check. A byte that matches no
			// defined member still becomes an ErrorType value.
			_domain.ErrorType = (ErrorType)_entity.ErrorType;
			_domain.ExcludeValidationIds = _entity.ExcludeValidationIds.Divorce();
			_domain.Properties = _entity.Properties.Divorce();
			_domain.ValidationId = _entity.ValidationId;
			_domain.ViewName = _entity.ViewName;

			// trancking on
			_domain.TrackingOn();
		}

		#endregion mapping method
	}
}
