/*
 * Ties FormWalkThruList to WalkThruVmListViewMetadata under the attribute's label; the class adds
 * no members.
 */
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;

namespace SYDAFEN.Mobile.UI.Metadata.Site
{
    [ViewMetadata(typeof(SYDAFEN.Mobile.UI.Forms.Site.FormWalkThruList), "Walk Thru List")]
    public class FormWalkThruListMetadata : WalkThruVmListViewMetadata
    {
    }
}
