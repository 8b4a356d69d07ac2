/*
 * Subscription variant that delivers the payload on the thread owning a UI object, which is held
 * only through a WeakReference; it asks the IDispatcher to marshal the call and runs the action
 * directly when no marshalling is needed.
 */
using System;
using SYDAFEN.Common.Utility.Events;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class DispatcherEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        private readonly IDispatcher _dispatcher;
        private readonly WeakReference _invoker;

        public DispatcherEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference, IDispatcher dispatcher, object uiObject, int? priority) : base(actionReference, filterReference, priority)
        {
            _dispatcher = dispatcher;
            _invoker = new WeakReference(uiObject);
        }

        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            // If the UI object was collected, or was null at subscribe time, the action is skipped
            // entirely.
            if (_invoker.Target != null)
                if (!_dispatcher.BeginInvoke(action, argument, _invoker.Target))
                    action(argument);
        }
    }
}
