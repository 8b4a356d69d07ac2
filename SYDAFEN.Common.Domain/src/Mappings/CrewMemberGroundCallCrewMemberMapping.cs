/*
 * Converts between CrewMember and GroundCallCrewMember, copying scalar fields one by one and
 * handing the certifications collection back to Mapper, which finds the certification converters
 * through their type pair. Each direction assigns the same ten properties, so a field added to one
 * side must be added to both methods.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Mappings
{
	public class CrewMemberGroundCallCrewMemberMapping : ObjectMapping
	{
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				return new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{new MapKey(typeof(CrewMember), typeof(GroundCallCrewMember)), DomainToViewModel},
					{new MapKey(typeof(GroundCallCrewMember), typeof(CrewMember)), ViewModelToDomain}
				};
			}
		}

		public void DomainToViewModel(object domain, object viewModel)
		{
			var source = (CrewMember) domain;
			var target = (GroundCallCrewMember) viewModel;

			target.Address = source.Address;
			// Certifications become a plain List for the view model; Mapper resolves the element
			// conversion through the certification mapping's type key.
			target.Certifications = Mapper.Map<List<GroundCallCrewMemberCertification>>(source.Certifications);
			target.EmailAddress = source.EmailAddress;
			target.FirstName = source.FirstName;
			target.Id = source.Id;
			target.Initials = source.Initials;
			target.LastName = source.LastName;
			target.MiddleInitial = source.MiddleInitial;
			target.SiteId = source.SiteId;
			target.Telephone = source.Telephone;
		}

		public void ViewModelToDomain(object viewModel, object domain)
		{
			var source = (GroundCallCrewMember) viewModel;
			var target = (CrewMember) domain;

			target.Address = source.Address;
			// Going back, the collection is rebuilt as an IIdSelfTrackingCollection, the type the
			// domain CrewMember holds, rather than the List the view model uses.
			target.Certifications = Mapper.Map<IIdSelfTrackingCollection<CrewMemberCertification>>(source.Certifications);
			target.EmailAddress = source.EmailAddress;
			target.FirstName = source.FirstName;
			target.Id = source.Id;
			target.Initials = source.Initials;
			target.LastName = source.LastName;
			target.MiddleInitial = source.MiddleInitial;
			target.SiteId = source.SiteId;
			target.Telephone = source.Telephone;
		}
	}
}
