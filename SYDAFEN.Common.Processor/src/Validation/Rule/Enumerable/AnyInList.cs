/*
 * Checks that a collection instance has at least one entry and returns a message when it is empty.
 * A null collection passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System.Collections;

namespace SYDAFEN.Common.Processor.Validation.Rule.Enumerable
{
    public class AnyInList : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, 
                                            Utility.Tracking.ISelfTracking instance)
        {
            IEnumerable entries = (IEnumerable)instance;
            // One MoveNext call is enough to tell empty from non-empty. The cast requires the
            // instance to implement IEnumerable.
            bool isValid = entries == null || entries.GetEnumerator().MoveNext();

            string result = null;
            if (!isValid)
            {
                result = "Must have at least one entry.";
            }
            return result;
        }
    }
}
