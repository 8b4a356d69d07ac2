/*
 * Pairs CtrlRangeMeasurementVri with its attribute display name, inheriting everything from
 * RangeMeasurementViewMetadata just as the Nfi variant does.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(CtrlRangeMeasurementVri), "Range Neasurement Vri")]
    public class CtrlRangeMeasurementVriMetadata : RangeMeasurementViewMetadata
    {
    }
}
