/*
 * Ties FormHome to HomeViewMetadata under the label "HOME", adding no members.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Core;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(SYDAFEN.Mobile.UI.Forms.Site.FormHome), "HOME")]
    public class FormHomeMetadata : HomeViewMetadata
    {
    }
}
