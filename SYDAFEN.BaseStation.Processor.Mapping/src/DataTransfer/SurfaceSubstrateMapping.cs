/*
 * Converts surface substrate records between the domain object and the data transfer object, with
 * one converter per direction registered in Mappings. Each converter casts its arguments and
 * copies depth, limit code, station number, substrate type code and the identifiers onto a
 * destination that already exists.
 */
#region Using Statements

#region .NET

using System.Collections.Generic;

#endregion

#region Local

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using ss = SYDAFEN.BaseStation.DataTransfer.Object.SurfaceSubstrate;
#endregion

#endregion

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{

    /// <summary>
    /// Maps <see cref="SYDAFEN.Common.Domain.Data.SurfaceSubstrate"/> objects between the domain and data transfer types.
    /// </summary>
    public class SurfaceSubstrateMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                           {
                               { new MapKey(typeof(SurfaceSubstrate), typeof(ss)), DomainToDataTransfer }, 
                               { new MapKey(typeof(ss), typeof(SurfaceSubstrate)), DataTransferToDomain }, 
	                       };
            }
        }
        /// <summary>
        /// A wrong argument type fails at the cast with InvalidCastException before any field is
        /// written.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var sourceObj = (ss)dataTransfer;
            var destObj = (SurfaceSubstrate)domain;

            // Map Single Items
            destObj.Id = sourceObj.SurfaceSubstrateGuid;
            destObj.Depth = sourceObj.SubstrateDepth;
            destObj.Limit = sourceObj.SubstrateLimitCode;
            destObj.StationNumber = sourceObj.StationNumber;
            destObj.SubstrateType = sourceObj.SubstrateTypeCode;
            // TransectId is filled from VriTransectGuid, and the outbound converter writes it back
            // unchanged.
            destObj.TransectId = sourceObj.VriTransectGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var sourceObj = (SurfaceSubstrate)domain;
            var destObj = (ss)dataTransfer;

            // Map Single Items
            destObj.SurfaceSubstrateGuid = sourceObj.Id;
            destObj.SubstrateDepth = sourceObj.Depth;
            // Only the limit code goes through EmptyAsNull on the way out, and the substrate type
            // code is sent as it stands.
            destObj.SubstrateLimitCode = sourceObj.Limit.EmptyAsNull();
            // StationNumber is narrowed with an explicit int cast outbound, while the inbound
            // assignment needs none.
            destObj.StationNumber = (int) sourceObj.StationNumber;
            destObj.SubstrateTypeCode = sourceObj.SubstrateType;
            destObj.VriTransectGuid = sourceObj.TransectId;
        }
    }
}
