/*
 * Registers FormHerbAndMoss under the label "Herb And Moss" and hands HamTasViewMetadata three
 * fixed display texts for it.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.Mobile.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(SYDAFEN.Mobile.UI.Forms.Ecology.FormHerbAndMoss), "Herb And Moss")]
    public class FormHerbAndMossMetadata : HamTasViewMetadata
    {
        public FormHerbAndMossMetadata() : base("Herb and Moss", "Saving Herb and Moss...", "Unable to save herb and moss.") { }
    }
}
