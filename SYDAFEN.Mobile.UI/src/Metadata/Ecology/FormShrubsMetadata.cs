/*
 * Links the FormShrubs view to the "Shrubs" name through ViewMetadata, inheriting every setting
 * from ShrubsViewMetadata.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Mobile.UI.Forms.Ecology;

namespace SYDAFEN.Mobile.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(FormShrubs), "Shrubs")]
    public class FormShrubsMetadata : ShrubsViewMetadata
    {
        public FormShrubsMetadata()
        {
        }
    }
}
