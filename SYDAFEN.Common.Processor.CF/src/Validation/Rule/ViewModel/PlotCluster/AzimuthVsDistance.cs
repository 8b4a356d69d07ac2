/*
 * Flags a record that has a distance but no azimuth. Subclasses supply both values and the label
 * by overriding the three properties, which read the instance that Validate stores in _instance
 * beforehand.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class AzimuthVsDistance : InstanceRule
    {
        protected object _instance;

        protected virtual int? Azimuth { get { return null; } }
        protected virtual float? Distance { get { return null; } }
        protected virtual string Label { get { return @"Azimuth"; } }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            _instance = instance;
            // The message appears only when Distance has a value and Azimuth does not, e.g.
            // "Azimuth missing for Distance."; with the base defaults both are null, so nothing is
            // flagged.
            return Azimuth.HasValue || !Distance.HasValue ? null : string.Format("{0} missing for Distance.", Label);
        }
    }
}
