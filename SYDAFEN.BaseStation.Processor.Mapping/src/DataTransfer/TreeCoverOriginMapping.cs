/*
 * Converts tree cover origin records between domain and data transfer forms through one converter
 * per direction registered in Mappings. These records are the children of a succession history,
 * whose mapping converts whole collections of them. Each record keeps its parent link in
 * SuccessionHistoryId.
 */
#region Using Statements

#region .NET

using System.Collections.Generic;

#endregion

#region Local

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using tco = SYDAFEN.BaseStation.DataTransfer.Object.TreeCoverOrigin;
#endregion

#endregion

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{

    /// <summary>
    /// Maps <see cref="SYDAFEN.Common.Domain.Data.TreeCoverOrigin"/> objects between the domain and data transfer types.
    /// </summary>
    public class TreeCoverOriginMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                           {
                               { new MapKey(typeof(TreeCoverOrigin), typeof(tco)), DomainToDataTransfer }, 
                               { new MapKey(typeof(tco), typeof(TreeCoverOrigin)), DataTransferToDomain }, 
	                       };
            }
        }
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var sourceObj = (tco)dataTransfer;
            var destObj = (TreeCoverOrigin)domain;

            // Map Single Items
            destObj.Id = sourceObj.TreeCoverOriginGuid;
            destObj.SuccessionHistoryId = sourceObj.SuccessionHistoryGuid;
            // The domain Origin and Regeneration names pair with VegetativeCoverOriginCode and
            // VegetativeRegenerationCode, so a rename on either side has to be made in both
            // converters.
            destObj.Origin = sourceObj.VegetativeCoverOriginCode;
            destObj.Regeneration = sourceObj.VegetativeRegenerationCode;
            destObj.Year = sourceObj.RegenerationYear;
        }

        /// <summary>
        /// The destination must be created by the caller, and this method only overwrites its
        /// fields.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var sourceObj = (TreeCoverOrigin)domain;
            var destObj = (tco)dataTransfer;

            // Map Single Items
            destObj.TreeCoverOriginGuid = sourceObj.Id;
            destObj.SuccessionHistoryGuid = sourceObj.SuccessionHistoryId;
            destObj.VegetativeCoverOriginCode = sourceObj.Origin;
            destObj.VegetativeRegenerationCode = sourceObj.Regeneration;
            // The year goes out through an explicit int cast, while RegenerationYear comes in by
            // plain assignment.
            destObj.RegenerationYear = (int) sourceObj.Year;
        }
    }
}
