/*
 * Pairs CtrlRangeMeasurementNfi with its attribute display name; all members come from
 * RangeMeasurementViewMetadata, the same base as the Vri variant.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(CtrlRangeMeasurementNfi), "Range Neasurement Nfi")]
    public class CtrlRangeMeasurementNfiMetadata : RangeMeasurementViewMetadata
    {
    }
}
