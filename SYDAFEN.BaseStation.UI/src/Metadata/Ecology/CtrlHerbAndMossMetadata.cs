/*
 * Pairs CtrlHerbAndMoss with a display name and reuses HamTasViewMetadata, giving its constructor
 * a title plus the saving and failure texts for herb and moss.
 */
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.BaseStation.UI.Metadata.Ecology
{
    [ViewMetadataAttribute(typeof(CtrlHerbAndMoss), "Herb And Moss")]
    public class CtrlHerbAndMossMetadata : HamTasViewMetadata
    {
        public CtrlHerbAndMossMetadata() : base("Herb and Moss", "Saving Herb and Moss...", "Unable to save herb and moss.") { }
    }
}
