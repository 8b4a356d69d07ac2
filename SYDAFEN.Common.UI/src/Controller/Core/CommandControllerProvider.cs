/*
 * Gathers every registered ICommandController once, at construction, and serves each one by the
 * name its View property returns.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Controller.Core
{
    public class CommandControllerProvider : ICommandControllerProvider
    {
        readonly IDictionary<string, ICommandController> _commandControllers;

        public CommandControllerProvider()
        {
            var commandControllers = Injector.ResolveAll<ICommandController>();
            _commandControllers = new Dictionary<string, ICommandController>();
            // Dictionary.Add throws if two controllers report the same View, so each view name
            // must be unique.
            commandControllers.ForEach(commandController => _commandControllers.Add(commandController.View, commandController));
        }

        public bool IsRegistered(string viewName)
        {
            return _commandControllers.ContainsKey(viewName);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unregistered name. Callers can test with IsRegistered
        /// first.
        /// </summary>
        public ICommandController this[string viewName]
        {
            get { return _commandControllers[viewName]; }
        }
    }
}
