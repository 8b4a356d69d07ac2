/*
 * Rejects measure code PRE unless the matching tree from the previous visit exists and was a site
 * tree. The base rule's Validate runs before the current and previous tree fields are read.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Tracking;

    public class SampleTreePreviousMeasureCodeCheck : RemeasureInstanceRule
    {
        public SampleTreePreviousMeasureCodeCheck(IGlobal global, IDataGlobal data) : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            base.Validate(validation, instance);

            // Short-circuiting means _PreviousTree is read only when FindPreviousTree returns
            // true; any code other than PRE passes without a lookup.
            if (_TreeDetail.AgeMeasure == "PRE" && (!FindPreviousTree() || !_PreviousTree.IsSiteTree))
            {
                return "Cannot be PRE Measure Code - previous visit not a sample tree.";
            }

            return null;
        }
    }
}
