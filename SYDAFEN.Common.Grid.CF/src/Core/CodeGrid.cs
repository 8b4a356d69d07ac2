/*
 * Metadata grid view over a notifiable collection of Code items, with no added behaviour.
 */
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Lookup;

namespace SYDAFEN.Common.Grid.Core
{
    public class CodeGrid : MetadataGridView<NotifiableCollection<Code>, Code>
    {
    }
}
