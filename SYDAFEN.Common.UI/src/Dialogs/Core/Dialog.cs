/*
 * Base modal dialog on BaseForm. The service constructor passes every service to the base, keeps
 * the wait cursor and hides the window's control box. Escape shows the wait cursor, closes with
 * EscKeyDialogResult only when CloseOnEscapeKey agrees, then restores the cursor.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;

namespace SYDAFEN.Common.UI.Dialogs.Core
{
	public class Dialog : BaseForm, IDialog
	{
		private readonly IWaitCursor _waitCursor;

		protected Dialog() { }

		protected Dialog(IDomainProcessor domainProcessor,
										 IDataGlobal dataGlobal,
										 IGlobal global,
										 IWaitCursor waitCursor,
										 IToolTipChange toolTip,
										 ILookupCache lookupCache)
			: base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache)
		{
			_waitCursor = waitCursor;

			// Layout is suspended around the ControlBox change, and ResumeLayout(true) applies any
			// pending layout at once.
			SuspendLayout();
			ControlBox = false;
			ResumeLayout(true);
		}

		public virtual object Value { get; set; }

		/// <summary>
		/// As in MetadataDialog, the wait cursor is optional, since the parameterless constructor
		/// leaves it unset.
		/// </summary>
		protected override bool OnEsc()
		{
			_waitCursor?.Wait();

			if (CloseOnEscapeKey())
			{
				DialogResult = EscKeyDialogResult;
				Close();
			}

			_WaitCursor?.Default();

			// True is returned whether or not the dialog closed.
			return true;
		}

		DialogResult IDialog.ShowDialog()
		{
			return ShowDialog();
		}
	}
}
