/*
 * Copies an access note field by field between the domain AccessNote and its data-transfer
 * counterpart, with one converter per direction. Each converter receives a source and a target
 * that already exist and overwrites the target's properties in place.
 */
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class AccessNoteMapping : ObjectMapping
    {
        /// <summary>
        /// The property is expression-bodied, so each read builds a new dictionary. Each MapKey
        /// names the source type first and the target type second.
        /// </summary>
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings =>
            new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {
                    new MapKey(typeof(AccessNote), typeof(DT.AccessNote)),
                    DomainToDataTransfer
                },
                {
                    new MapKey(typeof(DT.AccessNote), typeof(AccessNote)),
                    DataTransferToDomain
                }
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataIn = (DT.AccessNote) dataTransfer;
            var dataOut = (AccessNote) domain;

            dataOut.Id = dataIn.AccessNoteGuid;
            dataOut.Comments = dataIn.Remarks;
            // Inbound odometer values go through DoubleDecimalOrZero, while outbound ones go
            // through DoubleDecimal, so the two directions use different helpers.
            dataOut.OdometerIncrement = dataIn.OdometerIncrement.DoubleDecimalOrZero();
            dataOut.OdometerReading = dataIn.OdometerReading.DoubleDecimalOrZero();
            dataOut.SequenceNumber = dataIn.SequenceNumber;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var dataIn = (AccessNote) domain;
            var dataOut = (DT.AccessNote) dataTransfer;

            dataOut.AccessNoteGuid = dataIn.Id;
            dataOut.Remarks = dataIn.Comments;
            // SampleSiteGuid is set only in this direction. DataTransferToDomain never writes
            // SiteId, so SiteId keeps its prior value.
            dataOut.SampleSiteGuid = dataIn.SiteId;
            dataOut.OdometerIncrement = dataIn.OdometerIncrement.DoubleDecimal();
            dataOut.OdometerReading = dataIn.OdometerReading.DoubleDecimal();
            dataOut.SequenceNumber = dataIn.SequenceNumber;
        }
    }
}
