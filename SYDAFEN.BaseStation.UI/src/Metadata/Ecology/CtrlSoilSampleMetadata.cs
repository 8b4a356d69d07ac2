/*
 * Pairs the CtrlSoilSample control with the display name Soil Sample, adding no members beyond
 * SoilSampleViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(CtrlSoilSample), "Soil Sample")]
    public class CtrlSoilSampleMetadata : SoilSampleViewMetadata
    {
    }
}
