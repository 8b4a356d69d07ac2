/*
 * Fails when the access-note list held by the global is empty. It ignores the instance and value
 * it is given. A failure has no instance, names the OdometerReading property and carries the
 * message "are missing."; any non-empty list returns null.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System.Linq;
using RuleResult = SYDAFEN.Common.Processor.Validation.Rule.Core.RuleResult;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class AccessNoteListNotEmpty : PropertyRule
    {
        private readonly IGlobal _global;
        
        public AccessNoteListNotEmpty(IGlobal g)
        {
            _global = g;
        }
        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            if (!_global.AccessNotes.Any())
            {
                return new RuleResult
                {
                    Instance = null,
                    Properties = new[] { nameof(AccessNote.OdometerReading) },
                    Message = "are missing."
                };
            }

            return null;
        }
    }
}
