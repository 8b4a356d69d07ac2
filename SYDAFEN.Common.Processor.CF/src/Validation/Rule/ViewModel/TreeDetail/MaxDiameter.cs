/*
 * Compares a diameter with the maximum DBH that the lookup cache gives for its species. Subclasses
 * override Diameter, Species and Property to read these values from _instance, which Validate sets
 * first.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Domain.Validation;
    using Core;
    using Utility.Extensions;
    using Utility.Tracking;
   
    public class MaxDiameter : InstanceRule
    {
        private readonly bool _canBeNull;
        private readonly ILookupCache _lookupCache;

        /// <summary>
        /// Holds the instance of the current Validate call so the overridden getters can read it;
        /// each call overwrites it.
        /// </summary>
        protected object _instance;

        public MaxDiameter(ILookupCache lookupCache, bool canBeNull)
        {
            _lookupCache = lookupCache;
            _canBeNull = canBeNull;
        }

        protected virtual float? Diameter { get { return null; } }

        protected virtual string Property { get { return string.Empty; } }

        protected virtual string Species { get { return null; } }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string msg = null;

            _instance = instance;

            if (Diameter.HasValue)
            {
                // With no species, or no limits found for the species, the diameter is not
                // checked.
                if (Species != null)
                {
                    var dimLimits = _lookupCache.DimensionLimitForSpp(Species);

                    if (dimLimits != null)
                    {
                         // Example: MaxDbh 80 and a diameter of 85.2 give "DBH > max 80cm for PL."
                         if (Diameter > dimLimits.MaxDbh)
                            msg = string.Format("DBH > max {0}cm for {1}.", dimLimits.MaxDbh, Species);
                    }
                }
            } 
            else if (_canBeNull == false)
            {
                msg = "DBH must be entered.";
            }

            return (RuleResult)(msg != null && !Property.IsNullOrEmpty() ? Property + msg : msg);
        }
    }
}
