using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    /// <summary>
    /// This type declares no members of its own; all behaviour comes from PropertyRule.
    /// </summary>
    public class ValueTypeNotNull<T> : PropertyRule where T : struct
    {
    }
}
