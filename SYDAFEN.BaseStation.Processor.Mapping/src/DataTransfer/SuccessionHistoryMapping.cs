/*
 * Converts succession history records between domain and data transfer forms; each record is the
 * parent of tree cover origins, natural disturbances and plot tree treatments. Scalar codes are
 * copied directly. The three child collections are handed to Mapper.Map, whose element types match
 * those registered by the TreeCoverOrigin, VegetativeNaturalDisturbance and PlotTreeTreatment
 * mappings in this folder. Collections become IIdSelfTrackingCollection on the domain side and
 * plain ICollection on the transfer side.
 */
#region Using Statements

#region .NET

using System.Collections.Generic;

#endregion

#region Local

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using sh = SYDAFEN.BaseStation.DataTransfer.Object.SuccessionHistory;

#endregion

#endregion

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{

    /// <summary>
    /// Maps <see cref="SYDAFEN.Common.Domain.Data.SuccessionHistory"/> objects between the domain and data transfer types.
    /// </summary>
    public class SuccessionHistoryMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                           {
                               { new MapKey(typeof(SuccessionHistory), typeof(sh)), DomainToDataTransfer }, 
                               { new MapKey(typeof(sh), typeof(SuccessionHistory)), DataTransferToDomain }, 
	                       };
            }
        }
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var sourceObj = (sh)dataTransfer;
            var destObj = (SuccessionHistory)domain;

            // Map Single Items
            destObj.Id = sourceObj.SuccessionHistoryGuid;
            destObj.StandStructure = sourceObj.NfiStandStructureCode;
            destObj.SuccessionStage = sourceObj.SuccessionStageCode;
            // Each child collection is converted as a whole by Mapper.Map with false as its second
            // argument. The children carry a SuccessionHistoryId that their own mappings copy from
            // the transfer GUID.
            destObj.TreeCoverOrigins = Mapper.Map<Common.Utility.Tracking.IIdSelfTrackingCollection<TreeCoverOrigin>>(sourceObj.TreeCoverOrigins, false);
            // The transfer property VegetativeNaturalDisturbances feeds the domain property
            // NaturalDisturbances. The names differ, but the two must stay paired in both
            // converters.
            destObj.NaturalDisturbances = Mapper.Map<Common.Utility.Tracking.IIdSelfTrackingCollection<NaturalDisturbance>>(sourceObj.VegetativeNaturalDisturbances, false);
            destObj.PlotTreeTreatments = Mapper.Map<Common.Utility.Tracking.IIdSelfTrackingCollection<Common.Domain.Data.PlotTreeTreatment>>(sourceObj.PlotTreeTreatments, false);
            destObj.WetlandClass = sourceObj.WetlandClassCode;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var sourceObj = (SuccessionHistory)domain;
            var destObj = (sh)dataTransfer;

            // Map Single Items
            destObj.SuccessionHistoryGuid = sourceObj.Id;
            destObj.NfiStandStructureCode = sourceObj.StandStructure;
            destObj.SuccessionStageCode = sourceObj.SuccessionStage;
            // The outbound direction mirrors the inbound one collection by collection, building
            // transfer-object collections from the domain tracking collections.
            destObj.TreeCoverOrigins = Mapper.Map<ICollection<BaseStation.DataTransfer.Object.TreeCoverOrigin>>(sourceObj.TreeCoverOrigins, false);
            destObj.VegetativeNaturalDisturbances = Mapper.Map<ICollection<BaseStation.DataTransfer.Object.VegetativeNaturalDisturbance>>(sourceObj.NaturalDisturbances, false);
            destObj.PlotTreeTreatments = Mapper.Map<ICollection<BaseStation.DataTransfer.Object.PlotTreeTreatment>>(sourceObj.PlotTreeTreatments, false);
            destObj.WetlandClassCode = sourceObj.WetlandClass;
        }
    }
}
