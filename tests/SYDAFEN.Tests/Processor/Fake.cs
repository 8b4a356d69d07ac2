/*
 * Builds a RealProxy over interface T whose transparent proxy routes every call to Invoke. Invoke
 * looks the call up by method name in the registered answers and passes them the raw argument
 * array. Properties are keyed by their accessor names, such as get_X and set_X, and overloads
 * share one answer. Calls with no answer return the default for a value type and null otherwise.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace SYDAFEN.Tests.Processor;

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
        // A later On for the same name replaces the earlier answer. Returning this lets calls be
        // chained.
        _answers[member] = answer;
        return this;
    }

    public override IMessage Invoke(IMessage msg)
    {
        var call = (IMethodCallMessage)msg;
        var returnType = ((MethodInfo)call.MethodBase).ReturnType;
        // An unanswered call returning int or bool gets 0 or false, and any reference type gets
        // null.
        var result = _answers.TryGetValue(call.MethodName, out var answer) ? answer(call.Args)
            : returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
        // A void method's result is dropped, so an answer for a setter may return any value.
        if (returnType == typeof(void))
            result = null;
        // The return message carries no out arguments.
        return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
    }
}
