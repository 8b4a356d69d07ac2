/*
 * Registers FormTreeAndShrub under the view name "Tree And Shrub" and gives its base metadata a
 * title, a saving-progress message and a save-failure message.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Metadata.Ecology
{
    /// <summary>
    /// Metadata that specifies the properties of the FormTreeAndShrub
    /// </summary>
    [ViewMetadata(typeof(FormTreeAndShrub), "Tree And Shrub")]
    public class FormTreeAndShrubMetadata : HamTasViewMetadata
    {
        public FormTreeAndShrubMetadata()
            : base("Tree and Shrubs", "Saving Tree and Shrubs...", "Unable to save tree and shrubs.")
        {
        }
    }
}
