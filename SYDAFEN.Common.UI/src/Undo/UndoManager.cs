/*
 * Keeps a bounded list of undo entries and handles the undo service's events: a payload's Clear
 * flag, and whether it carries data, select remove, clear, push or undo. Push ignores an entry for
 * the same control as the last one unless both carry cells at different positions, so consecutive
 * edits keep only the first old value. Pop hands the newest entry to its control's OnUndo and then
 * removes it; when there is none, a tooltip says so.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.Utility.Configuration;
namespace SYDAFEN.Common.UI.Undo
{
	public class UndoManager : IUndoManager
	{
		private List<UndoData> _undos;
		private readonly int _maxAllowedItems;
		private readonly IToolTipChange _toolTipChange;
		public UndoManager(IUndo undo, ISettings settings, IToolTipChange toolTipChange)
		{
			_undos = new List<UndoData>();
			undo.Subscribe(OnUndoEvent);
			_maxAllowedItems = settings.MaxAllowedUndoItems;
			_toolTipChange = toolTipChange;
		}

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

		public bool HasUndoFor(IUndoable undoable)
		{
			return _undos.Any(undo => undo.Undo == undoable);
		}

		public bool HasUndoFor(UndoData undoData)
		{
			return _undos.Any(undo => undo.Undo == undoData.Undo &&
				((undo.DgvCell == null && undoData.DgvCell == null) ||
				 (undo.DgvCell != null && undoData.DgvCell != null
				  && undo.DgvCell.ColumnIndex == undoData.DgvCell.ColumnIndex
				  && undo.DgvCell.RowIndex == undoData.DgvCell.RowIndex)));
		}

		public void Pop()
		{
			var undo = _undos.LastOrDefault();
			if (undo != null)
			{
				undo.Undo.OnUndo(undo);
				_undos.Remove(undo);
			}
			else
			{
				_toolTipChange.Set("No more undos are available.");
			}
		}

		public void Push(UndoData data)
		{
			var lastUndo = _undos.LastOrDefault();
			if (lastUndo == null ||
				data.Undo != lastUndo.Undo ||
				(data.DgvCell != null &&
					lastUndo.DgvCell != null &&
					(data.DgvCell.RowIndex !=
						lastUndo.DgvCell.RowIndex ||
					data.DgvCell.ColumnIndex !=
						lastUndo.DgvCell.ColumnIndex)))
			{
				var count = _undos.Count;
				// Example: with a limit of 3 and entries [a, b, c], pushing d drops a and leaves
				// [b, c, d].
				if (count != 0 && _undos.Count == _maxAllowedItems)
				{
					_undos.RemoveAt(0);
				}
				_undos.Add(data);
			}
		}

		public void Remove(UndoData data)
		{
			// Drops entries for the same control whose cell is on data's row, whatever the column;
			// entries without a cell stay. data.DgvCell must be set whenever such an entry exists.
			_undos = _undos
				.Except(_undos.Where(undo => undo.DgvCell != null && undo.Undo == data.Undo && data.DgvCell.RowIndex == undo.DgvCell.RowIndex))
				.ToList();
		}
	}
}
