/*
 * Flags a coarse woody debris piece whose shape is not "R" when the product of its length and
 * depth is too small.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
   public class CoarseWoodyDebrisHorizontalLengthDepthValid : InstanceRule
   {
      public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
      {
         var piece = (CoarseWoodyDebrisPiece)instance;
         // A null length or depth, or shape "R", gives no message. Example: shape "B" with length
         // 6 and depth 7 gives 42, which is at most 45.36, so the message is set.
         string message = piece.Shape != "R"
                        && piece.DiameterOrHorizontalLength != null && piece.Depth != null
                        && piece.DiameterOrHorizontalLength*piece.Depth <= 45.36f
                             ? "piece not round and length x depth <= 45.36"
                             : null;
         return message;
      }
   }
}
