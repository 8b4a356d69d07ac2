/*
 * Warns when a tree on a survivor-mapping PSP visit has no previous-visit match, is not marked
 * with measurement anomaly M, and has a diameter above 15. FindPreviousTree is called only after
 * the visit purpose matches, because the conditions short-circuit.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Psp
{
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Tracking;

    public class PspRemeasureNewTreeDbh : RemeasureInstanceRule
    {
        public PspRemeasureNewTreeDbh(IGlobal global, IDataGlobal data) : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            base.Validate(validation, instance);

            if (_DataGlobal.SiteVisitPurpose == SiteVisitPurpose.SurvivorMappingPsp
                && !FindPreviousTree()
                && _TreeDetail.MeasurementAnomaly != "M")
            {
                // The limit is strict: a diameter of 15 passes and 15.1 gets the message.
                return _TreeDetail.Diameter > 15 ? "Large ingrowth DBH tree - possibly missed previously." : null;
            }

            return null;
        }
    }
}
