/*
 * Marshals a call onto a UI object's thread using reflection only: it reads the object's
 * InvokeRequired property and, when that is true, calls the object's Invoke(Delegate, object[])
 * method with the single argument.
 */
using System;
using System.Reflection;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class Dispatcher : IDispatcher
    {
        public bool BeginInvoke(Delegate method, object arg, object uiObject)
        {
            var type = uiObject.GetType();
            var propertyInfo = type.GetProperty("InvokeRequired");
            var methodInfo = type.GetMethod("Invoke", new[] { typeof(Delegate), typeof(object[]) });
            var result = Reflector.GetValue<bool>(uiObject, propertyInfo);
            // Returning false tells the caller nothing was marshalled and it must run the delegate
            // itself, as DispatcherEventSubscription does.
            if (result)
                methodInfo.Invoke(uiObject, new object[] { method, new object[] { arg } });
            return result;
        }
    }
}
