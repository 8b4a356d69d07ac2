/*
 * Rejects the age measure code "PRE" on a sample tree unless a previous-visit tree is found and
 * that tree is a site tree. Other codes pass.
 */
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class SampleTreePreviousMeasureCodeCheck : RemeasureInstanceRule
    {
        public SampleTreePreviousMeasureCodeCheck(IGlobal global, IDataGlobal data) : base(global, data) { }

        public override  RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // Runs the remeasurement base validation before _TreeDetail is read.
            base.Validate(validation, instance);

            string msg = null;

            // Both failures share one message: FindPreviousTree returning false, or returning true
            // while _PreviousTree.IsSiteTree is false.
            if (_TreeDetail.AgeMeasure == "PRE")
                msg = FindPreviousTree() ? (!_PreviousTree.IsSiteTree ? "Cannot be PRE Measure Code - previous visit not a sample tree." : null) : "Cannot be PRE Measure Code - previous visit not a sample tree.";

            return (RuleResult)msg;
        }
    }
}
