/*
 * Registers validation metadata for SuccessionInterpretationDisturbance by passing its type to the
 * base class; no rules are added here.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology {
  public class SuccessionInterpretationDisturbanceValidationMetadata : ValidationMetadata {
    public SuccessionInterpretationDisturbanceValidationMetadata() : base( typeof(SuccessionInterpretationDisturbance) ) {
    }
  }
}
