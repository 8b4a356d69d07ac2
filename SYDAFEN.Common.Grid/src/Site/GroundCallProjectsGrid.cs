/*
 * Shows GroundCallProject items from a notifiable collection through the MetadataGridView base,
 * adding no members of its own.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.BaseStation.Grid.Core;

namespace SYDAFEN.Common.Grid.Site
{
    public class GroundCallProjectsGrid:SYDAFEN.BaseStation.Grid.Core.MetadataGridView<SYDAFEN.Common.Utility.Containers.NotifiableCollection<GroundCallProject>, GroundCallProject>
    {

    }
}
