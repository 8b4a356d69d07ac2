/*
 * Adds a command menu, opened with F1, to the editing control. The constructor fetches a command
 * controller keyed by the control's View name. OnF1 runs ShowCommandForm on the UI thread through
 * Invoke. When the menu returns Insert, a tools dialog is shown and its Value is copied onto this
 * control; for any other choice the base F1 handling runs.
 */
using System;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;

namespace SYDAFEN.BaseStation.UI.Controls.Core
{
    public class CommandedControl : EditMetadataControl
    {
        /// <summary>
        /// Resolved once per instance from the provider, using the View name of the most derived
        /// class.
        /// </summary>
        protected readonly ICommandController _CommandController;

        protected CommandedControl()
        {}

        protected CommandedControl(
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
          ICommandControllerProvider commandControllerProvider)
          : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider)
        {
            // View is virtual and is read here, before the constructor bodies of any derived class
            // have run, so an override must not depend on fields those bodies set.
            _CommandController = commandControllerProvider[View];
        }

        protected CommandedControl(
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
          ICommandControllerProvider commandControllerProvider,
          IViewMappingProvider viewMappingProvider,
          Guid? instanceId,
          string instanceType)
          : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
            _CommandController = commandControllerProvider[View];
        }

        public virtual object Value { get; set; }

        protected override bool OnF1()
        {
            // This local hides the Value property and only carries the handled flag.
            bool Value = false;
            // Positional arguments for ShowCommandForm: the out flag first, then a null status.
            object[] args = { Value, null };

            Invoke(new ShowCommandFormDelegate(ShowCommandForm), args);
            // Invoke writes the out parameter back into the argument array, so args[0] now holds
            // the handled flag.
            Value = (bool)args[0];

            if (!Value)
            {
                base.OnF1();
            }
            // F1 always counts as consumed, whether or not the base handler ran.
            return true;
        }
        protected virtual CommandAction ShowCommandForm(out bool handled, CommandFormStatus status = null)
        {
            CommandAction action = _CommandController.ShowMenu(status);
            // handled is true only when the menu returned Insert; the action is returned either
            // way.
            if (handled = action == CommandAction.Insert)
            {
                // The cast throws if the resolved tools view is not a MetadataDialog.
                MetadataDialog tools = (MetadataDialog)Injector.Resolve<IToolsView>();
                tools.ShowDialog();

                Value = tools.Value;
            }
            return action;
        }
    }
}
