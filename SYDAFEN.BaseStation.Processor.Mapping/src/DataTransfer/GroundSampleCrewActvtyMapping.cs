/*
 * Maps a crew member's responsibility on a site visit between the domain CrewMemberResponsibility
 * and the data-transfer GroundSampleCrewActvty. The record joins a visit and a crew member through
 * their ids and carries the responsibility code plus the member's first and last names. Both
 * converters copy the same six fields in opposite directions, so a round trip preserves them.
 */
using System;
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class GroundSampleCrewActvtyMapping : ObjectMapping
    {
        /// <summary>
        /// Rebuilt on each read. The type names differ between the two sides, so the keys pair
        /// CrewMemberResponsibility with GroundSampleCrewActvty explicitly.
        /// </summary>
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings =>
            new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {
                    new MapKey(typeof(CrewMemberResponsibility), typeof(DT.GroundSampleCrewActvty)),
                    DomainToDataTransfer
                },
                {
                    new MapKey(typeof(DT.GroundSampleCrewActvty), typeof(CrewMemberResponsibility)),
                    DataTransferToDomain
                }
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataIn = (DT.GroundSampleCrewActvty) dataTransfer;
            var dataOut = (CrewMemberResponsibility) domain;

            dataOut.Id = dataIn.GroundSampleCrewActvtyGuid;
            dataOut.SiteVisitId = dataIn.SampleSiteVisitGuid;
            dataOut.Responsibility = dataIn.SiteVisitResponsibilityCode;
            dataOut.CrewMemberId = dataIn.GroundSampleHumanRsrceGuid;
            // The names are copied onto the responsibility record itself rather than looked up
            // through the crew member id.
            dataOut.FirstName = dataIn.FirstName;
            dataOut.LastName = dataIn.LastName;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var dataIn = (CrewMemberResponsibility) domain;
            var dataOut = (DT.GroundSampleCrewActvty) dataTransfer;

            dataOut.GroundSampleCrewActvtyGuid = dataIn.Id;
            dataOut.GroundSampleHumanRsrceGuid = dataIn.CrewMemberId;
            dataOut.SampleSiteVisitGuid = dataIn.SiteVisitId;
            dataOut.SiteVisitResponsibilityCode = dataIn.Responsibility;
            dataOut.FirstName = dataIn.FirstName;
            dataOut.LastName = dataIn.LastName;
            
        }
    }
}
