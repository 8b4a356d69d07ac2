/*
 * Base for controllers that supply the key labels of a command form and open it as a modal pop-up.
 * Subclasses give the function and numeric labels and the view name, and ShowMenu hands the
 * controller itself to the resolved pop-up form, then returns the action the user picked.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.UI.Controller.Core
{
    /// <summary>
    /// abstract base class for command form controllers.  Holds state for the current
    /// command form.
    /// </summary>
    public abstract class CommandController : ICommandController
    {
        protected readonly IGlobal _Global;
        protected readonly IDataGlobal _DataGlobal;

        public abstract string[] FunctionText { get; }
        public abstract string[] NumericText { get; }
        public abstract string View { get; }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so Title stays null until it
        /// is assigned.
        /// </summary>
        public CommandController(IGlobal global, IDataGlobal dataGlobal)
        {
            _Global = global;
            _DataGlobal = dataGlobal;
        }

        protected CommandController()
        {
            Title = "Form Commands";
        }

        public CommandAction ShowMenu(CommandFormStatus status)
        {
            var action = CommandAction.None;

            // The status snapshot is passed to the form only when one is given. With null, the
            // form is resolved without a status parameter.
            var popUpForm = status != null ?
                Injector.Resolve<CommandPopUpForm>(Injector.IsParameter(this, "commandController"),
                                                   Injector.IsParameter(null, "headerText"),
                                                   Injector.IsParameter(status, "status")) :
                Injector.Resolve<CommandPopUpForm>(Injector.IsParameter(this, "commandController"),
                                                   Injector.IsParameter(null, "headerText"));
            // Returns CommandAction.None unless the dialog closes with OK.
            if (popUpForm.ShowDialog() == DialogResult.OK)
            {
                action = popUpForm._Action;
            }
            return action;
        }

        public string Title { get; set; }
    }
}
