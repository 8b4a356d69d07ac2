/*
 * Two paired rules check that an azimuth and a distance are entered together: AzimuthVsDistance
 * reports a distance without an azimuth, and DistanceVsAzimuth reports an azimuth without a
 * distance. Subclasses override Azimuth, Distance and Label to read fields from _instance, which
 * Validate stores before reading them.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class AzimuthVsDistance : InstanceRule
    {
        /// <summary>
        /// Set at the start of each Validate call, so the overridden properties read the record now
        /// being checked.
        /// </summary>
        protected object _instance;

        /// <summary>
        /// The base properties return null, so neither base class reports anything until a subclass
        /// overrides them.
        /// </summary>
        protected virtual int? Azimuth { get { return default(int?); } }

        protected virtual float? Distance { get { return default(float?); } }

        protected virtual string Label { get { return "Azimuth"; } }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            _instance = instance;

            string message;

            if (Azimuth.HasValue == false && Distance.HasValue)
            {
                message = $"{Label} missing for Distance."; // BR0001
            }
            else
            {
                message = null;
            }

            return message;
        }
    }

    public class DistanceVsAzimuth : InstanceRule
    {
        protected object _instance;

        protected virtual int? Azimuth { get { return default(int?); } }

        protected virtual float? Distance { get { return default(float?); } }

        protected virtual string Label { get { return "Distance"; } }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            _instance = instance;

            string message;

            if (Azimuth.HasValue && Distance.HasValue == false)
            {
                message = $"{Label} missing for Azimuth."; // BR0001
            }
            else
            {
                message = null;
            }

            return message;
        }
    }

}
