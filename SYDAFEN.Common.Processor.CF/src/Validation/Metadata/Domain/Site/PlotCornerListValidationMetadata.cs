/*
 * Declares list validation metadata for an IdSelfTrackingCollection of PlotCorner, and adds no
 * rules of its own.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
  public class PlotCornerListValidationMetadata : ListValidationMetadata
  {
    public PlotCornerListValidationMetadata() : base(typeof(IdSelfTrackingCollection<PlotCorner>)) { }
  }
}
