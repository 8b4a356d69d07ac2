/*
 * Copies small woody debris tally records between transfer and domain objects, including the links
 * to the owning measurement and to the transect. Each direction copies the same six fields. Only
 * the piece count changes shape: the domain count can be null, while the transfer count is filled
 * with GetValueOrDefault.
 */
using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SmallWoodyDebrisTallyMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SmallWoodyDebrisTally), typeof(DT.SmallWoodyDebrisTally)), DomainToDataTransfer }, { new MapKey(typeof(DT.SmallWoodyDebrisTally), typeof(DomainData.SmallWoodyDebrisTally)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object entity, object domain)
        {
            // An argument of the wrong type throws InvalidCastException before any field is
            // written.
            var source = (DT.SmallWoodyDebrisTally)entity;
            var target = (DomainData.SmallWoodyDebrisTally)domain;

            target.Comments = source.CommentText;
            target.PieceCount = source.NumberOfPieces;
            target.Class = source.SmallWoodyDebrisClassCode;
            target.Id = source.SmallWoodyDebrisTallyGuid;
            target.SmallWoodyDebrisMeasurementId = source.SmallWoodyDebrisMeasurementGuid;
            target.TransectId = source.VriTransectGuid;
        }

        public void DomainToDataTransfer(object domain, object entity)
        {
            var source = (DomainData.SmallWoodyDebrisTally)domain;
            var target = (DT.SmallWoodyDebrisTally)entity;

            target.CommentText = source.Comments;
            // A null domain piece count is sent as 0, so a tally mapped out and back in returns
            // with PieceCount 0 instead of null. A count of 7 passes through unchanged.
            target.NumberOfPieces = source.PieceCount.GetValueOrDefault();
            target.SmallWoodyDebrisClassCode = source.Class;
            target.SmallWoodyDebrisTallyGuid = source.Id;
            target.SmallWoodyDebrisMeasurementGuid = source.SmallWoodyDebrisMeasurementId;
            target.VriTransectGuid = source.TransectId;
        }
    }
}
