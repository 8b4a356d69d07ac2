/*
 * Declares a property rule restricted to value types, with no members.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Resources;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    public class ValueTypeNotNull<T> : PropertyRule where T : struct
    {
    }
}
