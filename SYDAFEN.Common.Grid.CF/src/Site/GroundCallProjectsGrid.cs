/*
 * Metadata grid view over a notifiable collection of ground call projects, adding no behaviour.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Common.Grid.Site
{
    public class GroundCallProjectsGrid : MetadataGridView<NotifiableCollection<GroundCallProject>, GroundCallProject>
    {
    }
}
