/*
 * Fails a remeasured tree whose species differs from the matching tree in the previous
 * measurement. The base Validate runs first and its result is discarded.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement
{
    public class RemeasureSpeciesMatch : RemeasureInstanceRule
    {
        public RemeasureSpeciesMatch(IGlobal global, IDataGlobal data)
            : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            base.Validate(validation, instance);

            // The && short-circuit means _PreviousTree is read only after FindPreviousTree returns
            // true; when no previous tree is found, the rule returns null.
            return FindPreviousTree() && _TreeDetail.Species != _PreviousTree.Species
                ? "Species not match previous measurement."
                : null;
        }
    }
}
