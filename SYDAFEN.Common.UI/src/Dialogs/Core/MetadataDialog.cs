/*
 * Base for dialogs built on MetadataForm, with a read-only flag that stays false unless the last
 * constructor sets it. Initialize hides the control box after the base setup. Enter is forwarded
 * to whichever MetadataTextBox has focus, and Escape closes with EscKeyDialogResult when
 * CloseOnEscapeKey allows. The flag becomes the form's ReadOnly state in PostOnLoad, before the
 * base post-load step runs.
 */
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Textboxes;

namespace SYDAFEN.Common.UI.Dialogs.Core
{
	public class MetadataDialog : MetadataForm, IDialog
	{
		public MetadataDialog() { }

		protected MetadataDialog(IDomainProcessor domainProcessor, 
														 IDataGlobal dataGlobal, 
														 IGlobal global, 
														 IWaitCursor waitCursor, 
														 IToolTipChange toolTip, 
														 ILookupCache lookupCache, 
														 IActiveView activeView, 
														 IViewMetadataProvider viewMetadataProvider)
			: base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
		{ 
			IsReadOnly = false;
		}

		protected MetadataDialog(IDomainProcessor domainProcessor,
		                         IDataGlobal dataGlobal,
		                         IGlobal global,
		                         IWaitCursor waitCursor,
		                         IToolTipChange toolTip,
														 ILookupCache lookupCache, 
														 IActiveView activeView, 
														 IViewMetadataProvider viewMetadataProvider,
														 bool isReadOnly)
			: base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
		{
			IsReadOnly = isReadOnly;
		}

		/// <summary>
		/// Held apart from ReadOnly and applied only once loading reaches PostOnLoad.
		/// </summary>
		protected bool IsReadOnly { get; set; }

		public virtual object Value { get; set; }

		protected override void Initialize()
		{
			base.Initialize();
			SuspendLayout();
			ControlBox = false;
			ResumeLayout(true);
		}

		protected override bool OnEnterKey()
		{
			var result = false;
			// SingleOrDefault throws if more than one edit control reports focus. A focused
			// control that is not a MetadataTextBox casts to null, so Enter returns false.
			var metadataTextBox = EditControls.SingleOrDefault(control => control.Focused) as MetadataTextBox;
			if (metadataTextBox != null)
			{
				result = metadataTextBox.OnEnterKey();
			}

			return result;
		}

		protected override bool OnEsc()
		{
			// The wait cursor is optional here, as in Dialog, since the parameterless
			// constructor leaves it unset.
			_WaitCursor?.Wait();

			if (CloseOnEscapeKey())
			{
				DialogResult = EscKeyDialogResult;
				Close();
			}

			_WaitCursor?.Default();

			// Returns true even when CloseOnEscapeKey kept the dialog open.
			return true;
		}

		protected override void PostOnLoad()
		{
			// Only a true flag is applied; a false flag leaves ReadOnly as the base set it.
			if (IsReadOnly)
			{
				SuspendLayout();
				ReadOnly = IsReadOnly;
				ResumeLayout(true);
			}

			base.PostOnLoad();
		}

		DialogResult IDialog.ShowDialog()
		{
			return ShowDialog();
		}
	}
}
