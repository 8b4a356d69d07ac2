/*
 * Declares list validation metadata for an IdSelfTrackingCollection of VegetativePlotItem, and
 * registers no rules of its own beyond the ListValidationMetadata base.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
  public class VegetativePlotItemListValidationMetadata : ListValidationMetadata
  {
    public VegetativePlotItemListValidationMetadata() : base(typeof(IdSelfTrackingCollection<VegetativePlotItem>)) { }
  }
}
