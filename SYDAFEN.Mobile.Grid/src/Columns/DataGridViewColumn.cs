/*
 * Holds one grid column's layout and editing state, starting from a copy of its ColumnMetadata.
 * The constructor maps the metadata onto a default cell style and the column's display properties.
 * Location, Bounds, the effective Width and the control offsets are computed on first use and
 * cached. OnDisposing clears these caches. Subclasses call InitializeControl to attach a hidden
 * editing control to the data panel. The offset and location methods use that control's size to
 * place it inside a cell.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Controls;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Panels;
using SYDAFEN.Mobile.Grid.Row;
using DataGridView = SYDAFEN.Mobile.Grid.Core.DataGridView;
using DataGridViewCellStyle = SYDAFEN.Mobile.Grid.Cells.DataGridViewCellStyle;
using DataGridViewColumnHeaderCell = SYDAFEN.Mobile.Grid.Cells.DataGridViewColumnHeaderCell;
using DataGridViewRow = SYDAFEN.Mobile.Grid.Row.DataGridViewRow;
using IDataGridViewEditingControl = SYDAFEN.Mobile.Grid.Controls.IDataGridViewEditingControl;

namespace SYDAFEN.Mobile.Grid.Columns {
	public class DataGridViewColumn : ColumnMetadata {
		private Nullable<int> _controlXOffSet;
		private Nullable<int> _controlYOffSet;
		/// <summary>
		/// Along with _width and _widthBounds, this is filled lazily and reset to null in
		/// OnDisposing.
		/// </summary>
		private Nullable<Point> _location;
		private Nullable<int> _width;
		private Range _widthBounds;

		public DataGridViewColumn( ColumnMetadata columnMetadata, DataPanel dataPanel, HeaderPanel headerPanel,
		                           DataGridView dataGridView )
			: base( columnMetadata ) {
			DataPanel          = dataPanel;
			HeaderPanel        = headerPanel;
			DataGridView       = dataGridView;
			DefaultCellStyle   = new DataGridViewCellStyle( this, null );
			DefaultCellStyle.Font      = columnMetadata.Font;
			DefaultCellStyle.BackColor = columnMetadata.BackColor;
			DefaultCellStyle.ForeColor = columnMetadata.ForeColor;
			DefaultCellStyle.Alignment = columnMetadata.Alignment;
			Metadata           = columnMetadata;
			BackColor          = Theme.BackColor;
			Name               = columnMetadata.Name;
			HeaderText         = columnMetadata.Label;
			DataPropertyName   = columnMetadata.Property;
			Frozen             = columnMetadata.IsFrozen;
			Visible            = columnMetadata.IsVisible;
			if( columnMetadata.HasRightHandBorder ) {
				// A right-hand border widens the column divider to 6 pixels.
				DividerWidth = 6;
			}
			// The format is copied only when present, so an empty one leaves the style's own
			// default in place.
			if( !string.IsNullOrEmpty( columnMetadata.Format ) ) {
				DefaultCellStyle.Format = columnMetadata.Format;
			}
		}

		public Range Bounds {
			get {
				// Built from X and Width on first read and kept until OnDisposing clears it, so
				// later changes to X or Width do not show here.
				return _widthBounds ?? ( _widthBounds = new Range( X, Width ) );
			}
		}

		public Control Control { get; set; }
		public DataGridView DataGridView { get; set; }
		public DataPanel DataPanel { get; set; }
		public string DataPropertyName { get; set; }
		public virtual DataGridViewCellStyle DefaultCellStyle { get; set; }
		public bool Frozen { get; set; }
		public DataGridViewColumnHeaderCell HeaderCell { get; set; }
		public HeaderPanel HeaderPanel { get; set; }
		public string HeaderText { get; set; }

		public bool IsInView {
			get {
				// Returns false when the panel or its list of view columns is missing; otherwise
				// the column is matched by Index.
				return ( null != DataPanel ) && ( null != DataPanel.ViewColumns )
				       && DataPanel.ViewColumns.Any( col => col.Index == Index );
			}
		}

		public Point Location {
			get {
				return _location ?? ( _location = new Point( X, 0 ) ).Value;
			}
		}

		public ColumnMetadata Metadata { get; set; }
		public int PanelColumnIndex { get; set; }

		public int ViewX {
			get {
				// This is the column's position relative to the header panel's scrolled origin.
				// For example, X 300 with a view origin of 120 gives 180.
				return X - HeaderPanel.ViewOrigin.X;
			}
		}

		public bool Visible { get; set; }

		public int Width {
			get {
				// An explicitly set width wins, then the metadata width, then the theme default.
				return _width ?? ( base.Width ?? Theme.CELL_WIDTH );
			}
			set {
				_width = value;
			}
		}

		public int X { get; set; }

		public int ControlXOffSet( HorizontalAlignment? alignment ) {
			// The first result is cached and returned on later calls. For a column of width 100
			// and a control of width 60, Center gives 20, Left gives 0, and any other alignment
			// gives 38, which leaves a 2-pixel right margin.
			return _controlXOffSet ?? ( _controlXOffSet =
			                            ( alignment == HorizontalAlignment.Center )
			                            	? ( ( Width - Control.Width ) / 2 )
			                            	: ( ( alignment == HorizontalAlignment.Left ) ? 0 : Width - Control.Width - 2 ) ).Value;
		}

		public int ControlYOffSet( DataGridViewRow row) {
			// Only rows of height 35 use the cached value. Other heights are centred each time,
			// for example a 35-pixel row with a 25-pixel control gives 5.
			if( (row.Height==35)) {
				return _controlYOffSet ?? ( _controlYOffSet = ( row.Height - Control.Height ) / 2 ).Value;
			}
			return (row.Height - Control.Height) / 2;
		}

		/// <summary>
		/// The control must implement IDataGridViewEditingControl, because the result of the cast
		/// is used without a null check. The tab index is 100 plus the metadata index. The control
		/// stays hidden and cannot take tab focus until the grid shows it.
		/// </summary>
		protected void InitializeControl( Control ctrl, DataGridView dataGridView, int width, int height, Font font ) {
			Control = ctrl;
			( ctrl as IDataGridViewEditingControl ).EditingControlDataGridView = dataGridView;
			Control.Visible              = false;
			Control.TabIndex             = 100 + Metadata.Index;
			Control.TabStop              = false;
			Control.Parent               = DataPanel;
			Control.Size                 = new Size( width, height );
			Control.BackColor            = Theme.SelectedBackColor;
			Control.ForeColor            = Theme.ReverseForeColor;
			Control.Font                 = font;
			Control.Visible              = false;
		}

		protected override void OnDisposing() {
			// free other state (managed objects).
			if( null != Control ) {
				( ( IBind ) Control ).UnBind();
				Control.Dispose();
				Control = null;
			}
			DataGridView     = null;
			_location        = null;
			_width           = null;
			_widthBounds     = null;
		}

		// x - Viewable Column X
		public Point ViewLocation( DataGridViewColumn origin ) {
			Point newLocation = Location;
			return new Point( newLocation.X - origin.Location.X, 0 );
		}
	}
}
