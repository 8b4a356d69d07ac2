/*
 * Maps view names to types using every IValidationView that the Injector resolves, and answers
 * lookups both ways: from name to type and from type to name.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Validation.Core
{
    public class DynamicViewProvider : IDynamicViewProvider
    {
        private readonly Dictionary<string, System.Type> _viewNameClassFqn;

        public DynamicViewProvider()
        {
            // The table is built once, at construction. Views that ResolveAll does not return at
            // this point are never known to this instance.
            var validationViews = Injector.ResolveAll<IValidationView>();
            _viewNameClassFqn = new Dictionary<string, System.Type>();
            // Dictionary.Add throws ArgumentException if two views report the same View name.
            validationViews.ForEach(validationView => _viewNameClassFqn.Add(validationView.View, validationView.Type));
        }

        public bool IsRegistered(string viewTag)
        {
            return _viewNameClassFqn.ContainsKey(viewTag);
        }

        public System.Type this[string viewTag]
        {
            // Throws KeyNotFoundException for an unknown tag, so check IsRegistered first.
            get { return _viewNameClassFqn[viewTag]; }
        }

        public string Name(System.Type type)
        {
            var matches = _viewNameClassFqn
                .Where(kvp => kvp.Value == type);

            // Returns null when no name maps to the type. Single throws if several names map to
            // the same type.
            if (!matches.Any())
            {
                return null;
            }

            return matches.Single().Key;
        }
    }
}
