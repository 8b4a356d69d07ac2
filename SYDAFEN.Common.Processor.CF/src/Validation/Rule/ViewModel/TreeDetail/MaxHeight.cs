/*
 * Compares a tree's total height with the maximum height that the lookup cache holds for its
 * species.
 */
using System;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
	public class MaxHeight : InstanceRule
	{
		private readonly ILookupCache _lookupCache;

		#region Public Constructors

		public MaxHeight(ILookupCache lookupCache)
		{
			_lookupCache = lookupCache;
		}

		#endregion

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			String result = null;
			var vm = (TreeDetailVm) instance;

			// Gives no message when the height, the species or the species' limit is missing. With
			// MaxHt 40, a height of 41 fails and exactly 40 passes, because the test is strictly
			// greater.
			if (vm.TotalHeight.HasValue)
			{
				if (vm.Species != null)
				{
					var lim = _lookupCache.DimensionLimitForSpp(vm.Species);

					if (lim != null)
					{
						if (vm.TotalHeight > lim.MaxHt)
						{
							result = $"Height exceeds max {lim.MaxHt}m for {vm.Species}.";
						}
					}
				}
			}
			return result;
		}
	}
}
