/*
 * Compares a remeasured tree with the matching tree from the previous measurement and reports a
 * dead-to-live or fallen-to-standing change.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.TreeDetail.Remeasurement;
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
			// The base result is discarded. FindPreviousTree, _TreeDetail and _PreviousTree all
			// come from the base type.
			base.Validate(validation, instance);
			string result = null;
			if (FindPreviousTree())
			{
				// Only one message is returned; a tree that was both dead and fallen is reported
				// only as dead-to-live.
				result = _TreeDetail.IsLive && _PreviousTree.IsDead ? "Previous Dead tree is now Live." :
					_TreeDetail.IsStanding && !_PreviousTree.IsStanding ? "Previous Fallen tree is now Standing." : null;
			}
			return result;
		}
	}
}
