/*
 * Presents the metadata editing form as a modal dialog that callers can drive through IDialog. The
 * constructors hand every collaborator straight to the base form. Initialization runs the base
 * setup first and then hides the title-bar control box. Escape closes the dialog with a preset
 * result when the form allows it, with a wait cursor shown meanwhile.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.UI.Dialogs.Core;

namespace SYDAFEN.Mobile.UI.Dialogs.Core
{
    public class EditMetadataDialog : SYDAFEN.Mobile.UI.Forms.Core.EditMetadataForm, IDialog
    {
        #region protected constructors

        protected EditMetadataDialog()
            : base()
        {

        }

        protected EditMetadataDialog(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip,
            IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult)
        {
           
        }

        #endregion

        /// <summary>
        /// Virtual, so derived dialogs can supply their own storage or logic for this value.
        /// </summary>
        public virtual object Value { get; set; }

        #region Protected Methods

        protected override void Initialize()
        {
            base.Initialize();
            // Layout is suspended around the ControlBox change so the form re-lays out once, and
            // ResumeLayout(true) applies any pending layout.
            this.SuspendLayout();
            this.ControlBox = false;
            this.ResumeLayout(true);
        }
        #endregion
        #region Virtual Methods
		protected override bool OnEsc()
        {
            // The wait cursor covers the close check and the close itself, and is reset afterwards
            // whether or not the dialog closed.
            _WaitCursor.Wait();
            if (this.CloseOnEscapeKey())
            {
                this.DialogResult = this.EscKeyDialogResult;
                this.Close();
            }
            _WaitCursor.Default();
            // Returns true in both branches, so Escape counts as handled even when the dialog
            // stays open.
            return true;
        }

        #endregion
        #region IDialog

        /// <summary>
        /// Callers holding only IDialog get the base Form modal display and its DialogResult.
        /// </summary>
        DialogResult IDialog.ShowDialog()
        {
            return base.ShowDialog();
        }
        #endregion
    }
}
