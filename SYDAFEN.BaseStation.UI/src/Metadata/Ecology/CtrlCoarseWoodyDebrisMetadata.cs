/*
 * Pairs the CtrlCoarseWoodyDebris control type with the display name in its attribute; every
 * member comes from CoarseWoodyDebrisViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(CtrlCoarseWoodyDebris), "Coarse Woody Debris")]
    public class CtrlCoarseWoodyDebrisMetadata : CoarseWoodyDebrisViewMetadata
    {
    }
}
