/*
 * Rejects a coarse woody debris piece with shape "R" when its diameter or horizontal length is
 * below 7.5.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class CoarseWoodyDebrisPieceSmallNotRound : InstanceRule
    {
        #region IRule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var coarseWoodyDebrisPiece = (CoarseWoodyDebrisPiece) instance;

            // For example, 7.4 with shape "R" fails, while 7.5 or any other shape passes.
            return coarseWoodyDebrisPiece.DiameterOrHorizontalLength < 7.5f && coarseWoodyDebrisPiece.Shape == "R"
                ? "CWD with diameter <= 7.5 cannot be round."
                : null;
        }

        #endregion
    }
}
