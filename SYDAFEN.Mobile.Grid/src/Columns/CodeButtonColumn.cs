/*
 * Represents a grid column whose cells are edited through a code button, with its choices taken
 * from a metadata lookup cache. The constructor builds a hidden DataGridViewCodeButton and loads
 * the codes and hot keys only for enabled, visible columns. Descriptions and Values are built
 * lazily from Codes and cached. The Codes setter and SetNullable clear both caches so the next
 * read rebuilds them from the current list. SetToolTip sends the text for one code to the shared
 * tool-tip channel.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Mobile.Grid.Controls;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Panels;

namespace SYDAFEN.Mobile.Grid.Columns {
	public class CodeButtonColumn : DataGridViewColumn {
		private readonly IToolTip _toolTip;
		/// <summary>
		/// Receives the tool-tip text that SetToolTip builds; it is supplied by the caller.
		/// </summary>
		private readonly IToolTipChange _toolTipChange;
		private List<Code> _codes;
		private IEnumerable<string> _descriptions;
		private IEnumerable<string> _values;
		/// <summary>
		/// Kept so that SetNullable can run the lookup again with the changed metadata.
		/// </summary>
		private readonly IMetadataLookupCache _lookupCache;


		public CodeButtonColumn( IToolTipChange toolTipChange, IMetadataLookupCache lookupCache, ColumnMetadata columnMetadata,
		                         DataPanel dataPanel, HeaderPanel headerPanel, DataGridView dataGridView )
			: base( columnMetadata, dataPanel, headerPanel, dataGridView ) {
			_toolTipChange       = toolTipChange;
			_toolTip             = new SimpleCodeToolTip();
			_lookupCache       = lookupCache;

			// Columns that are disabled or hidden get no button and no lookup, so Codes,
			// LookupCodes and HotKeyMap stay null for them.
			if( Enabled && IsVisible ) {
				var button = new DataGridViewCodeButton { Visible = false };
				button.SetMetadata( columnMetadata );
				button.EditingControlDataGridView = dataGridView;
				InitializeControl( button, dataGridView,
				                   columnMetadata.Width ?? Theme.CELL_WIDTH, dataGridView.RowHeight, columnMetadata.Font );
				LookupCodes = lookupCache.Lookup( columnMetadata );
				_codes      = LookupCodes.Codes;
				HotKeyMap   = LookupCodes.HotKeyMap;
			}
		}

		public virtual List<Code> Codes {
			get {
				return _codes;
			}
			// Setting a new list clears both cached projections, so Descriptions and Values are
			// built again from this list.
			set {
				_codes       = value;
				_descriptions = null;
				_values       = null;
			}
		}

		public IEnumerable<string> Descriptions {
			get {
				// The LINQ query is created on first read and kept until it is cleared. Codes must
				// be non-null here, because Select throws on a null source.
				return _descriptions ?? ( _descriptions = Codes.Select( code => code.Description ) );
			}
		}

		public IDictionary<char, int> HotKeyMap { get; set; }
		public LookupCodes LookupCodes { get; set; }

		public IEnumerable<string> Values {
			get {
				return _values ?? ( _values = Codes.Select( code => code.Value ) );
			}
		}

		public void SetToolTip( Code code ) {
			// The text is built from the column's LookupSource and the given code, then pushed
			// through the tool-tip channel.
			_toolTipChange.Set( _toolTip.Text( LookupSource, code ) );
		}

		/// <summary>
		/// Looks the codes up again because the nullable flag changes the lookup result, and clears
		/// the cached descriptions and values. The button takes the metadata where the constructor
		/// made one (enabled, visible columns).
		/// </summary>
		public void SetNullable( bool flag ) {
			Metadata.IsNullable = flag;
			LookupCodes         = _lookupCache.Lookup( Metadata );
			_codes              = LookupCodes.Codes;
			HotKeyMap           = LookupCodes.HotKeyMap;
			_descriptions       = null;
			_values             = null;
			if( Enabled && IsVisible ) {
				( Control as DataGridViewCodeButton ).SetMetadata( Metadata );
			}
		}
	}
}
