/*
 * Names a vegetative plot item by its plot measurement's type and its sequence number. The full
 * name adds the current site identifier in front.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.UI.Displays.ViewModel.Ecology
{
  public class VegetativePlotItemVmDisplay : Display<VegetativePlotItemVm>
  {
    public VegetativePlotItemVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string FullName(ISelfTracking instance)
    {
      // The result looks like "Site <identifier>, Tree & Shrub #2", with the identifier read from
      // the global domain metadata.
      return string.Format("Site {0}, {1}", DataGlobal.DomainMetadata.SiteIdentifier, Name(instance));
    }

    public override string Name(ISelfTracking instance)
    {
      var vegetativePlotItemVm = (VegetativePlotItemVm)instance;
      // The measurement is fetched on every call by the item's PlotMeasurementId.
      var plotMeasurement = DomainProcessor.PlotMeasurement(vegetativePlotItemVm.PlotMeasurementId);
      // Only the TAS measurement type is labelled "Tree & Shrub"; every other type falls to "Herb
      // & Moss".
      return string.Format("{0} #{1}", ((plotMeasurement.MeasurementType == PlotMeasurementType.TAS) ? "Tree & Shrub" : "Herb & Moss"),
        vegetativePlotItemVm.SequenceNumber);
    }
  }
}
