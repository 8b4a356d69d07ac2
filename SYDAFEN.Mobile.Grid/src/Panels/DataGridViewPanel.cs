/*
 * Abstract base for a grid panel that paints a set of cells. Initialize ties the panel to its grid
 * and column list. The Paint handler subscribed in the constructor calls PaintPanel, which hands
 * each entry of ViewCells to the subclass's PaintCell. Row state such as FirstViewRow and ViewRows
 * lives on the grid, so every panel of the grid shares it. The scroll service is resolved lazily
 * from the injector, and Dispose disposes the columns and drops the panel's references.
 */
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Mobile.Grid.EventAggregator.Scrolling;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Panels;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Mobile.Grid.Panels
{
	using SYDAFEN.Mobile.Grid.Cells;
	using SYDAFEN.Mobile.Grid.Columns;
	using SYDAFEN.Mobile.Grid.Core;
	using SYDAFEN.Mobile.Grid.Row;

	public abstract class DataGridViewPanel : BasePanel
	{
		#region Fields

		protected IScroll _Scroll;
        /// <summary>
        /// Cached on first read. Later changes to the list or a new Columns value leave it
        /// unchanged until Dispose clears it.
        /// </summary>
        private int? _columnCount;
        private IList<DataGridViewColumn> _columns;
        private List<DataGridViewCell> _viewCells;

		#endregion

		#region Constructors Destructors

		protected DataGridViewPanel()
		{
			BackColor = Theme.BackColor;
			Paint += OnPaint;
		}

		#endregion

		#region Properties

        public int ColumnCount
        {
            get { return ( _columnCount ?? ( _columnCount = _columns.Count ) ).Value; }
        }

        public IList<DataGridViewColumn> Columns
        {
            get
            {
                // Lazily creates a collection tied to the grid when no list has been set.
                return _columns ?? ( _columns = new DataGridViewColumnCollection( DataGridView ) );
            }

            set
            {   
                _columns = value;
            }
        }

		protected DataGridView DataGridView { get; set; }

		public int EditableColumnCount { get; set; }

		public List<DataGridViewColumn> EditableColumns { get; set; }

		protected DataGridViewRow FirstViewRow
		{
			get
			{
				// Stored on the grid, so setting it here moves the first visible row for every
				// panel.
				return DataGridView.FirstViewRow;
			}

			set
			{
				DataGridView.FirstViewRow = value;
			}
		}

		public int MaxViewColumIndex { get; protected set; }

		public int MinViewColumIndex { get; protected set; }

		protected DataGridViewRowCollection Rows
		{
			get
			{
				return DataGridView.Rows;
			}
		}

		protected IScroll ScrollChange
		{
			get
			{
				// Resolved on first use and kept. Dispose clears it.
				return _Scroll ?? (_Scroll = Injector.Resolve<IScroll>());
			}
		}

        public List<DataGridViewCell> ViewCells
		{
			get
			{
				return _viewCells ?? ( _viewCells = new List<DataGridViewCell>() );
			}
		}

		public virtual int ViewColumnCount { get; set; }

        public List<DataGridViewColumn> ViewColumns { get; set; }

        public virtual DataGridViewCell ViewOrigin { get; set; }

		public int ViewRowCount
		{
			get
			{
				// The count comes from the grid, not from this panel's height.
				return DataGridView.MaxNumRowsInView;
			}
		}

        public List<DataGridViewRow> ViewRows
		{
			get
			{
				return DataGridView.ViewRows;
			}

			set
			{
				DataGridView.ViewRows = value;
			}
		}

		#endregion

		#region Methods
        
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (Columns != null)
                {
                    // The list set by Initialize is the caller's own object, so clearing it here
                    // empties it for every holder.
                    Columns.ForEach(col => col.Dispose());
                    Columns.Clear();
                    Columns = null;
                    if (_viewCells != null)
                    {
                        _viewCells.Clear();
                        _viewCells = null;
                    }
                    _columnCount = null;
                }
                _Scroll = null;
                DataGridView = null;
                if (ViewColumns != null)
                {
                    ViewColumns.Clear();
                    ViewColumns = null;
                }
            }
            base.Dispose( disposing );
        }

        protected virtual void DrawEmptyCell( Point offset, DataGridViewCell cell, Graphics graphics, Color foreColor, Color backColor )
		{
			// Example: offset (10,20) and a 50 by 30 cell give a bottom border at y 49 from x 10
			// to 60, and a right border at x 59 from y 20 to 50.
			var rectangle = new Rectangle( offset.X, offset.Y, cell.Width, cell.Height );
            
			graphics.FillRectangle( DataGridView.BackgroundBrushes[backColor], rectangle );

			var intY = offset.Y + cell.Height - 1;
			graphics.DrawLine( DataGridView.BorderPen, offset.X, intY, offset.X + cell.Width, intY );

			var intX = offset.X + cell.Width - 1;
			graphics.DrawLine( DataGridView.BorderPen, intX, offset.Y, intX, offset.Y + cell.Height );

			if( cell.OwningColumn.HasRightHandBorder )
			{
				// The divider is drawn over the same right border line.
				graphics.DrawLine( DataGridView.DividerPen, intX, offset.Y, intX, offset.Y + cell.Height );
			}
		}

        public virtual void Initialize(DataGridView dataGridView, IList<DataGridViewColumn> columns)
        {
            // Stores the given list itself as Columns and makes the panel visible.
            DataGridView = dataGridView;
            Columns = columns;
            Visible = true;
        }

	    public virtual void OnLoad()
		{
		}

		protected virtual void OnPaint( object sender, PaintEventArgs e )
		{
			PaintPanel( e );
		}
        
        protected abstract void PaintCell(DataGridViewCell cell, PaintEventArgs e);

	    protected virtual void PaintPanel( PaintEventArgs e )
		{
		    // Only cells in ViewCells are painted. A cell missing from that list is not drawn.
		    ViewCells.ForEach( cell =>
		       PaintCell( cell, e )
		     );
		}

		#endregion
	}
}
