/*
 * Declares validation metadata for RangeMicroPlotLayer that registers no rules. Its constructor
 * only hands the validated type to the ValidationMetadata base.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Minimum;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
  public class RangeMicroPlotLayerValidationMetadata : ValidationMetadata
  {
    /// <summary>
    /// The body is empty, so checks for this type belong here as Add calls.
    /// </summary>
    public RangeMicroPlotLayerValidationMetadata() : base(typeof(RangeMicroPlotLayer))
    { }
  }
}
