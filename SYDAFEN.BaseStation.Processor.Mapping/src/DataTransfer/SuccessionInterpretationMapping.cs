/*
 * Converts succession interpretation records between domain and data transfer forms through two
 * converters registered in Mappings. Inbound, every code, the comment and the percentage are
 * copied as they arrive. The disturbance and tree species child collections are converted by
 * Mapper.Map into domain tracking collections. Outbound, each code is screened before it is sent,
 * while the comment, the percentage and the GUID pass through unchanged. The two child collections
 * go back through Mapper.Map as plain ICollections.
 */
#region Using Statements

#region .NET

using System.Collections.Generic;

#endregion

#region Local

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using si = SYDAFEN.BaseStation.DataTransfer.Object.SuccessionInterpretation;


#endregion

#endregion

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{

    /// <summary>
    /// Maps <see cref="SYDAFEN.Common.Domain.Data.SuccessionInterpretation"/> objects between the domain and data transfer types.
    /// </summary>
    public class SuccessionInterpretationMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get {
                // Each read builds a fresh dictionary holding the two directions, and
                // MapKeyComparer governs how the type pairs are matched.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                           {
                               { new MapKey(typeof(SuccessionInterpretation), typeof(si)), DomainToDataTransfer }, 
                               { new MapKey(typeof(si), typeof(SuccessionInterpretation)), DataTransferToDomain }, 
	                       };
            }
        }
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var sourceObj = (si)dataTransfer;
            var destObj = (SuccessionInterpretation)domain;

            // Map Single Items
            destObj.Id = sourceObj.SuccessionInterpretationGuid;
            destObj.Comments = sourceObj.CommentText;
            destObj.CanopyGaps = sourceObj.CanopyGapsCode;
            destObj.OldGrowthForest = sourceObj.OldGrowthForestCode;
            destObj.PercentLivingOldTrees = sourceObj.PercentLivingOldTrees;
            // The domain Disturbances and TreeSpecies properties pair with the transfer
            // collections SuccessionInterpretationDisturbances and
            // SuccessionInterpretationTreeSpecies. Mapper.Map gets false as its second argument
            // for both.
            destObj.Disturbances = Mapper.Map<Common.Utility.Tracking.IIdSelfTrackingCollection<SuccessionInterpretationDisturbance>>(sourceObj.SuccessionInterpretationDisturbances, false);
            destObj.TreeSpecies = Mapper.Map<Common.Utility.Tracking.IIdSelfTrackingCollection<SuccessionInterpretationTreeSpecies>>(sourceObj.SuccessionInterpretationTreeSpecies, false);
            destObj.Snags = sourceObj.SnagsCode;
            destObj.SnagsCoarseWoodyDebrisRating = sourceObj.SnagsCwdRatingCode;
            destObj.StandAge = sourceObj.StandAgeCode;
            destObj.StructuralStages = sourceObj.StructuralStagesCode;
            destObj.SuccessionalStability = sourceObj.SuccessionalStabilityCode;
            destObj.TreeAge = sourceObj.TreeAgeCode;
            destObj.TreeHarvesting = sourceObj.TreeHarvestingCode;
            destObj.TreeSize = sourceObj.TreeSizeCode;
            destObj.VerticalStructure = sourceObj.VerticalStructureCode;
        }

        /// <summary>
        /// Every code goes to null when it holds the "does not apply" marker or
        /// is empty, so neither value is ever sent.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var sourceObj = (SuccessionInterpretation)domain;
            var destObj = (si)dataTransfer;

            // Map Single Items
            destObj.SuccessionInterpretationGuid = sourceObj.Id;
            destObj.CommentText = sourceObj.Comments;
            // The test uses C#'s ordinal, case-sensitive string comparison, so only an exact match
            // with the marker becomes null. If CanopyGaps equals the marker the code is null;
            // otherwise the value is passed to EmptyAsNull.
            destObj.CanopyGapsCode = sourceObj.CanopyGaps != StringConstants.DOES_NOT_APPLY ? sourceObj.CanopyGaps.EmptyAsNull() : null;
            destObj.OldGrowthForestCode = sourceObj.OldGrowthForest != StringConstants.DOES_NOT_APPLY ? sourceObj.OldGrowthForest.EmptyAsNull() : null;
            // PercentLivingOldTrees and CommentText skip the screening that the surrounding codes
            // get.
            destObj.PercentLivingOldTrees = sourceObj.PercentLivingOldTrees;
            // The child collections are mapped with the same call shape as the inbound direction,
            // only with the transfer element types as targets.
            destObj.SuccessionInterpretationDisturbances = Mapper.Map<ICollection<BaseStation.DataTransfer.Object.SuccessionInterpretationDisturbance>>(sourceObj.Disturbances, false);
            destObj.SuccessionInterpretationTreeSpecies = Mapper.Map<ICollection<BaseStation.DataTransfer.Object.SuccessionInterpretationTreeSpecies>>(sourceObj.TreeSpecies, false);
            destObj.SnagsCode = sourceObj.Snags != StringConstants.DOES_NOT_APPLY ? sourceObj.Snags.EmptyAsNull() : null;
            destObj.SnagsCwdRatingCode = sourceObj.SnagsCoarseWoodyDebrisRating != StringConstants.DOES_NOT_APPLY ? sourceObj.SnagsCoarseWoodyDebrisRating.EmptyAsNull() : null;
            destObj.StandAgeCode = sourceObj.StandAge != StringConstants.DOES_NOT_APPLY ? sourceObj.StandAge.EmptyAsNull() : null;
            destObj.StructuralStagesCode = sourceObj.StructuralStages != StringConstants.DOES_NOT_APPLY ? sourceObj.StructuralStages.EmptyAsNull() : null;
            destObj.SuccessionalStabilityCode = sourceObj.SuccessionalStability != StringConstants.DOES_NOT_APPLY ? sourceObj.SuccessionalStability.EmptyAsNull() : null;
            destObj.TreeAgeCode = sourceObj.TreeAge != StringConstants.DOES_NOT_APPLY ? sourceObj.TreeAge.EmptyAsNull() : null;
            destObj.TreeHarvestingCode = sourceObj.TreeHarvesting != StringConstants.DOES_NOT_APPLY ? sourceObj.TreeHarvesting.EmptyAsNull() : null;
            // TreeSizeCode turns a "does not apply" marker or an empty string into null,
            // like the other codes here.
            destObj.TreeSizeCode = sourceObj.TreeSize != StringConstants.DOES_NOT_APPLY ? sourceObj.TreeSize.EmptyAsNull() : null;
            // Every code test here reads the domain object without changing it. A new code added
            // to this method needs the same marker check to keep the rule in the method summary.
            destObj.VerticalStructureCode = sourceObj.VerticalStructure != StringConstants.DOES_NOT_APPLY ? sourceObj.VerticalStructure.EmptyAsNull() : null;
        }
    }
}
