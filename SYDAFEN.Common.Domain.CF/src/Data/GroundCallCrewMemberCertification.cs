/*
 * Carries only a certification's Id, type and crew member Id, the three fields the crew member
 * certification mapping copies in both directions; GetProxy reads them back by property name.
 */
using System;

namespace SYDAFEN.Common.Domain.Data
{
	/// <summary>
	/// Cut down version of Crew member specifically designed for ground call.
	/// </summary>
	[Serializable]
	public class GroundCallCrewMemberCertification
	{
		#region Properties (3)

		public string CertificationType { get; set; }

		public Guid CrewMemberId { get; set; }

		public Guid Id { get; set; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Returns null when obj is null or when name matches none of the three properties, since
		/// there is no out-of-range call here.
		/// </summary>
		private static object GetProxy(object obj, string name)
		{
			object value = null;

			if (obj != null)
			{
				var crewMember = (GroundCallCrewMemberCertification)obj;

				switch (name)
				{
					case "Id":
						value = crewMember.Id;
						break;
					case "CertificationType":
						value = crewMember.CertificationType;
						break;
					case "CrewMemberId":
						value = crewMember.CrewMemberId;
						break;
				}
			}

			return value;
		}

		#endregion Methods
	}
}
