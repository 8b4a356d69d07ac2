/*
 * Shows the domain processor's canned notes in a single-column list view. Enter picks a note and
 * Esc cancels. OnLoad fills the list, preselects the first row and widens the note column to fit
 * the longest note. OnEnterKey stores the chosen row and text, so after the dialog closes the
 * caller reads SelectedNote and SelectedRowId.
 */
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
using System.Linq;
using System;
using System.Drawing;
using System.ComponentModel;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
	public class CannedNoteDlg : MetadataDialog
	{
		#region Constructors

		public CannedNoteDlg()
		{
			InitializeComponent();
		}

		public CannedNoteDlg(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider)
			: base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
		{
		}

		#endregion

		#region Properties

		protected override DialogResult EscKeyDialogResult { get { return DialogResult.Cancel; } }

		/// <summary>
		/// This reads the Value that OnEnterKey set. It is null if the dialog was cancelled or the
		/// chosen note was a single space.
		/// </summary>
		public string SelectedNote { get { return (string)this.Value; } }
		public int SelectedRowId { get; private set; }

		#endregion

		#region Methods

		protected override void Initialize()
		{
			InitializeComponent();

			base.Initialize();

			this._lvPick.FullRowSelect = true;
		}

		protected override bool OnEnterKey()
		{
			// With an empty list, Enter closes the dialog as cancelled. The selection check below
			// then finds nothing selected, so no value is set.
			if (this._lvPick.Items.Count == 0)
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
			if (this._lvPick.SelectedIndices.Count > 0)
			{
				this.SelectedRowId = this._lvPick.SelectedIndices[0];
				this.Value = this._lvPick.Items[this.SelectedRowId].SubItems[0].Text;
				this.DialogResult = DialogResult.OK;
				// A note that is only one space counts as choosing "no note". The result is still
				// OK, but SelectedNote returns null.
				if (this.SelectedNote == " ")
					this.Value = null;
				Close();
			}
			// The method returns true in every case, so Enter is always treated as handled.
			return true;
		}

		protected override bool OnEsc()
		{
			this.DialogResult = this.EscKeyDialogResult;
			Close();
			return true;
		}

		protected override void OnLoad(object sender, EventArgs e)
		{
			// The notes are kept in _codes because SetPicklistDimensions measures them after the
			// base load.
			this._codes = this._DomainProcessor.CannedNotesList;
			this._codes.ForEach(v => this._lvPick.Items.Add(new ListViewItem(v)));
			if (this._lvPick.Items.Count > 0)
				this._lvPick.Items[0].Selected = true;

			base.OnLoad(sender, e);
			this.SetPicklistDimensions();
			this._WaitCursor.Default();
		}

		private void SetPicklistDimensions()
		{
			// The list grows 22 pixels and is then docked to fill the form. The column starts 2
			// pixels narrower than the list.
			this._lvPick.Width += 22;
			this._lvPick.Dock = DockStyle.Fill;
			this._colNote.Width = this._lvPick.Width - 2;

			// This 1x1 bitmap only provides a Graphics for measuring text with the list font.
			Graphics graphics = Graphics.FromImage(new Bitmap(1, 1));

			// Blank notes are skipped. DefaultIfEmpty supplies one empty string, so Max still has
			// an element when every note is blank. The float width is truncated to an int.
			var maxNoteLen = (int)this._codes.Where(x => !x.IsNullOrWhiteSpace()).DefaultIfEmpty(string.Empty).Max(x =>
			{
				float ret;
				try { 
					ret = graphics.MeasureString(x.Trim(), this._lvPick.Font).Width;
				} 
				catch{
					// A note that cannot be measured counts as zero width.
					ret = 0;
				}
				
				return ret;
			});

			if (maxNoteLen > this._colNote.Width)
			{
				// Example: the list is 640 wide, so the column is 638. If the longest note
				// measures 700, the column becomes Math.Max(637, 730) = 730.
				this._colNote.Width = Math.Max(this._lvPick.Width - 3, maxNoteLen + 30);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._lvPick = new System.Windows.Forms.ListView();
			this._colNote = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// _lvPick
			// 
			this._lvPick.Columns.Add(this._colNote);
			this._lvPick.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this._lvPick.Location = new System.Drawing.Point(2, 1);
			this._lvPick.Name = "_lvPick";
			this._lvPick.Size = new System.Drawing.Size(636, 284);
			this._lvPick.TabIndex = 2;
			this._lvPick.View = System.Windows.Forms.View.Details;
			// 
			// _colNote
			// 
			this._colNote.Text = "Notes   (ENTER to select, ESC to cancel)";
			this._colNote.Width = 635;
			// 
			// CannedNoteDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(178F, 178F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(640, 286);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Controls.Add(this._lvPick);
			this.Name = "CannedNoteDlg";
			this.Text = "Canned Notes";
			this.ResumeLayout(false);

		}

		#endregion

		#region Data

		private System.Windows.Forms.ColumnHeader _colNote;
		private System.Windows.Forms.ListView _lvPick;
		private const int _LAST_ITEM_ROW_INDEX = 9;
		private const int _PAGE_SIZE = 10;

		private System.Collections.Generic.IEnumerable<String> _codes;

		private readonly System.ComponentModel.IContainer components = null;

		#endregion
	}
}
