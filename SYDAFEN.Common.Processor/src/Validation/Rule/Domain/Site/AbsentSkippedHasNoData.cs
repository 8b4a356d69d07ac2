/*
 * Base for rules that forbid collected data when a measurement is marked with the status codes
 * "NOC" or "NIL". It reads MeasurementStatus from the instance through a proxy getter resolved for
 * the instance's type. It then fails if the subclass-supplied Collection holds any item that is
 * not a placeholder. The message uses the lookup description of the status rather than the raw
 * code.
 */
using System.Collections;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public abstract class AbsentSkippedHasNoData : PropertyRule
    {
        private readonly ILookupCache _lookupCache;
        /// <summary>
        /// Subclasses must assign this before Validate runs, and every item must cast to
        /// SelfTracking, or Validate throws.
        /// </summary>
        protected IList Collection { get; set; }

        public AbsentSkippedHasNoData(IGlobal global, ILookupCache lookupCache)
        {
            _lookupCache = lookupCache;
            Global = global;
        }

        public IGlobal Global { get; private set; }

        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            RuleResult result = null;
            
            // Reads the status by name through the getter registered for the concrete type, so the
            // instance need not share a common interface.
            var prop = Injector.Resolve<IGetProxyProvider>()[instance.GetType()](instance, "MeasurementStatus");
            // A null status becomes the text "null", which matches neither code, so the rule
            // passes.
            var measurementStatus = prop == null ? "null" : prop.ToString();
            if (measurementStatus == "NOC" || measurementStatus == "NIL")
            {
                // Placeholder rows are ignored, so only rows marked as not placeholders count as
                // collected data.
                if (Collection.Cast<SelfTracking>().Any(item => !item.IsPlaceHolder))
                {
                    // The string is returned as a RuleResult through an implicit conversion; the
                    // result stays null when the check passes.
                    result = string.Format("Marked {0} but data was collected.", _lookupCache.Description("MeasurementStatus", measurementStatus));
                }
            }
            return result;
        }
    }
}
