/*
 * Copies crew member certifications between the domain CrewMemberCertification and the
 * data-transfer type in both directions. Three fields move each way: the certification type code,
 * the owning crew member id and the certification id. The two converters mirror each other
 * exactly, so a value mapped out and back lands in the same fields.
 */
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class
        CrewMemberCertificationDataTransferMapping : ObjectMapping
    {
        /// <summary>
        /// A new dictionary is built on each read. These keys cover the element types of the
        /// certification collections that GroundSampleHumanRsrceMapping maps.
        /// </summary>
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings =>
            new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {
                    new MapKey(typeof(CrewMemberCertification),
                        typeof(DT.CrewMemberCertification)),
                    DomainToDataTransfer
                },
                {
                    new MapKey(typeof(DT.CrewMemberCertification),
                        typeof(CrewMemberCertification)),
                    DataTransferToDomain
                }
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataIn = (DT.CrewMemberCertification) dataTransfer;
            var dataOut = (CrewMemberCertification) domain;

            dataOut.CertificationType = dataIn.CertificationTypeCode;
            // GroundSampleHumanRsrceGuid links the certification to its crew member and is copied
            // as is, with no check that the member exists.
            dataOut.CrewMemberId = dataIn.GroundSampleHumanRsrceGuid;
            dataOut.Id = dataIn.CrewMemberCertificationGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var dataIn = (CrewMemberCertification) domain;
            var dataOut = (DT.CrewMemberCertification) dataTransfer;

            dataOut.CertificationTypeCode = dataIn.CertificationType;
            dataOut.GroundSampleHumanRsrceGuid = dataIn.CrewMemberId;
            dataOut.CrewMemberCertificationGuid = dataIn.Id;
        }
    }
}
