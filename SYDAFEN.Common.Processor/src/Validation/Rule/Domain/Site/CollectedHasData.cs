/*
 * Base for the collected-has-data rules. A subclass assigns Collection and then calls this
 * Validate, which fails when the instance's measurement status is COL and every item in Collection
 * is a placeholder.
 */
using System.Collections;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public abstract class CollectedHasData : PropertyRule
    {
        public CollectedHasData(IGlobal global)
        {
            Global = global;
        }

        /// <summary>
        /// Held on the rule object between calls, so it must be assigned before every base Validate
        /// call. Its items must be SelfTracking, or the Cast below throws.
        /// </summary>
        protected IList Collection { get; set; }

        public IGlobal Global { get; private set; }

        public override Core.RuleResult Validate(ValidationData data, object instance, object value)
        {
            var result = default(string);
            // The status is read through the proxy provider for the instance's runtime type.
            // Appending an empty string turns a null status into an empty string before the
            // compare.
            var measurementStatus = Injector.Resolve<IGetProxyProvider>()[instance.GetType()](instance, "MeasurementStatus");
            if (measurementStatus + "" == "COL")
            {
                // All is true for an empty list, so a COL status with no items at all is reported
                // as well.
                if (Collection.Cast<SelfTracking>().All(item => item.IsPlaceHolder))
                {
                    result = "Marked collected but has no data.";
                }
            }

            return result;
        }
    }
}
