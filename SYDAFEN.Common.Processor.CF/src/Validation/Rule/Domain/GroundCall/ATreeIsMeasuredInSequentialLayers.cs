/*
 * Checks that the measured tree layers form an unbroken run starting at 1, and reports every
 * skipped layer number in one message. The tree list comes from the shared IGlobal, not from the
 * instance argument, so the result covers the whole current tree set. When the list is null or
 * empty, or no layer parses as a whole number, the returned RuleResult has neither a message nor
 * an instance.
 */
#region

using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class ATreeIsMeasuredInSequentialLayers : InstanceRule
    {
        private readonly IGlobal _global;

        public ATreeIsMeasuredInSequentialLayers(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var result = new RuleResult();
            var treeList = _global.TreeDetails;
            var hasValues = treeList != null && treeList.Any();

            if (hasValues)
            {
                // Only layers starting with a digit are kept; a value such as "2A" is not a
                // whole number, so it is skipped rather than parsed.
                var layers =
                    treeList.Where(
                        td => !td.Layer.IsNullOrWhiteSpace() && char.IsDigit(td.Layer.First()) &&
                        td.Layer != "D").Select(td => td.Layer).Distinct();

                if (layers.Any())
                {
                    // TryParse drops any layer that is not a whole number or that overflows int,
                    // so int.Parse in the next step cannot fail.
                    var layerNumbers = layers.Where(layerNumber => { int parsed; return int.TryParse(layerNumber, out parsed); })
                        .Select(layerNumber =>int.Parse(layerNumber)).ToList();

                    if (layerNumbers.Any())
                    {
                        var missingLayers = new List<string>();

						// Example: layers 1, 3 and 5 give missing layers 2 and 4, and a lone layer
						// 5 reports 1 through 4. A layer 0 is kept but never asked for, because
						// counting starts at 1.
						for (int i = 1; i <= layerNumbers.Max(); i++)
						{
							if (layerNumbers.All(layerNum => layerNum != i))
							{
								missingLayers.Add(i.ToString());
							}
						}

                        if (missingLayers.Any())
                        {
							result.Message = string.Format("No trees measured for layers {0}.", string.Join(", ", missingLayers.ToArray()));
                        }

                        // Instance is set to the first tree even when no layer is missing.
                        result.Instance = treeList.First();
                    }
                }
            }
            return result;
        }
    }
}
