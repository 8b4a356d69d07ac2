/*
 * Warns about a tree whose status reversed since the previous visit: dead then live, or not
 * standing then standing. Without a previous record the rule yields null.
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
    public class RemeasureStanceChange : RemeasureInstanceRule
    {
        public RemeasureStanceChange(IGlobal global, IDataGlobal data) : base(global, data)
        {
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // This must precede FindPreviousTree, which reads _TreeDetail.
            base.Validate(validation, instance);

            RuleResult ret = null;

            if (FindPreviousTree())
            {
                

                // Dead-to-live is tested first, so a tree that was dead and fallen and is now live
                // and standing gets only the dead-to-live message.
                ret = _TreeDetail.IsLive && RemeasureInstanceRule._PreviousTree.IsDead ? "Previous Dead tree is now Live." :
                    (_TreeDetail.IsStanding && !RemeasureInstanceRule._PreviousTree.IsStanding ? "Previous Fallen tree is now Standing." :
                    null);
            }

            return ret;
        }

    }
}
