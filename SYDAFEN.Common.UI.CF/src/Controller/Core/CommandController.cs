/*
 * Abstract base for command controllers that open a modal command pop-up and return the action the
 * user picked. Subclasses supply the function and numeric label arrays and a view name. ShowMenu
 * passes the controller itself to the form it resolves through the injector.
 */
using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.Controller.Core
{
    public abstract class CommandController : ICommandController
    {
        protected readonly IGlobal _Global;
        protected readonly IDataGlobal _DataGlobal;

        public CommandController(IGlobal global, IDataGlobal dataGlobal)
        {
            _Global = global;
            _DataGlobal = dataGlobal;
        }

        /// <summary>
        /// Only this constructor sets a default Title; the global services stay unset on this path.
        /// </summary>
        protected CommandController() { Title = "Form Commands"; }

        public CommandAction ShowMenu(CommandFormStatus status)
        {
            var action = CommandAction.None;
            // Status is handed to the form only when non-null; otherwise the form gets just the
            // controller and a null header text.
            var frm = status != null
                          ? Injector.Resolve<CommandPopUpForm>
                                 (
                                     Injector.IsParameter(this, "commandController"), Injector.IsParameter(null, "headerText"),
                                     Injector.IsParameter(status, "status")
                                 )
                          : Injector.Resolve<CommandPopUpForm>
                                 (Injector.IsParameter(this, "commandController"), Injector.IsParameter(null, "headerText"));

            // Any dialog result other than OK, such as a cancel, leaves the action as
            // CommandAction.None.
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                action = frm._Action;
            }
            return action;
        }

        public string Title { get; set; }

        public abstract String[] FunctionText { get; }

        public abstract String[] NumericText { get; }

        public abstract String View { get; }
    }
}
