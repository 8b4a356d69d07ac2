/*
 * Contract for a view's command controller: its title, view name, function and numeric key labels,
 * and a menu that returns the chosen CommandAction.
 */
namespace SYDAFEN.Common.UI.Controller.Core
{
    using SYDAFEN.Common.UI.Forms.Command;

    public delegate CommandAction ShowCommandFormDelegate(out bool handled, CommandFormStatus status);

    public interface ICommandController
    {
        string[] FunctionText { get; }
        string[] NumericText { get; }
        string Title { get; }
        string View { get; }
        CommandAction ShowMenu(CommandFormStatus status);
    }
}
