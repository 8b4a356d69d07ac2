/*
 * Copies small live tree tally records between the transfer object and the domain object in both
 * directions, field by field with no conversion. Mappings pairs each direction's source and target
 * types with the method that performs that direction. Both methods copy the same six fields, so a
 * round trip leaves them as they were.
 */
using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SmallLiveTreeTallyMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            // A new dictionary, compared with MapKeyComparer, is built on every read, so changes
            // made to a returned dictionary are not kept.
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SmallTreeTally), typeof(DT.SmallLiveTreeTally)), DomainToDataTransfer }, { new MapKey(typeof(DT.SmallLiveTreeTally), typeof(DomainData.SmallTreeTally)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            // The caller supplies both objects and the target is filled in place; an argument of
            // the wrong type throws InvalidCastException before any field is written.
            var source = (DT.SmallLiveTreeTally)dataTransfer;
            var target = (DomainData.SmallTreeTally)domain;

            target.Comments = source.CommentText;
            target.TreeCount = source.NumberOfTrees;
            target.Id = source.SmallLiveTreeTallyGuid;
            target.Class = source.SmallTreeTallyClassCode;
            target.TreeSpecies = source.TreeSpeciesCode;
            target.PlotMeasurementId = source.SampleMeasurementGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var source = (DomainData.SmallTreeTally)domain;
            var target = (DT.SmallLiveTreeTally)dataTransfer;

            target.CommentText = source.Comments;
            target.NumberOfTrees = source.TreeCount;
            target.SmallLiveTreeTallyGuid = source.Id;
            target.SmallTreeTallyClassCode = source.Class;
            target.TreeSpeciesCode = source.TreeSpecies;
            target.SampleMeasurementGuid = source.PlotMeasurementId;
        }
    }
}
