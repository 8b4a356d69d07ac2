/*
 * Base class for modal dialogs built on BaseForm. It hides the control box, holds a settable
 * Value, and shows the dialog through an explicit IDialog.ShowDialog that forwards to the form's
 * own ShowDialog. On Escape it shows the wait cursor, then closes with EscKeyDialogResult if
 * CloseOnEscapeKey allows it.
 */
using System.Windows.Forms;

using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;


namespace SYDAFEN.Common.UI.Dialogs.Core
{
    public class Dialog : BaseForm,IDialog
    {
        private readonly IWaitCursor _waitCursor;

        /// <summary>
        /// This constructor leaves _waitCursor null, which is why OnEsc reaches the cursor through
        /// the null-conditional operator.
        /// </summary>
        protected Dialog()
        {
        }

        protected Dialog(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal @global, IWaitCursor waitCursor,
            IToolTipChange toolTip, ILookupCache lookupCache)
            : base(domainProcessor, dataGlobal, @global, waitCursor, toolTip, lookupCache)
        {
            _waitCursor = waitCursor;

            // Layout is suspended around the ControlBox change so it is applied in a single pass
            // when ResumeLayout(true) runs.
            SuspendLayout();

            ControlBox = false;

            ResumeLayout(true);
        }


        public virtual object Value { get; set; }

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
