/*
 * Serializable transfer record linking one certification type code to a crew member through
 * GroundSampleHumanRsrceGuid.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class CrewMemberCertification
    {
        public string CertificationTypeCode { get; set; }

        public Guid CrewMemberCertificationGuid { get; set; }

        public Guid GroundSampleHumanRsrceGuid { get; set; }
    }
}
