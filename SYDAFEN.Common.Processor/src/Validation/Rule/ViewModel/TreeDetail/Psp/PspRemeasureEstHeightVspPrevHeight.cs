namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Psp
{
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Tracking;

    public class PspRemeasureEstHeightVspPrevHeight : RemeasureInstanceRule
    {
        public PspRemeasureEstHeightVspPrevHeight(IGlobal global, IDataGlobal data) : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            base.Validate(validation, instance);

            if (_TreeDetail.HeightSource != null && _TreeDetail.HeightSource == "E" && _TreeDetail.CrownClass == "I")
            {
                // Growth is current minus previous total height: previous 10.0 with current 12.8
                // gives 2.8 and fails, current 9.9 gives -0.1 and fails, and current 12.5 passes.
                // A tree with no previous match or a missing height passes.
                if (_TreeDetail.TotalHeight != null && FindPreviousTree() && (_PreviousTree.TotalHeight != null && ((_TreeDetail.TotalHeight - _PreviousTree.TotalHeight) < 0.0 || (_TreeDetail.TotalHeight - _PreviousTree.TotalHeight) > 2.5)))
                {
                    return "Tree growth out of range (0.0m – 2.5m).";
                }
            }

            return null;
        }
    }
}
