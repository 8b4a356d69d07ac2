/*
 * Builds a code button column through its base. For an enabled, visible column it then swaps the
 * base's control for a DataGridViewTreeStanceButton tied to the same metadata and grid. The new
 * button is sized from the column's width, or the theme's cell width, and the grid's row height.
 */
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Mobile.Grid.Controls;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Panels;

namespace SYDAFEN.Mobile.Grid.Columns {
	public class TreeStanceButtonColumn : CodeButtonColumn {

		public TreeStanceButtonColumn(IToolTipChange toolTipChange, IMetadataLookupCache lookupCache, ColumnMetadata columnMetadata,
		                         DataPanel dataPanel, HeaderPanel headerPanel, DataGridView dataGridView ) 
			:base( toolTipChange, lookupCache, columnMetadata, dataPanel, headerPanel, dataGridView ){
			// Swaps the code button the base built (for enabled, visible columns) for a tree-stance button.
			if( Enabled && IsVisible ) {
				// The base's control is disposed before the field is cleared. A disabled or hidden
				// column keeps whatever control the base made.
				Control.Dispose();
				Control = null;
				// Starts hidden; the grid shows it over the current cell in BeginEdit or
				// ShowCurrentCell.
				var button = new DataGridViewTreeStanceButton { Visible = false };
				button.SetMetadata( columnMetadata );
				button.EditingControlDataGridView = dataGridView;
				// When the metadata gives no width, Theme.CELL_WIDTH is used. The height always
				// comes from the grid's current RowHeight.
				InitializeControl( button, dataGridView,
				                   columnMetadata.Width ?? Theme.CELL_WIDTH, dataGridView.RowHeight, columnMetadata.Font );
			}
		}
	}
}
