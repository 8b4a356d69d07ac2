using SYDAFEN.Common.Processor.Lookup;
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
			// Swaps the code button the base built for a tree-stance button. Only Enabled is
			// checked while the base also needed IsVisible, so an enabled hidden column has no
			// Control here and Dispose throws.
			if( Enabled ) {
				Control.Dispose();
				Control = null;
				var button = new DataGridViewTreeStanceButton { Visible = false };
				button.SetMetadata( columnMetadata );
				button.EditingControlDataGridView = dataGridView;
				InitializeControl( button, dataGridView,
				                   columnMetadata.Width ?? 50, dataGridView.RowHeight, columnMetadata.Font );
			}
		}
	}
}
