/*
 * Maps validation ids to the type each validation applies to. The map is filled lazily on the
 * first Get from every registered IValidationMetadata, and Clear empties it so the next Get
 * rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    public class ValidationClassProvider : IValidationClassProvider
    {
        private readonly Dictionary<string, Type> _map;

        public ValidationClassProvider()
        {
            _map = new Dictionary<string, Type>();
        }

        public void Clear()
        {
            _map.Clear();
        }

        public Type Get(string validationId)
        {
            // An empty map triggers a full load, so if no metadata yields an id, every call loads
            // again.
            if (!_map.Any())
            {
                Injector.ResolveAll<IValidationMetadata>().ForEach(vm =>
                {
                    vm.PropertyValidations.ForEach(pv => pv.Value.ForEach(LoadValidationType));
                    vm.InstanceValidations.ForEach(LoadValidationType);
                    vm.ListValidations.ForEach(LoadValidationType);
                });
            }

            if (!_map.ContainsKey(validationId))
            {
                Log.Debug(string.Format("Cannot map BVR{0}.  BVR doesn't exist.", validationId));
            }
            return _map.ContainsKey(validationId) ? _map[validationId] : null;
        }

        private void LoadValidationType(ValidationData validation)
        {
            // Null ids and the "Validate List" id are never mapped.
            if (validation.ValidationId != null && validation.ValidationId != "Validate List")
            {
                // A generic enumerable instance type is unwrapped to its first type argument, so
                // List<Tree> maps to Tree; a non-generic type is kept as it is.
                var type = validation.InstanceType.IsGenericType && typeof(System.Collections.IEnumerable).IsAssignableFrom(validation.InstanceType)
                    ? validation.InstanceType.GetGenericArguments().First()
                    : validation.InstanceType;
                // Dictionary.Add throws if two validations share an id.
                _map.Add(validation.ValidationId, type);    
            }
        }
    }
}
