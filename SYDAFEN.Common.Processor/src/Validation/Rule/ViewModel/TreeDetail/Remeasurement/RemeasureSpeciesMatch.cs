/*
 * Warns when a tree's species differs from the species on its previous-visit record. Without a
 * previous record the rule yields null.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement
{
    public class RemeasureSpeciesMatch : RemeasureInstanceRule
    {
        public RemeasureSpeciesMatch(IGlobal global, IDataGlobal data) : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            base.Validate(validation, instance);
            // FindPreviousTree runs first and && short-circuits, so _PreviousTree is read only
            // after a match is found.
            return FindPreviousTree() && _TreeDetail.Species != RemeasureInstanceRule._PreviousTree.Species? "Species not match previous measurement." : null;

        }
    }
}
