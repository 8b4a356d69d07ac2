/*
 * Converts stump tally records between the domain object and the data transfer object, with one
 * converter per direction registered in Mappings. The converters also reshape data. The transfer
 * side stores wildlife use and wildlife species in one WildlifeUseCode string, which is split into
 * its first two characters on the way in and concatenated on the way out. The outbound converter
 * also drops the does-not-apply marker from the wildlife fields and passes several codes through
 * EmptyAsNull.
 */
#region Using Statements

#region .NET

using System.Collections.Generic;

#endregion

#region Local

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using st = SYDAFEN.BaseStation.DataTransfer.Object.StumpTally;

#endregion

#endregion

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{

    /// <summary>
    /// Maps <see cref="StumpTally"/> objects between the domain and data transfer types.
    /// </summary>
    public class StumpTallyMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                           {
                               { new MapKey(typeof(StumpTally), typeof(st)), DomainToDataTransfer }, 
                               { new MapKey(typeof(st), typeof(StumpTally)), DataTransferToDomain }, 
	                       };
            }
        }
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var sourceObj = (st)dataTransfer;
            var destObj = (StumpTally)domain;

            // Map Single Items
            destObj.BarkRetention = sourceObj.BarkRetentionCode;
            destObj.Comments = sourceObj.CommentText;
            destObj.DamageAgent = sourceObj.DamageAgentCode;
            destObj.DiameterInsideBark = sourceObj.DiameterInsideBark;
            destObj.DiameterOutsideBark = sourceObj.DiameterOutsideBark;
            // Length goes through DoubleDecimal in both directions. The diameters are copied
            // unchanged on the way in and go through SingleDecimal on the way out.
            destObj.Length = sourceObj.Length.DoubleDecimal();
            destObj.SoundWoodPercent = sourceObj.SoundWoodPercent;
            destObj.Frequency = sourceObj.StumpOccurrenceFrequency;
            destObj.Id = sourceObj.StumpTallyGuid;
            destObj.TreeSpecies = sourceObj.TreeSpeciesCode;
            destObj.PlotMeasurementId = sourceObj.VriSampleMeasurementGuid;
            // Trimming first means surrounding spaces don't count as characters. For " AB " the
            // use becomes "A" and the species "B", and any characters after the second are
            // ignored.
            var wildlife = sourceObj.WildlifeUseCode != null ? sourceObj.WildlifeUseCode.Trim() : null;
            if (!wildlife.IsNullOrWhiteSpace())
            {
                destObj.WildlifeUse = wildlife[0].ToString();
                // A one-character code sets only the use, and WildlifeSpecies keeps whatever value
                // the domain object already held.
                if (wildlife.Length > 1)
                {
                    destObj.WildlifeSpecies = wildlife[1].ToString();
                }
            }
            destObj.WoodCondition = sourceObj.WoodConditionCode;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var sourceObj = (StumpTally)domain;
            var destObj = (st)dataTransfer;

            // Map Single Items
            destObj.BarkRetentionCode = sourceObj.BarkRetention.EmptyAsNull();
            destObj.CommentText = sourceObj.Comments;
            destObj.DamageAgentCode = sourceObj.DamageAgent.EmptyAsNull();
            destObj.DiameterInsideBark = sourceObj.DiameterInsideBark.SingleDecimal();
            destObj.DiameterOutsideBark = sourceObj.DiameterOutsideBark.SingleDecimal();
            destObj.Length = sourceObj.Length.DoubleDecimal();
            destObj.SoundWoodPercent = sourceObj.SoundWoodPercent;
            destObj.StumpOccurrenceFrequency = (int) sourceObj.Frequency;
            destObj.StumpTallyGuid = sourceObj.Id;
            destObj.TreeSpeciesCode = sourceObj.TreeSpecies;
            destObj.VriSampleMeasurementGuid = sourceObj.PlotMeasurementId;
            // These two checks write null back into the source domain object, so the caller's
            // object loses the marker as a side effect of mapping.
            if (sourceObj.WildlifeUse == StringConstants.DOES_NOT_APPLY)
            {
                sourceObj.WildlifeUse = null;
            }
            if (sourceObj.WildlifeSpecies == StringConstants.DOES_NOT_APPLY)
            {
                sourceObj.WildlifeSpecies = null;
            }
            // The species is appended only when a use is present: use "A" and species "B" give
            // "AB". A species with no use is not sent, and WildlifeUseCode then keeps its prior
            // value.
            if (!sourceObj.WildlifeUse.IsNullOrWhiteSpace())
            {
                destObj.WildlifeUseCode = sourceObj.WildlifeUse;
                if (!sourceObj.WildlifeSpecies.IsNullOrWhiteSpace())
                {
                    destObj.WildlifeUseCode += sourceObj.WildlifeSpecies;
                }
            }
            destObj.WoodConditionCode = sourceObj.WoodCondition.EmptyAsNull();
        }
    }
}
