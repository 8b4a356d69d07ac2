/*
 * Maps each validation view's name to the type that implements it. The map is built once from
 * every IValidationView the injector resolves. Lookups go by name, or back from a type to its
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Validation.Core
{
    public class DynamicViewProvider : IDynamicViewProvider
    {
        private readonly Dictionary<string, Type> _viewNameClassFqn;

        public DynamicViewProvider()
        {
            var validationViews = Injector.ResolveAll<IValidationView>();

            _viewNameClassFqn = new Dictionary<string, Type>();
            // Add throws if two registered views give the same View name.
            validationViews.ForEach(validationView => _viewNameClassFqn.Add(validationView.View, validationView.Type));
        }

        public bool IsRegistered(string viewTag)
        {
            return _viewNameClassFqn.ContainsKey(viewTag);
        }

        /// <summary>
        /// An unknown tag throws KeyNotFoundException, so check IsRegistered first.
        /// </summary>
        public Type this[string viewTag] => _viewNameClassFqn[viewTag];

        public string Name(Type type)
        {
            var query = from kvp in _viewNameClassFqn
                        where kvp.Value == type
                        select kvp;
            // Returns null when no name maps to the type; Single throws if several names do.
            return !query.Any() ? null : query.Single().Key;
        }
    }
}
