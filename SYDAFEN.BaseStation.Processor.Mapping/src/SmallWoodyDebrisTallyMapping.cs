using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    /// <summary>
    /// Two-way conversion for a single small woody debris tally, linking it to its measurement and
    /// its transect by their guids.
    /// </summary>
    public class SmallWoodyDebrisTallyMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SmallWoodyDebrisTally), typeof(DT.SmallWoodyDebrisTally)), DomainToDataTransfer }, { new MapKey(typeof(DT.SmallWoodyDebrisTally), typeof(DomainData.SmallWoodyDebrisTally)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object entity, object domain)
        {
            var d = (DT.SmallWoodyDebrisTally)entity;
            var m = (DomainData.SmallWoodyDebrisTally)domain;

            m.Comments = d.CommentText;
            m.PieceCount = d.NumberOfPieces;
            m.Class = d.SmallWoodyDebrisClassCode;
            m.Id = d.SmallWoodyDebrisTallyGuid;
            m.SmallWoodyDebrisMeasurementId = d.SmallWoodyDebrisMeasurementGuid;
            m.TransectId = d.VriTransectGuid;
        }

        public void DomainToDataTransfer(object domain, object entity)
        {
            var d = (DomainData.SmallWoodyDebrisTally)domain;
            var d2 = (DT.SmallWoodyDebrisTally)entity;

            d2.CommentText = d.Comments;
            // A null piece count goes out as the default value rather than null, so on the way
            // back an unset count and a count of zero cannot be told apart.
            d2.NumberOfPieces = d.PieceCount.GetValueOrDefault();
            d2.SmallWoodyDebrisClassCode = d.Class;
            d2.SmallWoodyDebrisTallyGuid = d.Id;
            // This parent guid is copied as it stands; nothing here checks it against the owning
            // measurement's Id.
            d2.SmallWoodyDebrisMeasurementGuid = d.SmallWoodyDebrisMeasurementId;
            d2.VriTransectGuid = d.TransectId;
        }
    }
}
