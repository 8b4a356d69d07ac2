/*
 * Indexes every ICommandController the injector resolves by the name in its View property, so
 * callers can ask whether a view has a controller and then fetch it. The table is filled once in
 * the constructor and never changes after that.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Processor.Processor;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Controller.Core
{
    public class CommandControllerProvider : ICommandControllerProvider
    {
        private readonly IDictionary<string, ICommandController> _commandControllers;

        public CommandControllerProvider()
        {
            var commandControllers = Injector.ResolveAll<ICommandController>();

            _commandControllers = new Dictionary<string, ICommandController>();
            // Dictionary.Add throws ArgumentException when two controllers report the same View,
            // and ArgumentNullException when a View is null, so either case makes construction
            // fail.
            commandControllers.ForEach(commandController => _commandControllers.Add(commandController.View, commandController));
        }

        public bool IsRegistered(string viewName)
        {
            return _commandControllers.ContainsKey(viewName);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown view name, so check IsRegistered first.
        /// </summary>
        public ICommandController this[string viewName]
        {
            get
            {
                return _commandControllers[viewName];
            }
        }
    }
}
