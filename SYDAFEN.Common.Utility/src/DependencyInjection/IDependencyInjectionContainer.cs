/*
 * Describes a disposable container that registers service instances by type and name and resolves
 * them with extra InjectorParameter arguments. It pairs register and resolve with Try forms,
 * checks resolvability through CanResolve, and releases an object or a named registration.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.DependencyInjection
{
    public interface IDependencyInjectionContainer : IDisposable
    {
        bool CanResolve(Type t, string name, IEnumerable<InjectorParameter> args);
        void Register(Type type, object service, string name);
        bool Release(object obj);
        bool Release(Type type, string name);
        object Resolve(Type t, string name, IEnumerable<InjectorParameter> args);
        IEnumerable<object> ResolveAll(Type t, IEnumerable<string> names);
        bool TryRegister(Type type, object service, string name);
        object TryResolve(Type t, string name, IEnumerable<InjectorParameter> args);
        IEnumerable<object> TryResolveAll(Type t, IEnumerable<string> names);
    }
}
