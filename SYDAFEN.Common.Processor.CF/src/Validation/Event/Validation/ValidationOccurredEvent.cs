/*
 * Declares a pub-sub event whose payload is a ValidationResult.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Processor.Validation.Event.Validation
{
  public class ValidationOccurredEvent : PubSubEvent<ValidationResult> { }
}
