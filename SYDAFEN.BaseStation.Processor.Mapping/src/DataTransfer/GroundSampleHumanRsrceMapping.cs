/*
 * Converts crew members between the domain CrewMember and the data-transfer GroundSampleHumanRsrce
 * in both directions. Contact and name fields are copied one to one. The certification collection
 * is converted by a nested Mapper.Map call whose element pairs match those registered in
 * CrewMemberCertificationDataTransferMapping, and the two converters mirror each other field for
 * field.
 */
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class GroundSampleHumanRsrceMapping : ObjectMapping
    {
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings =>
            new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {
                    new MapKey(typeof(CrewMember), typeof(DT.GroundSampleHumanRsrce)),
                    DomainToDataTransfer
                },
                {
                    new MapKey(typeof(DT.GroundSampleHumanRsrce), typeof(CrewMember)),
                    DataTransferToDomain
                }
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataIn = (DT.GroundSampleHumanRsrce) dataTransfer;
            var dataOut = (CrewMember) domain;

            dataOut.Address = dataIn.Address;
            // Inbound certifications become an IdSelfTrackingCollection. The Certifications
            // property is assigned this new result rather than having items added to its previous
            // collection.
            dataOut.Certifications =
                Mapper.Map<Common.Utility.Tracking.IdSelfTrackingCollection<CrewMemberCertification>>(dataIn
                    .CrewMemberCertifications, false);
            dataOut.EmailAddress = dataIn.EmailAddress;
            dataOut.FirstName = dataIn.FirstName;
            dataOut.Id = dataIn.GroundSampleHumanRsrceGuid;
            dataOut.Initials = dataIn.Initials;
            dataOut.LastName = dataIn.LastName;
            dataOut.MiddleInitial = dataIn.MiddleInitial;
            dataOut.Telephone = dataIn.Telephone;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var dataIn = (CrewMember) domain;
            var dataOut = (DT.GroundSampleHumanRsrce) dataTransfer;

            dataOut.Address = dataIn.Address;
            // Outbound, the same collection is requested as an ICollection of the data-transfer
            // certification type.
            dataOut.CrewMemberCertifications = Mapper.Map<System.Collections.Generic.ICollection<DT.CrewMemberCertification>>
            (dataIn.Certifications, false);
            dataOut.EmailAddress = dataIn.EmailAddress;
            dataOut.FirstName = dataIn.FirstName;
            // Id maps to GroundSampleHumanRsrceGuid, which is the same id that certifications
            // carry to point at their crew member.
            dataOut.GroundSampleHumanRsrceGuid = dataIn.Id;
            dataOut.Initials = dataIn.Initials;
            dataOut.LastName = dataIn.LastName;
            dataOut.MiddleInitial = dataIn.MiddleInitial;
            dataOut.Telephone = dataIn.Telephone;
        }
    }
}
