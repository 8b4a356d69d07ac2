/*
 * Ties the CtrlSuccessionHistoryNaturalDisturbance control to its own key string and takes
 * everything else from SuccessionHistoryNaturalDisturbanceViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    /// <summary>
    /// The key is given here as a literal string and does not follow the control's class name.
    /// </summary>
    [ViewMetadata(typeof(CtrlSuccessionHistoryNaturalDisturbance), "Succession Additional Natural Disturbance")]
    public class CtrlSuccessionHistoryNaturalDisturbanceMetadata : SuccessionHistoryNaturalDisturbanceViewMetadata
    {
        public CtrlSuccessionHistoryNaturalDisturbanceMetadata()
        {
        }
    }
}
