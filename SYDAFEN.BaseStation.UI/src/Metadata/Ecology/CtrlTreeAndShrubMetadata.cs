/*
 * Pairs CtrlTreeAndShrub with a display name and reuses HamTasViewMetadata, the herb-and-moss
 * base, passing it a title plus saving and failure texts for trees and shrubs.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadataAttribute(typeof(CtrlTreeAndShrub), "Tree And Shrub")]
    public class CtrlTreeAndShrubMetadata : HamTasViewMetadata
    {
        public CtrlTreeAndShrubMetadata() : base("Tree and Shrubs", "Saving Tree and Shrubs...", "Unable to save tree and shrubs.") { }
    }
}
