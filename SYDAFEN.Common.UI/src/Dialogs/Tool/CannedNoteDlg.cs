/*
 * Pick list of canned notes in a one-column ListView. OnLoad fills it from CannedNotesList,
 * preselects the first row, runs the base load, then widens the dialog if the longest note does
 * not fit. Enter returns the chosen row's text in Value with OK, or cancels when the list is
 * empty. Escape always cancels without the CloseOnEscapeKey check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
	public class CannedNoteDlg : MetadataDialog
	{
		/// <summary>
		/// Filled in OnLoad and read again by SetPicklistDimensions, which must therefore run after
		/// it.
		/// </summary>
		private IEnumerable<string> _codes = null;
		private readonly IContainer components = null;
		private ColumnHeader _colNote;
		private ListView _lvPick;

		public CannedNoteDlg()
		{
			InitializeComponent();
		}

		public CannedNoteDlg(IDomainProcessor domainProcessor,
												 IDataGlobal dataGlobal,
												 IGlobal global,
												 IWaitCursor waitCursor,
												 IToolTipChange toolTip,
												 ILookupCache lookupCache,
												 IActiveView activeView,
												 IViewMetadataProvider viewMetadataProvider)
			: base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
		{ }

		protected override DialogResult EscKeyDialogResult
		{
			get { return DialogResult.Cancel; }
		}

		public string SelectedNote
		{
			get { return (string)Value; }
		}

		public int SelectedRowId { get; private set; }

		protected override void Initialize()
		{
			InitializeComponent();
			base.Initialize();

			_lvPick.FullRowSelect = true;
			_lvPick.GridLines = true;
		}

		protected override bool OnEnterKey()
		{
			if (_lvPick.Items.Count == 0)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}

			if (_lvPick.SelectedIndices.Count > 0)
			{
				SelectedRowId = _lvPick.SelectedIndices[0];

				Value = _lvPick.Items[SelectedRowId].SubItems[0].Text;
				DialogResult = DialogResult.OK;
				// A single-space note means no note: Value becomes null while the result stays OK.
				if (SelectedNote == " ")
					Value = null;

				Close();
			}

			return true;
		}

		protected override bool OnEsc()
		{
			DialogResult = EscKeyDialogResult;
			Close();

			return true;
		}

		protected override void OnLoad(object sender, EventArgs e)
		{
			_codes = _DomainProcessor.CannedNotesList;
			_codes.ForEach(
										 v =>
										 {
											 _lvPick.Items.Add(new ListViewItem(v));
										 });

			if (_lvPick.Items.Count > 0)
				_lvPick.Items[0].Selected = true;

			base.OnLoad(sender, e);
			SetPicklistDimensions();
			_WaitCursor.Default();
		}

		private void SetPicklistDimensions()
		{
			_lvPick.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
											| AnchorStyles.Left)
											| AnchorStyles.Right;
			_colNote.Width = _lvPick.Width - 2;

			// A 1x1 bitmap supplies a Graphics for measuring text without drawing anything.
			var graphics = Graphics.FromImage(new Bitmap(1, 1));

			// Blank notes are skipped and the rest are trimmed before measuring in the form's
			// font. DefaultIfEmpty(0) keeps Max from throwing on an empty list, and the width is
			// truncated, e.g. 702.3 becomes 702.
			var maxNoteLen = (int)_codes.Where(x => !x.IsNullOrWhiteSpace()).Select(x => graphics.MeasureString(x.Trim(), Font).Width).DefaultIfEmpty(0).Max();

			// With the designer width 636 the column is 634. A 702-pixel note widens the form to
			// 772, the all-side anchor stretches the list with it, the column fits its content,
			// and the list size is then fixed.
			if (maxNoteLen > _colNote.Width)
			{
				Width = maxNoteLen + 70;
				_colNote.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
				_lvPick.MaximumSize = _lvPick.MinimumSize = _lvPick.Size;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing
					&& (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			_lvPick = new ListView();
			_colNote = new ColumnHeader();
			SuspendLayout();
			_lvPick.Columns.Add(_colNote);
			_lvPick.Font = new Font("Tahoma", 12f, FontStyle.Regular);
			_lvPick.Location = new Point(2, 1);
			_lvPick.Name = "_lvPick";
			_lvPick.Size = new Size(636, 284);
			_lvPick.TabIndex = 2;
			_lvPick.UseCompatibleStateImageBehavior = false;
			_lvPick.MultiSelect = false;
			_lvPick.View = System.Windows.Forms.View.Details;
			_colNote.Text = "Notes   (ENTER to select, ESC to cancel)";
			_colNote.Width = 635;
			AutoScaleMode = AutoScaleMode.Inherit;
			ClientSize = new Size(640, 286);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Controls.Add(_lvPick);
			Name = "CannedNoteDlg";
			SizeGripStyle = SizeGripStyle.Hide;
			Text = "Canned Notes";
			ResumeLayout(false);
		}
	}
}
