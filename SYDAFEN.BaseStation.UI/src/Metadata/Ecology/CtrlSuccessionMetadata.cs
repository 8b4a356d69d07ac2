/*
 * Ties the CtrlSuccession control to the key Succession and inherits all its metadata from
 * SuccessionVmViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(CtrlSuccession), "Succession")]
    public class CtrlSuccessionMetadata : SuccessionVmViewMetadata
    {
        /// <summary>
        /// The constructor sets nothing beyond what the base constructor does.
        /// </summary>
        public CtrlSuccessionMetadata()
        {
        }
    }
}
