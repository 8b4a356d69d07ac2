using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    /// <summary>
    /// Maps the domain SmallTreeTally to the exchange type SmallLiveTreeTally; the two type names
    /// differ, but this pair is the one registered.
    /// </summary>
    public class SmallLiveTreeTallyMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            // The keys pair SmallTreeTally with SmallLiveTreeTally, so a lookup by a differently
            // named domain type will not match.
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SmallTreeTally), typeof(DT.SmallLiveTreeTally)), DomainToDataTransfer }, { new MapKey(typeof(DT.SmallLiveTreeTally), typeof(DomainData.SmallTreeTally)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var d = (DT.SmallLiveTreeTally)dataTransfer;
            var m = (DomainData.SmallTreeTally)domain;

            m.Comments = d.CommentText;
            m.TreeCount = d.NumberOfTrees;
            m.Id = d.SmallLiveTreeTallyGuid;
            m.Class = d.SmallTreeTallyClassCode;
            m.TreeSpecies = d.TreeSpeciesCode;
            m.PlotMeasurementId = d.SampleMeasurementGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var d = (DomainData.SmallTreeTally)domain;
            var d2 = (DT.SmallLiveTreeTally)dataTransfer;

            d2.CommentText = d.Comments;
            // The tree count is assigned directly with no null fallback, unlike the piece count in
            // the debris tally.
            d2.NumberOfTrees = d.TreeCount;
            d2.SmallLiveTreeTallyGuid = d.Id;
            d2.SmallTreeTallyClassCode = d.Class;
            d2.TreeSpeciesCode = d.TreeSpecies;
            d2.SampleMeasurementGuid = d.PlotMeasurementId;
        }
    }
}
