/*
 * Converts GPS file records between the domain GpsFile and the data-transfer GpsFile. Besides
 * copying the ids, each converter maps the nested Document by calling Mapper.Map with the opposite
 * document type. Those type pairs match the ones DocumentMapping registers.
 */
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class GpsFileMapping : ObjectMapping
    {
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings =>
            new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {
                    new MapKey(typeof(GpsFile), typeof(DT.GpsFile)),
                    DomainToDataTransfer
                },
                {
                    new MapKey(typeof(DT.GpsFile), typeof(GpsFile)),
                    DataTransferToDomain
                }
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataIn = (DT.GpsFile) dataTransfer;
            var dataOut = (GpsFile) domain;

            // The nested document is mapped separately from the DocumentGuid to DocumentId copy,
            // and nothing here checks that the two agree.
            dataOut.Document = Mapper.Map<SYDAFEN.Common.Domain.Data.Document>(dataIn.Document, false);
            dataOut.DocumentId = dataIn.DocumentGuid;
            dataOut.Id = dataIn.GpsFileGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var dataIn = (GpsFile) domain;
            var dataOut = (DT.GpsFile) dataTransfer;

            dataOut.Document = Mapper.Map<SYDAFEN.BaseStation.DataTransfer.Object.Document>(dataIn.Document, false);
            dataOut.DocumentGuid = dataIn.DocumentId;
            dataOut.GpsFileGuid = dataIn.Id;
        }
    }
}
