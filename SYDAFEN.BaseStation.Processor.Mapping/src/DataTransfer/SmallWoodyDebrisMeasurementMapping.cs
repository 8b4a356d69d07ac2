/*
 * Copies small woody debris measurements between transfer and domain objects, carrying the decay
 * class, the identifier and the nested tally collection. Scalar fields are copied directly. The
 * tallies are handed to Mapper, and their element types are the pair that
 * SmallWoodyDebrisTallyMapping registers.
 */
using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SmallWoodyDebrisMeasurementMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SmallWoodyDebrisMeasurement), typeof(DT.SmallWoodyDebrisMeasurement)), DomainToDataTransfer }, { new MapKey(typeof(DT.SmallWoodyDebrisMeasurement), typeof(DomainData.SmallWoodyDebrisMeasurement)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object entity, object domain)
        {
            var source = (DT.SmallWoodyDebrisMeasurement)entity;
            var target = (DomainData.SmallWoodyDebrisMeasurement)domain;

            target.DecayClass = source.DecayClassCode;
            target.Id = source.SmallWoodyDebrisMeasurementGuid;
            // The domain side receives the self-tracking collection that Mapper returns, replacing
            // any collection the target already held rather than merging into it.
            target.SmallWoodyDebrisTallies = Mapper.Map<IIdSelfTrackingCollection<DomainData.SmallWoodyDebrisTally>>(source.SmallWoodyDebrisTallies);
        }

        public void DomainToDataTransfer(object domain, object entity)
        {
            var source = (DomainData.SmallWoodyDebrisMeasurement)domain;
            var target = (DT.SmallWoodyDebrisMeasurement)entity;

            target.DecayClassCode = source.DecayClass;
            target.SmallWoodyDebrisMeasurementGuid = source.Id;
            // Outbound, the tallies are requested as a plain ICollection of transfer tallies,
            // again replacing the target's existing collection.
            target.SmallWoodyDebrisTallies = Mapper.Map<ICollection<DT.SmallWoodyDebrisTally>>(source.SmallWoodyDebrisTallies);
        }
    }
}
