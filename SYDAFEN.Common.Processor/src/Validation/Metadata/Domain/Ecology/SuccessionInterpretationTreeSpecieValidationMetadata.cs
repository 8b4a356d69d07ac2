/*
 * Registers the SuccessionInterpretationTreeSpecies type with the validation base class and adds
 * no rules. Its private helper returns the fixed view name Succession for any instance.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SuccessionInterpretationTreeSpecieValidationMetadata : ValidationMetadata
    {
        public SuccessionInterpretationTreeSpecieValidationMetadata()
            : base(typeof(SuccessionInterpretationTreeSpecies))
        {
        }

        static private string GetViewName(object instance) { return "Succession"; }
    }
}
