/*
 * Serializable transfer record for one crew member's activity on a site visit; names are carried
 * inline and the GroundSampleHumanRsrceGuid link is nullable.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class GroundSampleCrewActvty
    {
		public string FirstName { get; set; }

		public Guid GroundSampleCrewActvtyGuid { get; set; }

		public Guid? GroundSampleHumanRsrceGuid { get; set; }

		public string LastName { get; set; }

		public Guid SampleSiteVisitGuid { get; set; }

		public string SiteVisitResponsibilityCode { get; set; }
    }
}
