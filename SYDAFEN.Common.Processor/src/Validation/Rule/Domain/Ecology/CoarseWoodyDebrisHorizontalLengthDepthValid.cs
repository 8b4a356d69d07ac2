/*
 * Flags a coarse woody debris piece whose shape is not "R" and whose length times depth is 45.36
 * or less. Pieces with shape "R" pass this check.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class CoarseWoodyDebrisHorizontalLengthDepthValid : InstanceRule
    {
        #region IRule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var coarseWoodyDebrisPiece = (CoarseWoodyDebrisPiece) instance;

            // For a non-"R" shape, length 9 and depth 5 give 45, so the message is returned. Depth
            // 6 gives 54, which passes.
            return coarseWoodyDebrisPiece.Shape != "R" && coarseWoodyDebrisPiece.DiameterOrHorizontalLength * coarseWoodyDebrisPiece.Depth <= 45.36f
                ? "piece not round and length x depth <= 45.36"
                : null;
        }

        #endregion
    }
}
