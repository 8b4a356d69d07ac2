/*
 * A grid cell that keeps its value and cached display text. It takes its geometry, visibility and
 * read-only state from its owning column, row and grid, and it drives the column's shared editing
 * control. On enter it can bind that control to the row's item, place it and show it on a later
 * message, while snapshotting the value for undo. On leave it pushes an undo record if the value
 * differs from that snapshot. Setting Value marks the cell dirty, refreshes its text, repaints it
 * and raises CellValueChanged through the grid's BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Mobile.Grid.Cells
{
	using SYDAFEN.Mobile.Grid.Columns;
	using SYDAFEN.Mobile.Grid.Core;
	using SYDAFEN.Mobile.Grid.Events.Arguments;
	using SYDAFEN.Mobile.Grid.Panels;
	using SYDAFEN.Mobile.Grid.Row;

	public class DataGridViewCell : Disposable
	{
		#region Fields

		/// <summary>
		/// Cached display text. When null, Text falls back to the formatted value.
		/// </summary>
		protected string _Text;

		/// <summary>
		/// Value captured on enter. OnLeave compares it with Value to decide whether to push an
		/// undo record.
		/// </summary>
		protected object _UndoValue;

		protected object _Value;

		/// <summary>
		/// The cell's own flag. ReadOnly also reports true when the grid, row or column is
		/// read-only.
		/// </summary>
		private bool _readOnly;

		#endregion

		#region Constructors Destructors

		/// <summary>
		/// Builds a cell with no row and copies the column's back and fore colors into its style.
		/// The row overload below leaves those colors to the style.
		/// </summary>
		protected DataGridViewCell( DataGridViewColumn owningColumn, DataGridViewPanel owningPanel )
		{
			OwningColumn = owningColumn;
			OwningPanel = owningPanel;
			Style = new DataGridViewCellStyle( owningColumn, this );
			Style.BackColor = owningColumn.BackColor;
			Style.ForeColor = owningColumn.ForeColor;
		}

		protected DataGridViewCell( DataGridViewColumn owningColumn, DataGridViewRow owningRow, DataGridViewPanel owningPanel )
		{
			OwningColumn = owningColumn;
			OwningRow = owningRow;
			OwningPanel = owningPanel;
			Style = new DataGridViewCellStyle( owningColumn, this );
		}

		#endregion

		#region Properties

		public virtual Rectangle CellBounds
		{
			get
			{
				// Uses grid coordinates. ViewBounds gives the same size shifted into the panel's
				// view.
				return new Rectangle( OwningColumn.X, OwningRow.Y, OwningColumn.Width, OwningRow.Height );
			}
		}

		public int ColumnIndex
		{
			get
			{
				return OwningColumn.Index;
			}
		}

		public Control Control
		{
			get
			{
				return OwningColumn.Control;
			}
		}

		protected DataGridViewCell CurrentCell
		{
			get
			{
				return DataGridView.CurrentCell;
			}
		}

		public DataGridView DataGridView
		{
			get
			{
				return OwningColumn.DataGridView;
			}
		}

		public bool Displayed
		{
			get
			{
				// Tests the grid's current cell, not this one. The result is true when a current
				// cell exists and either the frozen or the scrolling panel lists it in ViewCells;
				// a missing panel counts as false.
				return
				(
					(
						( CurrentCell != null ) ? new Func<bool>( () =>
						{
							return
						  (
							  ( ( DataGridView.FrozenPanel != null ) ? (Func<bool>) ( () =>
								{
									return DataGridView.FrozenPanel.ViewCells.Any( cell =>
									{
										return cell == DataGridView.CurrentCell;
									} );
								} ) : ()=>false )() ||
							  ( (DataGridView.ScrollingPanel != null) ? (Func<bool>)(() =>
								{
									return DataGridView.ScrollingPanel.ViewCells.Any(cell =>
									{
										return cell == DataGridView.CurrentCell;
									});
								}) : ()=>false )()
						  );
						} ) : new Func<bool>( () => { return false; } )
					)()
				);
			}
		}

		public object EditedFormattedValue
		{
			get
			{
				return FormattedValue;
			}
		}

		public bool Focused { get; set; }

		public object FormattedValue
		{
			get
			{
				return Format( Value );
			}
		}

		public virtual int Height
		{
			get
			{
				return OwningRow.Height;
			}
		}

		protected bool IsCurrentCell
		{
			get
			{
				// Compares row and column indexes rather than references, so an equivalent cell at
				// the same position also counts.
				return
				(
					(DataGridView.CurrentCell != null) && (this.RowIndex == DataGridView.CurrentCell.RowIndex) && (this.ColumnIndex == DataGridView.CurrentCell.ColumnIndex)
				);
			}
		}

		public bool IsDirty { get; set; }

		public bool IsEditable
		{
			get
			{
				// Assumes the owning panel is a DataPanel. A null EditableCells list means not
				// editable.
				var cells = ( (DataPanel) OwningPanel ).EditableCells;
				return ( cells != null && cells.Any( cell => cell == this ) );
			}
		}

		public bool IsEmpty
		{
			get
			{
				// A cell without a row counts as empty.
				return
				(
					(OwningRow == null) ? true : OwningRow.IsEmpty
				);
			}
		}

		public bool IsFrozen
		{
			get
			{
				return OwningColumn.IsFrozen;
			}
		}

		public bool IsInEditMode
		{
			get
			{
				// The control belongs to the column, so this is true for every cell of the column
				// while the control is visible.
				return ( ( Control != null ) && Control.Visible );
			}
		}

		public bool IsInView
		{
			get
			{
				return OwningColumn.IsInView && OwningRow.IsInView;
			}
		}

		public bool IsScrolling
		{
			get
			{
				return OwningColumn.IsScrolling;
			}
		}

		public DataGridViewColumn OwningColumn { get; set; }

		public DataGridViewPanel OwningPanel { get; set; }

		public DataGridViewRow OwningRow { get; set; }

		public int PanelColumnIndex
		{
			get
			{
				return OwningColumn.PanelColumnIndex;
			}
		}

		public bool ReadOnly
		{
			get
			{
				// The own flag wins outright. Otherwise the cell is read-only when the grid is
				// read-only or disabled, or when its row or column is read-only.
				if ( !_readOnly )
				{
					return
					(
						( DataGridView != null && ( DataGridView.ReadOnly || !DataGridView.Enabled ) )||
						( OwningRow != null && OwningRow.ReadOnly ) ||
						( OwningColumn != null && OwningColumn.ReadOnly )
					);
				}
				else
				{
					return true;
				}
			}
			set
			{
				// Repaints only when the flag actually flips.
				var changed = !( _readOnly == value );
				_readOnly = value;
				if ( changed )
				{
					Invalidate();
				}
			}
		}

		public virtual int RowIndex
		{
			get
			{
				return OwningRow.Index;
			}
		}

		public bool Selected
		{
			get
			{
				return IsInEditMode;
			}

			set
			{ 
				// Only true starts editing. Setting false never ends an edit.
				if ( value != IsInEditMode )
				{
					if ( value )
					{
						DataGridView.BeginEdit( true );
					}
				}
			}
		}

		public DataGridViewCellStyle Style { get; set; }

		public virtual string Text
		{
			get
			{
				return ( _Text ?? FormattedValue.GetString() );
			}

			set
			{ 
				_Text = value;
			}
		}

		public virtual object Value
		{
			get
			{
				return _Value;
			}

			set
			{
				// ValuesAreNotEqual treats a value that formats to the current text as unchanged,
				// so no dirty flag or event is raised.
				if ( ValuesAreNotEqual( _Value, value ) )
				{
					_Value = value;
					IsDirty = true;
					_Text = ( FormattedValue != null ) ? FormattedValue.ToString() : null;
					// The shown control gets the new text only when this cell is read-only, the
					// control is visible on this row, and its text differs.
					if ( this.ReadOnly &&
					     this.Control != null && this.Control.Visible &&
					     this.DataGridView.ControlRowIndex == this.RowIndex &&
					     this.Control.Text != this._Text )
					{
						Control.Text = _Text;
					}
					
					Invalidate();
					
					// Posting through BeginInvoke raises the event after the setter has returned
					// and the grid's message queue runs.
					DataGridView.BeginInvoke(new Action(() =>
					                                    {
					                                    	DataGridView.RaiseCellValueChanged(this);
					                                    }));
				}
			}
		}

		/// <summary>
		/// The value the cell is made with, read from its row's item: not a change, so the cell is not
		/// dirty and raises no CellValueChanged (a grid reports the changes made to a value, not its binding).
		/// </summary>
		internal void SetBoundValue( object value )
		{
			_Value = value;
			_Text = ( FormattedValue != null ) ? FormattedValue.ToString() : null;
		}

		public virtual Rectangle ViewBounds
		{
			get
			{
				return new Rectangle( OwningColumn.ViewX, OwningRow.ViewY, OwningColumn.Width, OwningRow.Height );
			}
		}

		public bool Visible
		{
			get
			{
				return
				(
					OwningColumn.Metadata.IsVisible
				);
			}
		}

		public int Width
		{
			get
			{
				return
				(
					OwningColumn.Width
				);
			}
		}

		public int X
		{
			get
			{
				return OwningColumn.X;
			}
		}

		public virtual int Y
		{
			get
			{
				return OwningRow.Y;
			}
		}

		#endregion

		#region Methods

		public virtual void DrawString( Point offset, Graphics graphics, Color foreColor, HorizontalAlignment? horizontalAlignment )
		{
			// Measures the text, places it by alignment inside the cell, shifts it by the paint
			// offset, and draws with the grid's brush cached for that color.
			var textSize = TextSize( graphics, Style.Font, Text );
			var textRectangle = TextRectangle( textSize, horizontalAlignment );
			textRectangle.X += offset.X;
			textRectangle.Y += offset.Y;
			graphics.DrawString( Text, Style.Font, DataGridView.ForegroundBrushes[foreColor], textRectangle, DataGridView.StringFormat );
		}

		public object Format( object value )
		{
			// Null stays null. Any other value is formatted by the owning column's rules.
			if ( value == null )
			{
				return null;
			}

			return value.FormattedString( OwningColumn );
		}

		public void HandleKeyDown( KeyEventArgs e )
		{
			// The base key hooks are empty, so only subclasses react to these forwarded keys.
			OnKeyDown( e, OwningColumn.Index );
		}

		public void HandleKeyPress( KeyPressEventArgs e )
		{
			OnKeyPress( e, OwningColumn.Index );
		}

		public void HandleKeyUp( KeyEventArgs e )
		{
			OnKeyUp( e, OwningColumn.Index );
		}

		public void Invalidate()
		{
			// Repaints only when both column and row are in view, and then only this cell's area
			// of the panel.
			if ( IsInView )
			{
				OwningPanel.Invalidate( ViewBounds );
			}
		}

		public virtual void OnClick( DataGridViewCellEventArgs e )
		{
			// The flag is raised only around Focus, so focus handlers can tell this focus came
			// from a click.
			DataGridView.GotFocusThroughMouseClick = true;
			DataGridView.Focus();
			DataGridView.GotFocusThroughMouseClick = false;
			
			if( !ReadOnly || !OwningColumn.DataGridView.TurboMode)
			{
				SetCurrentCell( true );
			}
			// CellClick is raised even when a read-only cell in turbo mode is not made current.
			DataGridView.RaiseCellClick( e );
		}

		public void OnControlValidating( object sender, CancelEventArgs e )
		{
			var cellValidating = new DataGridViewCellValidatingEventArgs( this );
			DataGridView.RaiseCellValidating( cellValidating );
			// Copying Cancel back lets a grid handler block the control from losing focus.
			e.Cancel = cellValidating.Cancel;
		}

		protected override void OnDisposing()
		{
			// Unhooked before OwningColumn is cleared, because Control is read through the column.
			if ( Control != null )
			{
				Control.Validating -= OnControlValidating;
			}
			OwningColumn = null;
			OwningPanel = null;
			OwningRow = null;
		}

		public virtual void OnEnter( int rowIndex, bool throughMouse )
		{
			// The edit path needs an editable, visible cell with a bound row item. Otherwise the
			// grid keeps focus.
			if ( Control != null && !ReadOnly && Visible && OwningRow.DataBoundItem != null )
			{
				// During an undo the snapshot is not retaken, so the replayed value does not
				// become the new baseline.
				if ( !DataGridView.Undoing )
				{
					_UndoValue = Value;
				}
				( (IBind) Control ).Bind( OwningRow.DataBoundItem );
				// Removing before adding keeps exactly one subscription however often the cell is
				// entered.
				Control.Validating -= OnControlValidating;
				Control.Validating += OnControlValidating;
				
				SetControlLocation( OwningColumn.Alignment );

				if ( Control != null && IsCurrentCell && _Text != Control.Text )
				{
					// Syncs only when at least one side has visible text: for example, a null
					// _Text and a blank control are left alone. The control then gets the raw
					// value's string, not _Text.
					if ( !StringExtension.IsNullOrWhiteSpace( _Text ) || !StringExtension.IsNullOrWhiteSpace( Control.Text ) )
					{
						Control.Text = _Value.GetString();
					}
				}
				// Showing is posted so it happens after the current message, and it raises
				// EditingControlShowing then.
				Control.BeginInvoke(new Action(SetControlVisible));
			}
			else
			{
				DataGridView.Focus();
			}
			if( ReadOnly )
			{
				Invalidate();
			}
		}

		protected virtual void OnKeyDown( KeyEventArgs e, int rowIndex )
		{
		}

		protected virtual void OnKeyPress( KeyPressEventArgs e, int rowIndex )
		{
		}

		protected virtual void OnKeyUp( KeyEventArgs e, int rowIndex )
		{
		}

		public virtual void OnLeave( int rowIndex )
		{
			if ( IsDirty )
			{
				IsDirty = false;
			}
			// Pushes the entry value with this cell's column and row indexes. Resetting the
			// baseline stops a second leave from pushing the same change again.
			if ( Control != null && !DataGridView.Undoing && ValuesAreNotEqual( _UndoValue, Value ) )
			{
				DataGridView.IUndo.Push( new UndoData()
				                         {
				                         	Undo = DataGridView,
				                         	Value = _UndoValue,
                                            DgvCell = new DgvCell( ) { ColumnIndex = ColumnIndex, RowIndex = RowIndex }
				                         } );
				_UndoValue = Value;
			}
			Invalidate();
		}
		public void Refresh( )
		{
			if ( IsInView )
			{
                Invalidate();
				// Update paints the invalidated area at once instead of waiting for the next paint
				// message.
				OwningPanel.Update();
			}
		}
		public void SetControlLocation( HorizontalAlignment? alignment )
		{
			var viewPoint = ViewLocation();
			// The control's location is the cell's view position plus the column's offsets for the
			// alignment and row.
			Control.Location = new Point( viewPoint.X + OwningColumn.ControlXOffSet( alignment ), viewPoint.Y + OwningColumn.ControlYOffSet( OwningRow ) );
		}

		private void SetControlVisible()
		{
			Control.Visible = true;
			Control.BackColor = Theme.SelectedBackColor;
			Control.ForeColor = Theme.ReverseForeColor;
			DataGridView.RaiseEditingControlShowing( OwningColumn );
		}

		private void SetCurrentCell( bool throughMouseClick )
		{
			DataGridView.SetCurrentCell( this, throughMouseClick, null );
		}

		protected virtual RectangleF TextRectangle( SizeF textSize, HorizontalAlignment? horizontalAlignment )
		{
			// Example: width 100, text 29.6 by 13.2, height 20. That gives 31 by 14; centered x is
			// (100-31)/2 = 34, left is 2, right is 100-31-2 = 67, and y is 3. A null alignment
			// centers.
			var intWidth = Convert.ToInt32( textSize.Width ) + 1;
			var intHeight = Convert.ToInt32( textSize.Height ) + 1;
			var alignment = horizontalAlignment ?? HorizontalAlignment.Center;
			return new RectangleF( ( alignment != HorizontalAlignment.Left && alignment != HorizontalAlignment.Right ) ? ( Width - intWidth ) / 2 : ( ( alignment == HorizontalAlignment.Left ) ? 2 : ( Width - intWidth ) - 2 ), ( Height - intHeight ) / 2, intWidth, intHeight );
		}

		protected SizeF TextSize( Graphics graphics, Font font, string text )
		{
			return graphics.MeasureString( text, font ); 
		}

		public bool ValuesAreNotEqual( object oldValue, object newValue )
		{
			// Values equal by Equals in either direction are unchanged. Otherwise two values with
			// empty strings are unchanged, and finally the old string is compared with the new
			// value's formatted string.
			var flag = ( ( ( oldValue != null ) && !oldValue.Equals( newValue ) ) || ( ( newValue != null ) && !newValue.Equals( oldValue ) ) );
			if ( flag )
			{
				var oldString = oldValue.GetString();
				flag = ( !String.IsNullOrEmpty( oldString ) || !String.IsNullOrEmpty( newValue.GetString() ) );
				if ( flag )
				{
					flag = !( oldString == Format( newValue ).GetString() );
				}
			}
			return flag;
		}

		public Point ViewLocation()
		{
			var viewOrigin = OwningPanel.ViewOrigin;
			// Example: X 300 with a view origin at X 200 gives a view X of 100.
			return new Point( X - viewOrigin.X, Y - viewOrigin.Y );
		}

		#endregion
	}
}
