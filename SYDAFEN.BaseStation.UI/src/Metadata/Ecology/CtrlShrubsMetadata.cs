/*
 * Pairs the CtrlShrubs control with the display name Shrubs; all members are inherited from
 * ShrubsViewMetadata.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadataAttribute(typeof(CtrlShrubs),"Shrubs")]
    public class CtrlShrubsMetadata : ShrubsViewMetadata
    {
    }
}
