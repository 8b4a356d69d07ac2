/*
 * Pairs the CtrlSuccessionHistory control with its attribute display name; every member is
 * inherited from SuccessionHistoryViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(CtrlSuccessionHistory), "Succession History")]
    public class CtrlSuccessionHistoryMetadata : SuccessionHistoryViewMetadata
    {
    }
}
