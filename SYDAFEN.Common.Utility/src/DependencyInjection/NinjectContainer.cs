/*
 * Resolves services first from a dictionary of explicit registrations keyed by type and name, then
 * from a Ninject kernel that is itself stored in that dictionary under the IKernel key. Register,
 * Release and disposal work on the dictionary, while object release and fallback resolution go to
 * the kernel, so nothing reaches the kernel until one is registered. The Try methods turn failures
 * into null or false, and Resolve turns a null into an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using Ninject;
using Ninject.Parameters;

namespace SYDAFEN.Common.Utility.DependencyInjection
{
    public class NinjectContainer : Disposable, IDependencyInjectionContainer
    {
        #region Constructor(s)
        public NinjectContainer()
        {
            // Key under which TryResolve, TryResolveAll and Release look up the kernel.
            _diKey = new DependencyKey(typeof(IKernel), null);
        }
        #endregion

        #region Attribute(s)

        private readonly DependencyKey _diKey;

        private readonly Dictionary<DependencyKey, object> _locator =
            new Dictionary<DependencyKey, object>(new DependencyKeyComparer());

        #endregion

        #region IDependencyInjectionContainer

        /// <summary>
        /// Answers by actually resolving, so it may construct a kernel-bound instance; any
        /// exception, not only a failed lookup, gives false.
        /// </summary>
        public bool CanResolve(Type type, string name, IEnumerable<InjectorParameter> args)
        {
            var canResolve = false;
            try
            {
                canResolve = TryResolve(type, name, args) != null;
            }
            catch
            {
                // CanResolve must not exceptionally fault.
            }

            return canResolve;
        }

        public void Register(Type type, object service, string name)
        {
            var key = new DependencyKey(type, name);
            // Dictionary.Add throws on a duplicate key, so registering the same type and name
            // twice fails; TryRegister turns that failure into false.
            _locator.Add(key, service);
        }

        public bool Release(object obj)
        {
            // Without a registered kernel nothing is released and the result is false; otherwise
            // the kernel's own answer is returned.
            var released = _locator.TryGetValue(_diKey, out var kernelObj);
            if (released)
                released = ((IKernel) kernelObj).Release(obj);
            return released;
        }

        public bool Release(Type type, string name)
        {
            var key = new DependencyKey(type, name);
            var released = _locator.ContainsKey(key);
            if (released)
            {
                // The service is taken out of the map before disposal, so it is no longer
                // resolvable even if Dispose throws.
                var disposableService = _locator[key] as IDisposable;
                _locator.Remove(key);
                disposableService?.Dispose();
            }

            return released;
        }

        public object Resolve(Type type, string name, IEnumerable<InjectorParameter> parameters)
        {
            // A null from TryResolve, whether from a logged failure or from no match, becomes an
            // exception naming the type.
            return TryResolve(type, name, parameters) ?? throw new Exception($"Unable to resolve object for type {type.FullName}");
        }

        public IEnumerable<object> ResolveAll(Type type, IEnumerable<string> names)
        {
            return TryResolveAll(type, names);
        }

        public bool TryRegister(Type type, object service, string name)
        {
            var registered = true;
            try
            {
                Register(type, service, name);
            }
            catch
            {
                registered = false;
            }

            return registered;
        }

        /// <summary>
        /// An explicit registration wins over the kernel; whether the name and the args are empty
        /// or null picks one of the four kernel.Get overloads.
        /// </summary>
        public object TryResolve(Type type, string name, IEnumerable<InjectorParameter> args)
        {
            object service = null;
            try
            {
                var key = new DependencyKey(type, name);
                if (_locator.TryGetValue(key, out var obj))
                {
                    service = obj;
                }
                else if (_locator.TryGetValue(_diKey, out var kernelObj))
                {
                    var kernel = (IKernel)kernelObj;

                    // E.g. name "main" with no args calls kernel.Get(type, "main"); no name with
                    // two args passes both as constructor arguments.
                    service = string.IsNullOrEmpty(name)
                        ? args == null || !args.Any()
                            ? kernel.Get(type)
                            : kernel.Get(type, GetParameters(args))
                        : args == null || !args.Any()
                            ? kernel.Get(type, name)
                            : kernel.Get(type, name, GetParameters(args));
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Unable to resolve object for type {type.FullName}", ex);
                // Any failure, including from the kernel, is logged and gives null; Resolve throws
                // where nothing is resolved.
            }

            return service;
        }

        /// <summary>
        /// With null names it returns every registration whose key type equals type, whatever its
        /// name, plus the kernel's GetAll results; with names it resolves each one and skips
        /// misses.
        /// </summary>
        public IEnumerable<object> TryResolveAll(Type type, IEnumerable<string> names)
        {
            var namesList = names != null ? names.ToList() : null;
            var services = new List<object>();

            try
            {
                var objects = new List<object>();

                if (namesList == null)
                {
                    // Compares the registered key type, not the service's runtime type, so only
                    // services registered under exactly this type are returned.
                    _locator.Keys.Where(key => key.Type == type).ForEach(key => objects.Add(_locator[key]));
                    if (_locator.TryGetValue(_diKey, out var kernel))
                    {
                        objects.AddRange(((IKernel)kernel).GetAll(type));
                    }
                }
                else
                {
                    // Each name goes through TryResolve, so a name missing from the dictionary
                    // still falls back to the kernel.
                    namesList.ForEach(name =>
                    {
                        var obj = TryResolve(type, name, null);
                        if (obj != null)
                        {
                            objects.Add(obj);
                        }
                    });
                }

                services = objects;
            }
            catch (Exception ex)
            {
                Log.Warning("Error in 'IEnumerable TryResolve'", ex);
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                // Failure returns null rather than an empty list, and breaks into an attached
                // debugger first.
                services = null;
            }

            return services;
        }

        #endregion

        #region Disposable

        /// <summary>
        /// Every registered IDisposable is disposed, including the kernel when it is disposable,
        /// before the map is emptied.
        /// </summary>
        protected override void OnDisposing()
        {
            _locator.Values.ForEach(obj =>
            {
                if (obj is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            });

            _locator.Clear();
        }

        #endregion

        #region Helper(s)

        private bool ValidateType(Type type, object service)
        {
            var serviceType = service.GetType();
            var validated = type == serviceType || serviceType.GetInterfaces().Any(intf => intf == type);
            for (var baseType = serviceType.BaseType; baseType != null && baseType.IsPublic && !validated; baseType = baseType.BaseType)
            {
                validated = baseType == type;
            }
            return validated;
        }

        private IParameter[] GetParameters(IEnumerable<InjectorParameter> args)
        {
            var parameters = new List<IParameter>();
            // Each InjectorParameter becomes a Ninject ConstructorArgument with the same name and
            // value, so names must match constructor parameter names.
            args.ForEach(arg => parameters.Add(new ConstructorArgument(arg.Name, arg.Value)));
            return parameters.ToArray();
        }

        private IEnumerable<string> NameList(IEnumerable<string> names)
        {
            return names?.ToList();
        }


        #endregion
    }
}
