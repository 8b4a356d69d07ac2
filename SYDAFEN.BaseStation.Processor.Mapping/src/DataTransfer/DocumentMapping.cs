/*
 * Copies document metadata between the domain Document and the data-transfer Document, seven
 * fields each way, and the two converters mirror each other exactly. Its keys match the type pairs
 * that GpsFileMapping passes to Mapper.Map for its nested document.
 */
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class DocumentMapping : ObjectMapping
    {
        /// <summary>
        /// Built anew on each read, and keyed by source type then target type.
        /// </summary>
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings =>
            new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {
                    new MapKey(typeof(Document), typeof(DT.Document)),
                    DomainToDataTransfer
                },
                {
                    new MapKey(typeof(DT.Document), typeof(Document)),
                    DataTransferToDomain
                }
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataIn = (DT.Document) dataTransfer;
            var dataOut = (Document) domain;

            dataOut.Comments = dataIn.CommentText;
            // The domain Type and Uri correspond to ContentType and DocumentUri. The names differ
            // between the two sides, but the values are copied unchanged.
            dataOut.Type = dataIn.ContentType;
            dataOut.Id = dataIn.DocumentGuid;
            dataOut.Name = dataIn.DocumentName;
            dataOut.Title = dataIn.DocumentTitle;
            dataOut.Uri = dataIn.DocumentUri;
            dataOut.FileName = dataIn.FileName;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var dataIn = (Document) domain;
            var dataOut = (DT.Document) dataTransfer;

            dataOut.CommentText = dataIn.Comments;
            dataOut.ContentType = dataIn.Type;
            dataOut.DocumentGuid = dataIn.Id;
            dataOut.DocumentName = dataIn.Name;
            dataOut.DocumentTitle = dataIn.Title;
            dataOut.DocumentUri = dataIn.Uri;
            dataOut.FileName = dataIn.FileName;
        }
    }
}
