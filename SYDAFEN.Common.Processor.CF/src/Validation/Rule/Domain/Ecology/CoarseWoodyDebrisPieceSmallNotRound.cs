/*
 * Fails a coarse woody debris piece marked round ("R") whose diameter or horizontal length is
 * under 7.5. For example 7.4 fails, 7.5 passes, and a null length or any other shape passes.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class CoarseWoodyDebrisPieceSmallNotRound : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var piece = (CoarseWoodyDebrisPiece)instance;
            string result = (piece.DiameterOrHorizontalLength != null && piece.Shape == "R" && piece.DiameterOrHorizontalLength < 7.5f) ? "CWD with diameter <= 7.5 cannot be round." : null;

            return result;
        }

    }
}
