/*
 * Ties FormStemMap to StemMapViewMetadata under the attribute's label; the class adds no members.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Tool
{
    [ViewMetadata(typeof(SYDAFEN.Mobile.UI.Forms.Tool.FormStemMap), "Stem Map")]
    public class FormStemMapMetadata : StemMapViewMetadata
    {
    }
}
