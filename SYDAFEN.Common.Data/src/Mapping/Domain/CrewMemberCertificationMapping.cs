/*
 * Copies a crew member certification between its domain object and its persistence entity, in both
 * directions. Mappings pairs each direction's (from type, to type) key with one of the two
 * converter methods. Each converter runs the inherited base copy first and then copies
 * CertificationType and CrewMemberId.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class CrewMemberCertificationMapping : EntityMapping
    {
        #region IEntityMapping Members

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every read and compared with MapKeyComparer, so a
                // caller that edits the result changes only its own copy.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof(CrewMemberCertification), typeof(Entity.CrewMemberCertification)),
                        DomainToEntity
                    },
                    {
                        new MapKey(typeof(Entity.CrewMemberCertification), typeof(CrewMemberCertification)),
                        EntityToDomain
                    }
                };
            }
        }

        #endregion

        #region Mapping Methods

        public void DomainToEntity(object domain, object entity)
        {
            var source = (CrewMemberCertification) domain;
            var target = (Entity.CrewMemberCertification) entity;

            base.DomainToEntity(source, target);

            target.CertificationType = source.CertificationType;
            target.CrewMemberId = source.CrewMemberId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.CrewMemberCertification) entity;
            var target = (CrewMemberCertification) domain;

            // Every write from the entity, including the base copy, falls between TrackingOff here
            // and TrackingOn at the end.
            target.TrackingOff();

            base.EntityToDomain(source, target);

            target.CertificationType = source.CertificationType;
            target.CrewMemberId = source.CrewMemberId;

            target.TrackingOn();
        }
        #endregion

    }
}
