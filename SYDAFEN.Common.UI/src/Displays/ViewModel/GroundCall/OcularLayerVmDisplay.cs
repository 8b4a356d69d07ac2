/*
 * Names an ocular layer view model as the base name followed by its layer code, with "?" shown
 * while the code is not yet filled in.
 */
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;

namespace SYDAFEN.Common.UI.Displays.ViewModel.GroundCall
{
  public class OcularLayerVmDisplay : Display<OcularLayerVm>
  {
    public OcularLayerVmDisplay(IClassMetadataProvider classMetadataProvider)
      : base(classMetadataProvider)
    {
    }

    public override string Name(ISelfTracking instance)
    {
      var ocularLayer = ((OcularLayerVm)instance);
      // A null, empty or blank Code shows as "?", so the name never ends in a blank.
      return string.Format("{0} {1}", base.Name(instance), ocularLayer.Code.IsNullOrWhiteSpace() ? 
        "?" : ocularLayer.Code);
    }
  }
}
