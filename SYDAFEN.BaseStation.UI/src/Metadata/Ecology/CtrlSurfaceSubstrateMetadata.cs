/*
 * Pairs the CtrlSurfaceSubstrates control with the display name Surface Substrate; all members
 * come from SurfaceSubstrateViewMetadata unchanged.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadataAttribute(typeof(CtrlSurfaceSubstrates), "Surface Substrate")]
    public class CtrlSurfaceSubstrateMetadata : SurfaceSubstrateViewMetadata
    {
    }
}
