/*
 * Converts natural disturbance records between the domain NaturalDisturbance type and the
 * VegetativeNaturalDisturbance transfer type, so unlike the other mappings here the two type names
 * differ. Mappings registers one converter per direction. Each converter copies the comment, code,
 * year, the two percentages, the mortality basis and the identifiers onto an existing destination.
 */
#region Using Statements

#region .NET

using System.Collections.Generic;

#endregion

#region Local

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using vnd = SYDAFEN.BaseStation.DataTransfer.Object.VegetativeNaturalDisturbance;
#endregion

#endregion

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{

    /// <summary>
    /// Maps <see cref="SYDAFEN.Common.Domain.Data.NaturalDisturbance"/> objects between the domain and data transfer types.
    /// </summary>
    public class VegetativeNaturalDisturbanceMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get {
                // The domain side of both keys is NaturalDisturbance, matching the element type
                // SuccessionHistoryMapping requests for its NaturalDisturbances collection.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                           {
                               { new MapKey(typeof(NaturalDisturbance), typeof(vnd)), DomainToDataTransfer }, 
                               { new MapKey(typeof(vnd), typeof(NaturalDisturbance)), DataTransferToDomain }, 
	                       };
            }
        }
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var sourceObj = (vnd)dataTransfer;
            var destObj = (NaturalDisturbance)domain;

            // Map Single Items
            destObj.Id = sourceObj.VegetativeNaturalDisturbanceGuid;
            destObj.Comments = sourceObj.DisturbanceComment;
            destObj.SuccessionHistoryId = sourceObj.SuccessionHistoryGuid;
            destObj.Code = sourceObj.NaturalDisturbanceCode;
            destObj.Year = sourceObj.DisturbanceYear;
            destObj.DisturbancePercent = sourceObj.DisturbancePercent;
            destObj.MortalityPercent = sourceObj.MortalityPercent;
            // No code is converted inbound. MortalityBasisCode and NaturalDisturbanceCode are
            // copied as they arrive and are sent back unchanged, without EmptyAsNull.
            destObj.MortalityBasis = sourceObj.MortalityBasisCode;
        }

        /// <summary>
        /// Both arguments are cast up front, so a wrong type throws InvalidCastException before any
        /// field changes.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var sourceObj = (NaturalDisturbance)domain;
            var destObj = (vnd)dataTransfer;

            // Map Single Items
            destObj.VegetativeNaturalDisturbanceGuid = sourceObj.Id;
            destObj.DisturbanceComment = sourceObj.Comments;
            destObj.SuccessionHistoryGuid = sourceObj.SuccessionHistoryId;
            destObj.NaturalDisturbanceCode = sourceObj.Code;
            // Year and both percentages are narrowed with explicit int casts outbound, while the
            // inbound assignments need none.
            destObj.DisturbanceYear = (int) sourceObj.Year;
            destObj.DisturbancePercent = (int) sourceObj.DisturbancePercent;
            destObj.MortalityPercent = (int) sourceObj.MortalityPercent;
            destObj.MortalityBasisCode = sourceObj.MortalityBasis;
        }
    }
}
