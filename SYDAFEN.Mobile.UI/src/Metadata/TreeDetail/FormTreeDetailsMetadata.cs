/*
 * Ties FormTreeDetails to TreeDetailsViewMetadata under the attribute's label; the class adds no
 * members.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;

namespace SYDAFEN.Mobile.UI.Metadata.TreeDetail
{
    [ViewMetadata(typeof(SYDAFEN.Mobile.UI.Forms.TreeDetail.FormTreeDetails), "Tree Details")]
    public class FormTreeDetailsMetadata : TreeDetailsViewMetadata
    {
    }
}
