using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using System.Diagnostics.CodeAnalysis;

namespace SYDAFEN.Common.UI.Displays.ViewModel.GroundCall
{
    /// <summary>
    /// Data Dictionary display formatting methods for the <see cref="OcularLayerVm" /> class.
    /// </summary>
    public class OcularLayerVmDisplay : Display<OcularLayerVm>
    {
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "Inherited classes may need this property.")]
        public OcularLayerVmDisplay(IClassMetadataProvider classMetadataProvider) :
            base(classMetadataProvider)
        {
        }

        /// <summary>
        /// Builds a short description of this class.
        /// </summary>
        /// <param name="instance">The Domain Object to name.</param>
        /// <returns>Returns the short description of this class.</returns>
        public override string Name(ISelfTracking instance)
        {
            var stratum = (OcularLayerVm)instance;
            // A blank or whitespace code is shown as "?" so the layer still gets a readable name,
            // for example "Layer ?" where "Layer" comes from the base name.
            var name = string.Format("{0} {1}", base.Name(instance), stratum.Code.IsNullOrWhiteSpace() ? "?" : stratum.Code);
            return name;
        }
    }
}
