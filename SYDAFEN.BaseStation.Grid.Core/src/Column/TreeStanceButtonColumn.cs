/*
 * Code button column for stance values. Codes, hot keys and tool tips load exactly as in the base.
 */
using SYDAFEN.BaseStation.Grid.Core.Cell;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Grid.Core.Column
{
    public class TreeStanceButtonColumn : CodeButtonColumn
    {
        public TreeStanceButtonColumn(IToolTipChange toolTipChange, IMetadataLookupCache lookupCache, ColumnMetadata columnMetadata)
            : base(toolTipChange, lookupCache, columnMetadata)
        {
            // Must run after the base constructor, which installs a CodeButtonCell template; this
            // replaces it.
            CellTemplate = new TreeStanceButtonCell();
        }
    }
}
