/*
 * Builds a GroundCallCrewMember from a data-transfer GroundSampleHumanRsrce, in one direction
 * only. Contact and name fields are copied directly. The certifications collection is converted by
 * a nested Mapper.Map call whose element pair matches the one registered in
 * CrewMemberGroundCallCertificationMapping.
 */
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class GroundSampleHumanRsrceGroundCallCrewMemberMapping : ObjectMapping
    {
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings =>
            new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {
                    new MapKey(typeof(DT.GroundSampleHumanRsrce),
                        typeof(GroundCallCrewMember)),
                    DataTransferToViewModel
                }
            };

        /// <summary>
        /// The parameter named domain holds the data-transfer object.
        /// </summary>
        public void DataTransferToViewModel(object domain, object viewModel)
        {
            var dataIn = (DT.GroundSampleHumanRsrce) domain;
            var dataOut = (GroundCallCrewMember) viewModel;


            dataOut.Address = dataIn.Address;
            // This call uses the one-argument Mapper.Map overload. GroundSampleHumanRsrceMapping
            // passes false as a second argument for the same collection.
            dataOut.Certifications =
                Mapper.Map<System.Collections.Generic.List<GroundCallCrewMemberCertification>>(dataIn
                    .CrewMemberCertifications);
            dataOut.EmailAddress = dataIn.EmailAddress;
            dataOut.FirstName = dataIn.FirstName;
            dataOut.Id = dataIn.GroundSampleHumanRsrceGuid;
            dataOut.Initials = dataIn.Initials;
            dataOut.LastName = dataIn.LastName;
            dataOut.MiddleInitial = dataIn.MiddleInitial;
            dataOut.Telephone = dataIn.Telephone;
        }
    }
}
