/*
 * Ties FormSiteClassification to SiteClassificationViewMetadata under the attribute's label; the
 * class adds no members.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;

namespace SYDAFEN.Mobile.UI.Metadata.Ecology
{
    [ViewMetadata(typeof(SYDAFEN.Mobile.UI.Forms.Ecology.FormSiteClassification), "Site Classification")]
    public class FormSiteClassificationMetadata : SiteClassificationViewMetadata
    {
    }
}
