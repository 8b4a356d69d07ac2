using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Tool;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.EventAggregator.SelfTracking;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Tests.Processor;

/// <summary>
/// What the program registers before the first tracked object is made, and what a tracked tree
/// reads: the site purpose and in/out.
/// </summary>
internal static class ProcessorServices
{
    private static readonly object Gate = new();

    private class NoInOut : IInOutCalculator
    {
        public bool? CalculateIsOut(TreeDetailVm tvm) => null;
    }

    public static void Register()
    {
        lock (Gate)
        {
            Injector.TryRegister<IGetProxyProvider>(new GetProxyProvider());
            Injector.TryRegister<ISelfTrackingChildrenNames>(new SelfTrackingChildrenNames());
            Injector.TryRegister<IDeleted>(new Deleted(new EventAggregator()));
            Injector.TryRegister<IDataGlobal>(new DataGlobal(null) { SitePurpose = SitePurpose.B });
            Injector.TryRegister<IInOutCalculator>(new NoInOut());
        }
    }

    /// <summary>Binds service to T, in place of whatever another test bound.</summary>
    public static void Bind<T>(T service)
    {
        lock (Gate)
        {
            Injector.Release<T>();
            Injector.Register<T>(service);
        }
    }
}

/// <summary>
/// An interface stand-in: the members given answer, any other returns its type's default.
/// </summary>
internal class Fake<T> : RealProxy where T : class
{
    private readonly Dictionary<string, Func<object[], object>> _answers = new();

    public Fake() : base(typeof(T)) { }

    public T Object => (T)GetTransparentProxy();

    public Fake<T> On(string member, Func<object[], object> answer)
    {
        _answers[member] = answer;
        return this;
    }

    public override IMessage Invoke(IMessage msg)
    {
        var call = (IMethodCallMessage)msg;
        var returnType = ((MethodInfo)call.MethodBase).ReturnType;
        var result = _answers.TryGetValue(call.MethodName, out var answer) ? answer(call.Args)
            : returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
        if (returnType == typeof(void))
            result = null;
        return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
    }
}
