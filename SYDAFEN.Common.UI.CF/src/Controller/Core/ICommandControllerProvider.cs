/*
 * Looks up command controllers by view name, and IsRegistered checks a name before the indexer is
 * used.
 */
namespace SYDAFEN.Common.UI.Controller.Core
{
    public interface ICommandControllerProvider
    {
        ICommandController this[string viewName] { get; }

        bool IsRegistered(string viewName);
    }
}
