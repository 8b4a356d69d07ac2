/*
 * Copies crew member data between the domain CrewMember and the GroundCallCrewMember view model in
 * both directions. The Mappings property registers one converter for each direction, keyed by
 * source and target type. Each converter casts its two arguments and copies the same ten members
 * field by field onto an object the caller has already created. The certification collections are
 * the one member that goes through Mapper instead of being assigned directly.
 */
namespace SYDAFEN.Common.Domain.Mappings
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Utility.Map;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The mapping for a crew member ground call crew member
    /// </summary>
    public class CrewMemberGroundCallCrewMemberMapping : ObjectMapping
    {
        /// <summary>
        /// Gets the mappings
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every get, and MapKeyComparer decides how keys
                // match. The two keys are the same pair of types in opposite order, so a request
                // for either direction finds its converter.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof(CrewMember), typeof(GroundCallCrewMember)), 
                        new Converter(DomainToViewModel)
                    },
                    {
                        new MapKey(typeof(GroundCallCrewMember), typeof(CrewMember)), 
                        new Converter(ViewModelToDomain)
                    }
                };
            }
        }

        /// <summary>
        /// Maps the domain to the view model
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="viewModel"></param>
        public void DomainToViewModel(object domain, object viewModel)
        {
            // Both casts throw InvalidCastException if the caller passes objects of other types.
            // The view model must already exist, because its members are set rather than created.
            var crewMember = (CrewMember)domain;
            var crewMemberGroundCall = (GroundCallCrewMember)viewModel;
            crewMemberGroundCall.Address = crewMember.Address;
            // The view model wants a List of GroundCallCrewMemberCertification, so Mapper converts
            // the collection and its elements rather than assigning the domain collection.
            crewMemberGroundCall.Certifications = Mapper.Map<System.Collections.Generic.List<GroundCallCrewMemberCertification>>(crewMember.Certifications);
            crewMemberGroundCall.EmailAddress = crewMember.EmailAddress;
            crewMemberGroundCall.FirstName = crewMember.FirstName;
            crewMemberGroundCall.Id = crewMember.Id;
            crewMemberGroundCall.Initials = crewMember.Initials;
            crewMemberGroundCall.LastName = crewMember.LastName;
            crewMemberGroundCall.MiddleInitial = crewMember.MiddleInitial;
            crewMemberGroundCall.SiteId = crewMember.SiteId;
            crewMemberGroundCall.Telephone = crewMember.Telephone;
        }

        /// <summary>
        /// Maps the view model to the domain
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="domain"></param>
        public void ViewModelToDomain(object viewModel, object domain)
        {
            var crewMemberGroundCall = (GroundCallCrewMember)viewModel;
            var crewMember = (CrewMember)domain;
            crewMember.Address = crewMemberGroundCall.Address;
            // Going the other way, Mapper builds the IIdSelfTrackingCollection of
            // CrewMemberCertification that the domain object expects.
            crewMember.Certifications = Mapper.Map<SYDAFEN.Common.Utility.Tracking.IIdSelfTrackingCollection<CrewMemberCertification>>(crewMemberGroundCall.Certifications);
            crewMember.EmailAddress = crewMemberGroundCall.EmailAddress;
            crewMember.FirstName = crewMemberGroundCall.FirstName;
            // Id is copied back as well, so a domain-to-view-model-to-domain round trip keeps the
            // same identity.
            crewMember.Id = crewMemberGroundCall.Id;
            crewMember.Initials = crewMemberGroundCall.Initials;
            crewMember.LastName = crewMemberGroundCall.LastName;
            crewMember.MiddleInitial = crewMemberGroundCall.MiddleInitial;
            crewMember.SiteId = crewMemberGroundCall.SiteId;
            crewMember.Telephone = crewMemberGroundCall.Telephone;
        }
    }
}
