/*
 * Runs a one-argument delegate through a UI object, finding InvokeRequired and Invoke(Delegate,
 * object[]) by reflection. It calls Invoke only when InvokeRequired is true and returns that flag.
 * When the flag is false the delegate is not run, so the caller must run it directly.
 */
using System;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class Dispatcher : IDispatcher
    {
        public bool BeginInvoke(Delegate method, object arg, object uiObject)
        {
            var type = uiObject.GetType();
            var invokeRequiredProp = type.GetProperty("InvokeRequired");
            var invokeMethod = type.GetMethod("Invoke", new[] { typeof(Delegate), typeof(object[]) });
            var ret = uiObject.GetValue<bool>(invokeRequiredProp);
            if (ret)
            {
                invokeMethod.Invoke(uiObject, new object[] { method, new object[] { arg } });
            }
            return ret;
        }
    }
}
