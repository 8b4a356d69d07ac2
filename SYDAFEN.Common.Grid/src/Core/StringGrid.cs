/*
 * Metadata grid view over a plain Collection of StringObject rows; adds no behavior.
 */
using System.Collections.ObjectModel;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.ViewModel.Utility;

namespace SYDAFEN.Common.Grid.Core
{
    public class StringGrid : MetadataGridView<Collection<StringObject>, StringObject>
    {

    }
}
