/*
 * Translates between the CrewMemberCertification domain entity and the
 * GroundCallCrewMemberCertification view model in both directions by copying the same three
 * fields.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Domain.Mappings
{
	public class CrewMemberCertificationGroundCallCrewMemberCertificationMapping : ObjectMapping
	{
		/// <summary>
		/// Builds a new dictionary on each read, keyed by source type then target type through
		/// MapKeyComparer, so the mapper can pick the converter for either direction.
		/// </summary>
		public override IDictionary<MapKey, Converter> Mappings
		{
			get
			{
				return new Dictionary<MapKey, Converter>(new MapKeyComparer())
				{
					{new MapKey(typeof(CrewMemberCertification), typeof(GroundCallCrewMemberCertification)), DomainToViewModel},
					{new MapKey(typeof(GroundCallCrewMemberCertification), typeof(CrewMemberCertification)), ViewModelToDomain}
				};
			}
		}

		public void DomainToViewModel(object domain, object viewModel)
		{
			// The casts throw InvalidCastException if the arguments are not these two types.
			var source = (CrewMemberCertification) domain;
			var target = (GroundCallCrewMemberCertification) viewModel;

			target.CertificationType = source.CertificationType;
			target.CrewMemberId = source.CrewMemberId;
			target.Id = source.Id;
		}

		public void ViewModelToDomain(object viewModel, object domain)
		{
			var source = (GroundCallCrewMemberCertification) viewModel;
			var target = (CrewMemberCertification) domain;

			target.CertificationType = source.CertificationType;
			target.CrewMemberId = source.CrewMemberId;
			target.Id = source.Id;
		}
	}
}
