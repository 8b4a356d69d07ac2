/*
 * Flags a list of non-vegetated covers whose percentages total more than 100, such as 60 and 50
 * giving 110; a total of exactly 100 passes. Null percentages are skipped by Sum, and the result
 * points at the first cover.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class NonVegetatedCoverListPercentSumLe100 : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var instanceList = (IIdSelfTrackingCollection<NonVegetatedCover>)instance;
            var sum = instanceList.Sum(nvc => nvc.CoverPercent);
            return new RuleResult
            {
                Instance = instanceList.FirstOrDefault(),
                Message = sum.HasValue && sum.Value > 100 ? "Total Non-Vegetated Cover% exceeds 100." : null
            };
        }
    }
}
