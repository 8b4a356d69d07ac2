/*
 * Copies validation results between the domain and entity forms. The pairing differs from the
 * track log mapping only in a few conversions. Accepted time is stored as universal time and read
 * back as local time. ErrorType is stored as a byte and read back as the enum. The three list-like
 * properties go through Marry when written to the entity and through Divorce when read back. The
 * entity-to-domain direction runs with change tracking off, so loading a result does not mark it
 * as changed.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class ValidationResultMapping : CommentedMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());

                mappings.Add(new MapKey(typeof(Common.Domain.Data.ValidationResult), typeof(Entity.ValidationResult)), DomainToEntity);
                mappings.Add(new MapKey(typeof(Entity.ValidationResult), typeof(Common.Domain.Data.ValidationResult)), EntityToDomain);

                return mappings;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var from = (Common.Domain.Data.ValidationResult)domain;
            var to = (Entity.ValidationResult)entity;

            base.DomainToEntity(from, to);

            to.AcceptanceReason = from.AcceptanceReason;

            // Stored as universal time; the reverse mapping converts back to local time, so a
            // round trip returns the original instant.
            to.AcceptedTime = from.AcceptedTime.ToNullableUniversalTime();

            to.InstanceId = from.InstanceId;

            to.Message = from.Message;

            to.QualityAssuranceScore = from.QualityAssuranceScore;

            to.SiteVisitId = from.SiteVisitId;

            // The entity stores what Marry returns; EntityToDomain applies Divorce to the same
            // property to rebuild the domain value.
            to.ControlNames = from.ControlNames.Marry();

            // The enum is narrowed to a byte for storage and cast back to ErrorType on load, so
            // only enum values that fit in a byte survive the round trip.
            to.ErrorType = (byte)from.ErrorType;

            to.ExcludeValidationIds = from.ExcludeValidationIds.Marry();

            to.Properties = from.Properties.Marry();

            to.ValidationId = from.ValidationId;

            to.ViewName = from.ViewName;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var from = (Entity.ValidationResult)entity;
            var to = (Common.Domain.Data.ValidationResult)domain;

            // Switched off before the base call so that none of the following assignments register
            // as changes; TrackingOn at the end restores tracking.
            to.TrackingOff();

            base.EntityToDomain(from, to);

            to.AcceptanceReason = from.AcceptanceReason;

            to.AcceptedTime = from.AcceptedTime.ToNullableLocalTime();

            to.InstanceId = from.InstanceId;

            to.Message = from.Message;

            to.QualityAssuranceScore = from.QualityAssuranceScore;

            to.SiteVisitId = from.SiteVisitId;

            to.ControlNames = from.ControlNames.Divorce();

            to.ErrorType = (ErrorType)from.ErrorType;

            to.ExcludeValidationIds = from.ExcludeValidationIds.Divorce();

            to.Properties = from.Properties.Divorce();

            to.ValidationId = from.ValidationId;

            to.ViewName = from.ViewName;

            to.TrackingOn();
        }
    }
}
