/*
 * A list box driven by ControlMetadata, which sets its name, tag, enabled state, colours and
 * visibility, and which records selection changes for undo. Gaining focus takes a snapshot of the
 * selected item and text. A selection change while that snapshot exists pushes the old values onto
 * the shared undo stack. OnUndo restores a value with _undoing set, so the restore is not recorded
 * again. Losing focus clears the snapshot and puts back the metadata colours. Typing a letter when
 * the text has reached MaxLen moves focus to the next input control.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Key;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.ListBoxes
{
	public class MetadataListBox : BaseListBox, IUndoable, ISectionMember
	{
		#region declarations
		protected readonly IToolTipChange _ToolTip;
		protected readonly IWaitCursor _WaitCursor;

		protected ControlMetadata _Metadata;

		private bool _allowFocus = true;

		private IUndo _undo;
		private object _undoItem;
		private string _undoText;
		private bool _undoing;
		#endregion

		#region public interface
		public MetadataListBox()
		{
			// If resolution fails, the fields stay null and the failure is only logged.
			try
			{
				_ToolTip = Injector.Resolve<IToolTipChange>();
				_WaitCursor = Injector.Resolve<IWaitCursor>();
			}
			catch (Exception e)
			{
				Log.Warning("Injector unable to resolve either ToolTip or WaitCursor for MetadataListBox in Constructor", e);
			}
			GotFocus += OnGotFocus;
			LostFocus += OnLostFocus;
			SelectedIndexChanged += OnSelectedIndexChanged;
			KeyUp += OnKeyUp;
			KeyPress += OnKeyPress;
			EnabledChanged += OnEnabled;
		}

		public bool AllowFocus
		{
			get { return _allowFocus; }
			set { _allowFocus = value; }
		}

		public int? Section
		{
			get { return _Metadata == null ? null : _Metadata.Section; }
		}
		#endregion

		#region implementation
		protected IUndo Undo
		{
			// Resolved on first use and then cached.
			get { return _undo ?? (_undo = Injector.Resolve<IUndo>()); }
		}
		#endregion

		#region methods

		protected virtual void OnEnabled(object sender, EventArgs e)
		{
			if (null != _Metadata)
			{
				if (Enabled)
				{
					BackColor = _Metadata.BackColor;
					ForeColor = _Metadata.ForeColor;
				}
				else
				{
					BackColor = Theme.DisabledBackColor;
					ForeColor = Theme.DisabledForeColor;
				}
			}
		}

		protected override void OnGotFocus(object sender, EventArgs e)
		{
			if(AllowFocus)
			{
				_WaitCursor.Default();
	
				// OnSelectedIndexChanged records undo entries only while this snapshot is
				// non-null.
				_undoItem = SelectedItem;
				_undoText = Text;
				if (Enabled)
				{
					if (null != _Metadata && null != _Metadata.ToolTip)
					{
						_ToolTip.Set(_Metadata.ToolTip.Text(Text, this));
					}
				}

				if (null != _Metadata)
				{
					BackColor = Theme.FocusBackColor;
					ForeColor = Theme.FocusForeColor;
				}
			}
		}

		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			e.OnMetadataControlKeyPress(_Metadata);
		}

		private void OnKeyUp(object sender, KeyEventArgs e)
		{
			if (Char.IsLetter((char)e.KeyData))
			{
				if (null != _Metadata && _Metadata.MaxLen != null)
				{
					if (this.Text.Length == _Metadata.MaxLen.Value)
					{
						// The target is the next tab index, wrapping to 0 after the last control.
						// With 4 non-label siblings and tabIndex 3, the target is (3+1)%4 = 0.
						Control ctrl = (Control)sender;
						int tabIndex = ctrl.TabIndex;
						// Counts the sibling controls whose type name is neither MetadataLabel nor
						// Label.
						int controlCount = 0;
						ctrl.Parent.Controls.Cast<Control>().ForEach(
							delegate(Control c)
							{
								if (c.GetType().Name != "MetadataLabel" && c.GetType().Name != "Label")
								{
									controlCount++;
								}
							});

						foreach (Control c in ctrl.Parent.Controls)
						{
							switch (c.GetType().Name)
							{
								case "MetadataTextBox":
								case "DataGridView":
								case "MetadataDateTimePicker":
								case "MetadataComboBox":
									if (c.TabIndex == ((tabIndex + 1) % controlCount))
									{
										c.Focus();
										return;
									}
									break;
								default:
									{
										// Another non-input sibling with the same tab index moves
										// the target up by one.
										if (c != ctrl && tabIndex == c.TabIndex)
											tabIndex++;
									}
									break;
							}
						}
					}
				}
			}
		}

		protected override void OnLostFocus(object sender, EventArgs e)
		{
			_undoItem = null;
			_undoText = null;
			// In case the source changed it while we had focus
			if (null != _Metadata)
			{
				BackColor = _Metadata.BackColor;
				ForeColor = _Metadata.ForeColor;
			}
		}

		protected virtual void OnSelectedIndexChanged(object sender, EventArgs eventArgs)
		{
			// Recording needs a snapshot, a selection that differs from it, and no undo in
			// progress.
			if (!_undoing && _undoItem != null && _undoItem != SelectedItem)
			{
				if (_undoText != null)
				{
					// The snapshot text is pushed only with the first change after focus and is
					// then cleared, so later changes push only the item.
					Undo.Push(new UndoData
					{
						Undo = this,
						Value = _undoText,
					});

					_undoText = null;
				}

				Undo.Push(new UndoData
				{
					Undo = this,
					Value = _undoItem,
				});

				// The new selection becomes the snapshot, so the next change records this one.
				_undoItem = SelectedItem;
			}
		}

		public void OnUndo(ControlData data)
		{
			_undoing = true;

			// String values come from the text snapshot and restore Text. Any other value restores
			// the selected item.
			if(data.Value is string)
			{
				Text = (string) data.Value;
			}
			else
			{
				SelectedItem = data.Value;
			}
			Focus();

			_undoing = false;
		}

		public void SetMetadata(ControlMetadata metadata)
		{
			_Metadata = metadata;
			if (!string.IsNullOrEmpty(metadata.Tag))
			{
				Tag = metadata.Tag;
			}
			if (!string.IsNullOrEmpty(metadata.Name))
			{
				Name = metadata.Name;
			}
			// Enabled only when the metadata is enabled and not read-only, and the colours below
			// follow that state.
			Enabled = (null != _Metadata) && _Metadata.Enabled && !_Metadata.ReadOnly;
			if (Enabled)
			{
				BackColor = _Metadata.BackColor;
				ForeColor = _Metadata.ForeColor;
			}
			else
			{
				BackColor = Theme.DisabledBackColor;
				ForeColor = Theme.DisabledForeColor;
			}
			Visible = _Metadata.IsVisible.IsNullableTrue();
		}
		#endregion
	}
}
