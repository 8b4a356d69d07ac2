/*
 * Checks that the numbered tree layers on the global tree list run without gaps from 1 up to the
 * highest layer found. Layer codes are narrowed to those that parse as whole numbers, and every
 * number from 1 to the maximum with no tree is reported in one message.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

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

            var allTreesInGlobal = _global.TreeDetails;
            if (allTreesInGlobal == null || !allTreesInGlobal.Any())
                return result;

            // A layer qualifies only when it is not blank and starts with a digit; Distinct keeps
            // each layer string once.
            var layerNumbers = allTreesInGlobal.Where(td => !td.Layer.IsNullOrWhiteSpace() && td.Layer.First().IsDigit()
                                                            && td.Layer != "D")
                .Select(td => td.Layer).Distinct();

            if (!layerNumbers.Any())
                return result;

            // Only the first character is checked for a digit, so a layer such as "1a" is
            // skipped here rather than parsed.
            var measuredLayerNums = layerNumbers.Where(layerNumber => { int parsed; return int.TryParse(layerNumber, out parsed); })
                .Select(layerNumber => int.Parse(layerNumber)).ToList();

            if (!measuredLayerNums.Any())
                return result;

            var unMeasuredLayers = new List<string>();

            var maxLayerNumMeasured = measuredLayerNums.Max();
            // For example, layers 1, 3 and 5 give a maximum of 5, so 2 and 4 are listed: "No trees
            // measured for layers 2, 4." Layer 0 lies outside the loop and never counts.
            for (var layerNumCheck = 1; layerNumCheck <= maxLayerNumMeasured; layerNumCheck++)
            {
                if (measuredLayerNums.All(layerNum => layerNum != layerNumCheck))
                    unMeasuredLayers.Add(layerNumCheck.ToString());
            }

            if (unMeasuredLayers.Any())
            {
                result.Message = string.Format("No trees measured for layers {0}.",
                    string.Join(", ", unMeasuredLayers.ToArray()));
            }

            // The first tree is attached whether or not a gap was found; the early returns above
            // leave Instance unset.
            result.Instance = allTreesInGlobal.First();

            return result;
        }
    }
}
