/*
 * Maps validation ids to the instance type each validation checks. The map is filled lazily on the
 * first Get from all injected validation metadata, and Clear empties it so the next Get reloads
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Extensions;

using SYDAFEN.Common.Utility.DependencyInjection;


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
			// An empty map means not yet loaded; if loading adds nothing, every call loads again.
			if (!_map.Any())
			{
				var metas = Injector.ResolveAll<IValidationMetadata>();
				metas.ForEach(vm =>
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

			// Unknown ids are logged at debug level and yield null rather than throwing.
			return _map.ContainsKey(validationId) ? _map[validationId] : null;
		}

		private void LoadValidationType(ValidationData validation)
		{
			// Entries with no id and "Validate List" entries are skipped; a duplicate id makes
			// Dictionary.Add throw.
			if (validation.ValidationId != null && validation.ValidationId != "Validate List")
			{
				// Generic enumerable types map to their first type argument, so
				// List<CoarseWoodyDebrisPiece> gives CoarseWoodyDebrisPiece.
				var instType = validation.InstanceType.IsGenericType && typeof (System.Collections.IEnumerable).IsAssignableFrom(validation.InstanceType)
					              ? validation.InstanceType.GetGenericArguments().First()
					              : validation.InstanceType;
				_map.Add(validation.ValidationId, instType);
			}
		}
	}
}
