/*
 * Serializable transfer record for one crew member with contact details and certifications;
 * SydafenFileTransfer carries these in GroundSampleHumanResources.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class GroundSampleHumanRsrce
    {
		public GroundSampleHumanRsrce()
		{
			// Initialized empty so a new crew member has no certifications rather than a null
			// collection.
			CrewMemberCertifications = new List<CrewMemberCertification>();
		}

		public string Address { get; set; }

		public ICollection<CrewMemberCertification> CrewMemberCertifications { get; set; }

		public string EmailAddress { get; set; }

		public string FirstName { get; set; }

		public Guid GroundSampleHumanRsrceGuid { get; set; }

		public string Initials { get; set; }

		public string LastName { get; set; }

		public string MiddleInitial { get; set; }

		public string Telephone { get; set; }

    }
}
