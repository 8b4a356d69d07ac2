/*
 * Declares the metadata for the CtrlHomeNfi control under the key HOMENFI and adds nothing to the
 * inherited HomeViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.Common.Processor.View.Metadata.View.Core;

namespace SYDAFEN.BaseStation.UI.Metadata.Core
{
    [ViewMetadata(typeof(CtrlHomeNfi), "HOMENFI")]
    public class CtrlHomeNfiMetadata : HomeViewMetadata
    {
        /// <summary>
        /// The empty constructor sets nothing beyond what the base constructor does.
        /// </summary>
        public CtrlHomeNfiMetadata()
        { }
    }
}
