/*
 * Registers the SuccessionInterpretationDisturbance type with the validation base class and adds
 * no rules of its own.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SuccessionInterpretationDisturbanceValidationMetadata : ValidationMetadata
    {
        public SuccessionInterpretationDisturbanceValidationMetadata()
            : base(typeof(SuccessionInterpretationDisturbance))
        {
        }
    }
}
