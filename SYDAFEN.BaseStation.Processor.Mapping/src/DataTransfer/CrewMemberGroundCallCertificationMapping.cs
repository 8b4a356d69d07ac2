/*
 * Builds a GroundCallCrewMemberCertification from a data-transfer CrewMemberCertification. Only
 * this one direction is registered.
 */
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    /// <summary>
    /// Convert Certification into GroundCallCertification
    /// </summary>
    public class CrewMemberGroundCallCertificationMapping : ObjectMapping
    {
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings => new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            {new MapKey(typeof (DT.CrewMemberCertification), typeof(GroundCallCrewMemberCertification)), DataTransferToViewModel}
        };


        /// <summary>
        /// The parameter named domain receives the data-transfer object, as the cast below shows.
        /// </summary>
        public void DataTransferToViewModel(object domain, object viewModel)
        {
            var dataIn = (DT.CrewMemberCertification) domain;
            var dataOut = (GroundCallCrewMemberCertification) viewModel;

            dataOut.CertificationType = dataIn.CertificationTypeCode;
            dataOut.Id = dataIn.CrewMemberCertificationGuid;
            dataOut.CrewMemberId = dataIn.GroundSampleHumanRsrceGuid;
        }
    }
}
