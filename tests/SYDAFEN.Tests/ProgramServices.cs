using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Ninject;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Tool;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.EventAggregator.SelfTracking;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Tests;

/// <summary>
/// What the programs register in the injector before the classes under test run, and the settings
/// they read, as the tests need them. The injector is static, so each is registered once.
/// </summary>
internal static class ProgramServices
{
    public class Config : IConfigurationManager
    {
        public NameValueCollection AppSettings { get; set; } = new NameValueCollection();
    }

    private class NoInOut : IInOutCalculator
    {
        public bool? CalculateIsOut(TreeDetailVm tvm) => null;
    }

    /// <summary>What must be registered before the first tracked object is made.</summary>
    public static void RegisterTracking()
    {
        Injector.TryRegister<IGetProxyProvider>(new GetProxyProvider());
        Injector.TryRegister<ISelfTrackingChildrenNames>(new SelfTrackingChildrenNames());
        Injector.TryRegister<IDeleted>(new Deleted(new EventAggregator()));
    }

    /// <summary>
    /// Tracking, and what a tracked tree reads: the site purpose (not ground call, so no site-index
    /// call) and in/out.
    /// </summary>
    public static void RegisterTrackedTree()
    {
        RegisterTracking();
        Injector.TryRegister<IDataGlobal>(new DataGlobal(null) { SitePurpose = SitePurpose.B });
        Injector.TryRegister<IInOutCalculator>(new NoInOut());
    }

    /// <summary>Every mapping of the data layer, which the mapper gathers through the injector.</summary>
    public static void RegisterDataMappings()
    {
        foreach (var type in typeof(DomainRepository).Assembly.GetTypes().Where(t => typeof(IMapping).IsAssignableFrom(t) && !t.IsAbstract))
        {
            if (!Injector.CanResolve(typeof(IMapping), type.FullName))
                Injector.Register(typeof(IMapping), Activator.CreateInstance(type, true), type.FullName);
        }
    }

    /// <summary>Binds service to T, in place of whatever another test bound.</summary>
    public static void Bind<T>(T service)
    {
        Injector.Release<T>();
        Injector.Register<T>(service);
    }

    /// <summary>
    /// The program's own kernel alone answers, as in the program: what other tests put in the injector is
    /// set aside until the returned object is disposed.
    /// </summary>
    public static IDisposable AsProgram(IKernel kernel) => new SetAside(kernel);

    private sealed class SetAside : IDisposable
    {
        private readonly IDictionary _locator;
        private readonly List<DictionaryEntry> _saved;

        public SetAside(IKernel kernel)
        {
            var container = typeof(Injector).GetField("_container", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            _locator = (IDictionary)container.GetType().GetField("_locator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(container);
            _saved = _locator.Keys.Cast<object>().Select(key => new DictionaryEntry(key, _locator[key])).ToList();
            _locator.Clear();
            Injector.Register<IKernel>(kernel);
        }

        public void Dispose()
        {
            _locator.Clear();
            _saved.ForEach(entry => _locator.Add(entry.Key, entry.Value));
        }
    }
}
