/*
 * Adds a command menu to the toggle control. BaseControl's F1 hook opens the menu through a
 * command controller, and choosing the tools entry opens a tools dialog whose Value is copied onto
 * this control. Each parameterized constructor forwards its arguments to the matching
 * ToggleControl constructor and then looks up the command controller for this control's View.
 */
namespace SYDAFEN.BaseStation.UI.Controls.Core
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Processor.View.Core;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.UI.Controller.Core;
    using SYDAFEN.Common.UI.Dialogs.Core;
    using SYDAFEN.Common.UI.Dialogs.Tool;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
    using SYDAFEN.Common.UI.Forms.Command;
    using SYDAFEN.Common.UI.View.Core;
    using SYDAFEN.Common.Utility.DependencyInjection;

    public class CommandedToggleControl : ToggleControl
    {
        /// <summary>
        /// Looked up by View in each parameterized constructor and null after the parameterless
        /// one, in which case pressing F1 throws when ShowMenu is called.
        /// </summary>
        protected readonly ICommandController _CommandController;

        protected CommandedToggleControl()
        {
        }

        /// <summary>
        /// The base constructor runs first, so View is already set when the provider is indexed
        /// with it.
        /// </summary>
        protected CommandedToggleControl(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider,
            SYDAFEN.Common.Domain.Enum.SiteVisitSequence siteVisitSequence)
            : base(
                domainProcessor, 
                dataGlobal, 
                global, 
                waitCursor, 
                toolTip, 
                validator, 
                lookupCache, 
                viewMetadataProvider, 
                activeView, 
                undo, 
                viewMappingProvider, 
                siteVisitSequence)
        {
            this._CommandController = commandControllerProvider[this.View];
        }
        
        /// <summary>
        /// Same lookup as above; this overload passes an instance id and type to the base instead
        /// of a site visit sequence.
        /// </summary>
        protected CommandedToggleControl(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider,
            System.Guid? instanceId,
            string instanceType)
            : base(
                domainProcessor, 
                dataGlobal, 
                global, 
                waitCursor,
                toolTip, 
                validator, 
                lookupCache, 
                viewMetadataProvider, 
                activeView, 
                undo, 
                viewMappingProvider, 
                instanceId, 
                instanceType)
        {
            this._CommandController = commandControllerProvider[this.View];
        }

        /// <summary>
        /// Combines both forms, with the site visit sequence made optional.
        /// </summary>
        protected CommandedToggleControl(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider,
            SYDAFEN.Common.Domain.Enum.SiteVisitSequence? siteVisitSequence,
            System.Guid? instanceId,
            string instanceType)
            : base(
                domainProcessor, 
                dataGlobal, 
                global, 
                waitCursor,
                toolTip, 
                validator, 
                lookupCache,
                viewMetadataProvider, 
                activeView, 
                undo, 
                viewMappingProvider,
                siteVisitSequence, 
                instanceId, 
                instanceType)
        {
            this._CommandController = commandControllerProvider[this.View];
        }

        /// <summary>
        /// Receives the tools dialog's value; it is set only when ShowCommandForm treats the action
        /// as handled.
        /// </summary>
        public virtual object Value { get; set; }

        /// <summary>
        /// Runs ShowCommandForm on the UI thread and always returns true, so F1 is consumed
        /// whatever the menu outcome. The local handled is supplied as the out argument but never
        /// read back.
        /// </summary>
        protected override bool OnF1()
        {
            bool handled = false;
            this.Invoke(new ShowCommandFormDelegate(this.ShowCommandForm), handled, null);
            return true;
        }
        
        /// <summary>
        /// Returns the chosen action in every case, so callers can act on actions other than the
        /// tools window.
        /// </summary>
        protected virtual CommandAction ShowCommandForm(out bool handled, CommandFormStatus status = null)
        {
            var action = this._CommandController.ShowMenu(status);
            // handled is true only for ShowToolWindow, where the menu's 3 is Tools (the VRI plot
            // cluster's 3 edits the north plot); any other action leaves Value untouched.
            handled = action == CommandAction.ShowToolWindow && this._CommandController.NumericText[3] == "Tools";
            // The cast to MetadataDialog throws if the resolved IToolsView is of another type.
            // Value is copied once the modal dialog closes, without checking how it was closed.
            if (handled)
            {
                var dialog = (MetadataDialog)Injector.Resolve<IToolsView>();
                dialog.ShowDialog();
                this.Value = dialog.Value;
            }

            return action;
        }
    }
}
