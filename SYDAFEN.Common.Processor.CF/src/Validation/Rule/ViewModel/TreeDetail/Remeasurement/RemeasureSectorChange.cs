/*
 * Warns when a tree's tagging sector differs from the one recorded for the matching tree in the
 * previous visit. Trees with no match, and trees whose earlier sector was empty, are not checked.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement
{
    public class RemeasureSectorChange : RemeasureInstanceRule
    {
        #region Constructors

        public RemeasureSectorChange(IGlobal global, IDataGlobal data)
            : base(global, data)
        {
        }
        #endregion Constructors

        public override RuleResult Validate(ValidationData validation, Utility.Tracking.ISelfTracking instance)
        {
            base.Validate(validation, instance);

            string msg = null;

            // If we find a match to a tree in the previous visit record - we can do validation.
            if (FindPreviousTree())
            {
                // This uses nullable equality: previous 3 with current null gives the message,
                // previous 3 with current 3 does not, and a previous null never does.
                msg =
                    _PreviousTree.TaggingSectorNumber.HasValue && !(_PreviousTree.TaggingSectorNumber == _TreeDetail.TaggingSectorNumber)
                    ? "Tagging Sector has changed.  Verify that the change is valid."
                    : null;
            }

            return msg;
        }
    }
}
