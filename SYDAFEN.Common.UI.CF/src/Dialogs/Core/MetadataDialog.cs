/*
 * Makes the metadata-driven form behave as a modal dialog: once the base form has applied its
 * metadata, the control box is hidden. Enter goes only to a focused metadata text box, and Esc can
 * close the dialog with a preset result. A read-only flag given at construction is applied to the
 * form's ReadOnly setting after load, before the base load step runs.
 */
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;

namespace SYDAFEN.Common.UI.Dialogs.Core
{
    public class MetadataDialog : MetadataForm, IDialog
    {
        // Local variables.
        protected bool IsReadOnly { get; set; }
        public virtual object Value { get; set; }
        
        // Public constructor(s).
        public MetadataDialog()
        {            
        }

        // Protected constructor(s).
        protected MetadataDialog(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            // The base constructor has already called Initialize at this point, so IsReadOnly is
            // not read until PostOnLoad.
            IsReadOnly = false;
        }

        // Additional constructor for this class that accounds
        // for read-only option.
        protected MetadataDialog(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, ILookupCache lookupCache, IActiveView activeView, IViewMetadataProvider viewMetadataProvider, bool isReadOnly)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            IsReadOnly = isReadOnly;
        }

        // Protected methods.
        protected override void Initialize()
        {
            // The base step runs first so the label and tooltip from metadata are set before the
            // control box is hidden.
            base.Initialize();
            SuspendLayout();
            ControlBox = false;
            ResumeLayout(true);
        }

        // Override virtual functions..
        protected override bool OnEnterKey()
        {
            var handled = false;
            // Only one control is expected to have focus; SingleOrDefault throws if more than one
            // reports it.
            var editControl = EditControls.SingleOrDefault(control => control.Focused);
            var focusedTextbox = editControl as Textboxes.MetadataTextBox;
            // Grids are not forwarded here as they are in the base form, so Enter on a grid
            // returns false.
            if (focusedTextbox != null)
            {
                handled = focusedTextbox.OnEnterKey();
            }
            return handled;
        }

        /// <summary>
        /// Returns true in every case, so Esc counts as handled even when the dialog stays open.
        /// </summary>
        protected override bool OnEsc()
        {
            // Because dialogs houses processors that do processing after
            // View dispositions cursor may not have been reestablished so
            // we need to do on close.
            if (_WaitCursor != null) _WaitCursor.Wait();
            // The result is set before Close so the caller of ShowDialog receives
            // EscKeyDialogResult.
            if (CloseOnEscapeKey())
            {
                DialogResult = EscKeyDialogResult;
                Close();
            }
            if (_WaitCursor != null) _WaitCursor.Default();
            return true;
        }

        protected override void PostOnLoad()
        {
            // Only a true flag changes ReadOnly; otherwise the form keeps whatever the base set.
            if (IsReadOnly)
            {
                SuspendLayout();
                ReadOnly = IsReadOnly;
                ResumeLayout(true);
            }
            base.PostOnLoad();
        }
        #region IDialog Members

        /// <summary>
        /// Explicit implementation so callers holding an IDialog get the standard modal ShowDialog
        /// of the form.
        /// </summary>
        DialogResult IDialog.ShowDialog()
        {
            return base.ShowDialog(); // Pass on call to Forms.Form
        }

        #endregion
    }
}
