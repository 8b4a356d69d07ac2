/*
 * Adds an F1 command menu to a metadata edit form. The constructor fetches a command controller
 * for the form's view, and pressing F1 runs ShowCommandForm through Invoke. When the menu returns
 * the Tools action, a tools dialog from the injector is shown modally and its value is kept in
 * Value.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Mobile.UI.Forms.Core
{
    public class CommandedForm : EditMetadataForm
    {
        protected readonly ICommandController _CommandController;

        public CommandedForm()
        {
        }

        public CommandedForm(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ICommandControllerProvider commandControllerProvider, ViewInfo viewInfo, ValidationResult validationResult)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult)
        {
            // The base constructor has already run here, so View is set before it is used as the
            // key for picking this form's controller.
            _CommandController = commandControllerProvider[View];
        }

        /// <summary>
        /// Holds the value read from the tools dialog; only ShowCommandForm sets it here, and only
        /// after the Tools action.
        /// </summary>
        public virtual object Value { get; set; }

        protected override bool OnF1()
        {
            bool handled = false;
            CommandFormStatus commandStatus = null;
            // The delegate's arguments go through Invoke packed in an object array; the status
            // passed is null.
            Invoke(new ShowCommandFormDelegate(ShowCommandForm), new object[] {handled, commandStatus});
            // Returns true whatever action the menu produced.
            return true;
        }

        protected virtual CommandAction ShowCommandForm(out bool handled, CommandFormStatus status)
        {
            CommandAction result = _CommandController.ShowMenu(status);
            // Any action other than Tools leaves handled false and is handed back to the caller
            // without opening anything.
            handled = (result == CommandAction.Tools);

            if (handled)
            {
                // The cast throws InvalidCastException if the resolved IToolsView is not a
                // MetadataDialog.
                MetadataDialog toolsDialog = (MetadataDialog)Injector.Resolve<IToolsView>();
                toolsDialog.ShowDialog();
                // ShowDialog returns only when the dialog closes, so the value read here is its
                // final one, whatever the dialog's result.
                Value = toolsDialog.Value;
            }

            return result;
        }
    }


}
