/*
 * Declares list validation metadata for an IdSelfTrackingCollection of OcularLayer, and adds no
 * rules of its own.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
  public class LayerListValidationMetadata : ListValidationMetadata
  {
    public LayerListValidationMetadata() : base(typeof(IdSelfTrackingCollection<OcularLayer>)) { }
  }
}
