/*
 * Requires a prorated length when the age measure code is ROT or CRC, but only on ground-call
 * sites or for site trees.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
	public class ProrateLengthVsMeasureCodeCrcRot : InstanceRule
	{
		#region Private ReadOnly Fields

		private readonly IDataGlobal _dataGlobal;

		#endregion

		#region Public Constructors

		public ProrateLengthVsMeasureCodeCrcRot(IDataGlobal dg)
		{
			_dataGlobal = dg;
		}

		#endregion

		#region Public Override Methods

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var vm = (TreeDetailVm) instance;

			// && binds tighter than ||, so the check is skipped for a tree that is both off a
			// ground-call site and not a site tree. A ground-call tree with code CRC and no
			// prorated length gets "Prorate Length missing for CRC Measure Code."
			var result = !_dataGlobal.SitePurpose.IsGroundCall() && !vm.IsSiteTree
				|| vm.ProratedLength != null || (vm.AgeMeasure != "ROT" && vm.AgeMeasure != "CRC")
				? null
				: $"Prorate Length missing for {vm.AgeMeasure} Measure Code.";

			return result;
		}

		#endregion
	}
}
