/*
 * Lets a null instance pass and otherwise applies the inherited Any check, so emptiness is only
 * judged for a collection that exists.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Enumerable
{
    public class NullableAny : Any
    {
        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            return instance == null ? null : 
                                      base.Validate(data, instance, property);
        }
    }
}
