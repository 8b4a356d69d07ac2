/*
 * Property rule that ignores its instance and value and fails when the global AccessNotes list has
 * no entries.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System.Linq;
namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class AccessNoteListNotEmpty : PropertyRule
    {
        readonly IGlobal _global;

        public AccessNoteListNotEmpty(IGlobal g)
        {
            _global = g;
        }

        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            var list = _global.AccessNotes;
            if (!list.Any())
            {
                // The failure is attached to the OdometerReading property with no instance, and
                // the message text is only the fragment shown.
                return new RuleResult()
                {
                    Instance = null,
                    Properties = new[] { "OdometerReading" },
                    Message = "are missing."
                };
            }
            // At least one access note exists, so the rule passes.
            return null;
        }
    }
}
