/*
 * Static entry point to one process-wide dependency container, created as a NinjectContainer when
 * the class is first used. Every overload funnels into a single call on that container. Missing
 * name, argument or name-list parameters are filled with null, and the generic forms only add
 * typeof(T) and a cast on the way back. Registration, resolution, release and the Try variants all
 * share the same _container field, so Dispose must be the last call. After it the field is null,
 * and any member that reaches the container throws a NullReferenceException; IsInitialized lets
 * callers check for that first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Utility.DependencyInjection
{
    public static class Injector
    {
        /// <summary>
        /// Shared by every call in the process and replaced only by Dispose, which sets it to null;
        /// nothing here creates a new one afterwards.
        /// </summary>
        private static IDependencyInjectionContainer _container = new NinjectContainer();

        public static bool CanResolve(Type type)
        {
            return CanResolve(type, null);
        }

        public static bool CanResolve(Type type, string name)
        {
            return CanResolve(type, name, null);
        }

        /// <summary>
        /// The widest CanResolve overload; every other CanResolve ends here, with null standing for
        /// no name and no arguments.
        /// </summary>
        public static bool CanResolve(Type type, string name, IEnumerable<InjectorParameter> args)
        {
            return _container.CanResolve(type, name, args);
        }

        public static bool CanResolve<T>()
        {
            return CanResolve<T>(null);
        }

        public static bool CanResolve<T>(string name)
        {
            return CanResolve<T>(name, null);
        }

        public static bool CanResolve<T>(string name, IEnumerable<InjectorParameter> args)
        {
            return CanResolve(typeof(T), name, args);
        }

        /// <summary>
        ///     Unloads all services to make sure any and all object in the container can be unloaded.
        /// </summary>
        public static void Dispose()
        {
            _container.Dispose();

            // Clearing the field makes IsInitialized report false; a later call that reaches the
            // container fails with a NullReferenceException, and so does a second Dispose.
            _container = null;
        }

        public static bool IsInitialized()
        {
            return (_container != null);
        }

        /// <summary>
        /// Pairs any value with a parameter name, so a call can read as
        /// Resolve&lt;T&gt;(value.IsParameter("name")).
        /// </summary>
        public static InjectorParameter IsParameter(this Object parameter, string parameterName)
        {
            return new InjectorParameter(parameterName, parameter);
        }

        public static void Register(Type type, object service)
        {
            Register(type, service, null);
        }

        public static void Register(Type type, object service, string name)
        {
            _container.Register(type, service, name);
        }

        public static void Register<T>(object service)
        {
            Register<T>(service, null);
        }

        public static void Register<T>(object service, string name)
        {
            Register(typeof (T), service, name);
        }

        /// <summary>
        /// An argument statically typed as Type binds to Release(Type) instead of this overload,
        /// because Type is the more specific parameter type.
        /// </summary>
        public static bool Release(object obj)
        {
            return _container.Release(obj);
        }

        public static bool Release(Type type)
        {
            return Release(type, null);
        }

        public static bool Release(Type type, string name)
        {
            return _container.Release(type, name);
        }

        public static bool Release<T>()
        {
            return Release(typeof (T), null);
        }

        public static bool Release<T>(string name)
        {
            return Release(typeof (T), name);
        }

        /// <summary>
        /// The cast to T throws if the container hands back an object of another type.
        /// </summary>
        public static T Resolve<T>(string name)
        {
            return (T) Resolve(typeof (T), name);
        }

        /// <summary>
        /// Also serves a bare Resolve&lt;T&gt;() with no arguments, which hands the container an
        /// empty array rather than null.
        /// </summary>
        public static T Resolve<T>(params InjectorParameter[] args)
        {
            return (T)Resolve(typeof(T), null, args);
        }

        public static T Resolve<T>(IEnumerable<InjectorParameter> args)
        {
            return (T)Resolve(typeof(T), null, args);
        }

        public static T Resolve<T>(string name, params InjectorParameter[] args)
        {
            return (T) Resolve(typeof (T), name, args);
        }

        public static T Resolve<T>(string name, IEnumerable<InjectorParameter> args)
        {
            return (T) Resolve(typeof (T), name, args);
        }

        public static object Resolve(Type type)
        {
            return Resolve(type, null, null);
        }

        public static object Resolve(Type type, string name)
        {
            return _container.Resolve(type, name, null);
        }

        public static object Resolve(Type type, IEnumerable<InjectorParameter> args)
        {
            return _container.Resolve(type, null, args);
        }

        /// <summary>
        /// Both three-argument overloads make the same container call, so whichever one the
        /// compiler picks for a null argument list, the result is the same.
        /// </summary>
        public static object Resolve(Type type, string name, params InjectorParameter[] args)
        {
            return _container.Resolve(type, name, args);
        }

        public static object Resolve(Type type, string name, IEnumerable<InjectorParameter> args)
        {
            return _container.Resolve(type, name, args);
        }

        /// <summary>
        /// An empty names array is turned into null, so the container never sees an empty list; a
        /// null array throws in Any() instead.
        /// </summary>
        public static IEnumerable<T> ResolveAll<T>(params string[] names)
        {
            return ResolveAll<T>(names.Any() ? names.ToList() : null);
        }

        public static IEnumerable<T> ResolveAll<T>(IEnumerable<string> names)
        {
            // Cast<T> is deferred, so an element of the wrong type throws only when the sequence
            // is enumerated, not when this returns.
            return _container.ResolveAll(typeof (T), names).Cast<T>();
        }

        public static IEnumerable<object> ResolveAll(Type type)
        {
            // A bare null binds to the params string[] overload below, which passes null on to the
            // IEnumerable overload.
            return ResolveAll(type, null);
        }

        public static IEnumerable<object> ResolveAll(Type type, IEnumerable<string> names)
        {
            return _container.ResolveAll(type, names);
        }

        /// <summary>
        /// Unlike ResolveAll&lt;T&gt;(params string[]), this also guards against a null array, and
        /// maps both null and empty to null.
        /// </summary>
        public static IEnumerable<object> ResolveAll(Type type, params string[] names)
        {
            return ResolveAll(type, names != null && names.Any() ? names.ToList() : null);
        }

        public static bool TryRegister<T>(object service)
        {
            return TryRegister<T>(service, null);
        } 
        
        /// <summary>
        /// The return value comes straight from the container's TryRegister; unlike Register, there
        /// is no overload that takes a Type.
        /// </summary>
        public static bool TryRegister<T>(object service, string name)
        {
            return _container.TryRegister(typeof(T), service, name);
        }

        public static T TryResolve<T>()
        {
            return TryResolve<T>(null, null);
        }

        public static T TryResolve<T>(string name)
        {
            return TryResolve<T>(name, null);
        }

        /// <summary>
        /// If the container returns null and T is a value type, the unboxing cast throws
        /// NullReferenceException.
        /// </summary>
        public static T TryResolve<T>(string name, IEnumerable<InjectorParameter> args)
        {
            return (T)TryResolve(typeof(T), name, args);
        }

        public static object TryResolve(Type type)
        {
            return TryResolve(type, null, null);
        }

        public static object TryResolve(Type type, string name)
        {
            return TryResolve(type, name, null);
        }

        /// <summary>
        /// The widest TryResolve overload; all TryResolve overloads end here, with null for any
        /// omitted name or argument list.
        /// </summary>
        public static object TryResolve(Type type, string name, IEnumerable<InjectorParameter> args)
        {
            return _container.TryResolve(type, name, args);
        }

        public static IEnumerable<object> TryResolveAll(Type type)
        {
            return TryResolveAll(type, null);
        }

        public static IEnumerable<object> TryResolveAll(Type type, IEnumerable<string> names)
        {
            return _container.TryResolveAll(type, names);
        }

        public static IEnumerable<T> TryResolveAll<T>()
        {
            return TryResolveAll<T>(null);
        }

        public static IEnumerable<T> TryResolveAll<T>(IEnumerable<string> names)
        {
            // As in ResolveAll<T>, the cast is deferred until enumeration.
            return TryResolveAll(typeof (T), names).Cast<T>();
        }
    }
}
