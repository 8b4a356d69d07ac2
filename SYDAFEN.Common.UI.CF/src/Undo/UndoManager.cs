using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.UI.Undo
{
	/// <summary>
	/// Keeps undo entries raised through the undo event, newest last, capped at the configured
	/// maximum.
	/// </summary>
	public class UndoManager : IUndoManager
	{
		private readonly int _maxAllowedItems;
		private readonly IToolTipChange _toolTipChange;
		private List<UndoData> _undos;

		public UndoManager(IUndo undo, ISettings settings, IToolTipChange toolTipChange)
		{
			_undos = new List<UndoData>();
			undo.Subscribe(OnUndoEvent);
			_maxAllowedItems = settings.MaxAllowedUndoItems;
			_toolTipChange = toolTipChange;
		}

		/// <summary>
		/// Clear with data removes that record's grid-row entries and clear without data empties
		/// the list; otherwise data is pushed and no data pops.
		/// </summary>
		private void OnUndoEvent(UndoEventPayload undoEventPayload)
		{
			if (undoEventPayload.Clear)
			{
				if (undoEventPayload.UndoData != null)
					Remove(undoEventPayload.UndoData);
				else
					Clear();
			}
			else
			{
				if (undoEventPayload.UndoData != null)
					Push(undoEventPayload.UndoData);
				else
					Pop();
			}
		}

		public void Clear()
		{
			_undos.Clear();
		}

		/// <summary>
		/// Determines if an undo is managed by this manager for a particular object.
		/// </summary>
		public bool HasUndoFor(IUndoable undoable)
		{
			return _undos.Any(undo => undo.Undo == undoable);
		}

		/// <summary>
		/// Determines if an undo is managed by this manager for a particular object regardless if that changed object is a row in a data-grid view.
		/// </summary>
		public bool HasUndoFor(UndoData undoData)
		{
			var has = _undos.Any(undo => undo.Undo == undoData.Undo && (undo.DgvCell == null && undoData.DgvCell == null || undo.DgvCell != null && undoData.DgvCell != null && undo.DgvCell.ColumnIndex == undoData.DgvCell.ColumnIndex && undo.DgvCell.RowIndex == undoData.DgvCell.RowIndex));

			return has;
		}

		public void Pop()
		{
			// The newest entry is undone and then removed.
			var undoData = _undos.LastOrDefault();

			if (undoData != null)
			{
				undoData.Undo.OnUndo(undoData);
				_undos.Remove(undoData);
			}
			else
				_toolTipChange.Set("No more undos are available.");
		}

		public void Push(UndoData data)
		{
			var undo = _undos.LastOrDefault();

			// A repeat change to the same undoable in the same cell is not stored again, so one
			// undo restores the value from before the first change.
			if (undo == null || data.Undo != undo.Undo || (data.DgvCell != null && undo.DgvCell != null && (data.DgvCell.RowIndex != undo.DgvCell.RowIndex || data.DgvCell.ColumnIndex != undo.DgvCell.ColumnIndex)))
			{
				var count = _undos.Count;

				// We has the maximum number of undos, clear the earliest undo
				if (count != 0 && _undos.Count == _maxAllowedItems)
					_undos.RemoveAt(0);

				// Save the undo
				_undos.Add(data);
			}
		}

		/// <summary>
		/// Removes all undo data for a changed control value from collection.
		/// </summary>
		public void Remove(UndoData data)
		{
			// Only grid entries on the same row are removed; data.DgvCell must not be null here.
			_undos = _undos.Except(_undos.Where(undo => undo.DgvCell != null && undo.Undo == data.Undo && data.DgvCell.RowIndex == undo.DgvCell.RowIndex)).ToList();
		}
	}
}
