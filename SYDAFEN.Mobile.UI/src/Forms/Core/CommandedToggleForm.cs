using System.Windows.Forms;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;

namespace SYDAFEN.Mobile.UI.Forms.Core
{
    /// <summary>
    /// Command's form
    /// </summary>
    public class CommandedToggleForm : ToggleForm
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CommandedToggleForm()
        {
        }

        /// <summary>
        /// Ctor using Injection
        /// </summary>
        public CommandedToggleForm(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ICommandControllerProvider commandControllerProvider, ViewInfo viewInfo, ValidationResult validationResult, SiteVisitSequence? siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
            // The controller is looked up by this form's View, so View must already be set by the
            // base constructor.
            this._CommandController = commandControllerProvider[this.View];
        }

        #endregion

        #region Fields

        /// <summary>
        /// The command controller
        /// </summary>
        protected readonly ICommandController _CommandController;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Value
        /// </summary>
        public virtual object Value { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Process the presssing of F1 Key
        /// </summary>
        /// <returns>true if the key was handled</returns>
        protected override bool OnF1()
        {
            bool handled = false;
            CommandFormStatus status = null;

            // Control.Invoke writes the ref/out results of the delegate back into this array, so
            // handled must be read from args[0] afterwards, not from the local.
            object[] args = new object[] { handled, status };
            // Invoke runs ShowCommandForm on the thread that owns the form's handle, so the menu
            // and dialog are always shown on the UI thread.
            base.Invoke(new ShowCommandFormDelegate(this.ShowCommandForm), args);
            // The type check keeps a missing or non-bool result from throwing on unboxing; in that
            // case the key stays reported as not handled.
            if (args[0] is bool)
            {
                handled = (bool)args[0];
            }
            return handled;
        }


        /// <summary>
        /// Show's the command menu and sets handled if the command should be handled
        /// the the key processor
        /// </summary>
        /// <param name="handled">the command was handled</param>
        /// <returns>The command menu result or result w/ default command</returns>
        protected virtual CommandAction ShowCommandForm(out bool handled, CommandFormStatus status)
        {
            var result = _CommandController.ShowMenu(status);

            // Only the tools command counts as handled, where the menu's 3 is Tools (the VRI plot
            // cluster's 3 edits the north plot); any other result leaves the key to the caller's
            // key processing.
            handled = (result == CommandAction.Bitmaps) && _CommandController.NumericText[3] == "Tools";

            if (handled)
            {
                // The cast assumes the resolved tools view is a MetadataDialog; any other
                // implementation throws here.
                MetadataDialog bitmapsDlg = (MetadataDialog) Injector.Resolve<IToolsView>();
                bitmapsDlg.ShowDialog();
                // Value is overwritten whenever the image tool is chosen, even if the dialog is
                // dismissed without a choice.
                Value = bitmapsDlg.Value;
            }

            return result;
        }
        #endregion
    }
}
