/*
 * Wraps an event subscription so its action is handed to a dispatcher along with a weakly held UI
 * object. The action is called directly when the dispatcher declines it.
 */
using SYDAFEN.Common.Utility.Events;
using System;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{

    public class DispatcherEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        private readonly IDispatcher _dispatcher;
        /// <summary>
        /// Weak so the subscription does not keep the UI object alive; once that object is
        /// collected, InvokeAction runs nothing at all.
        /// </summary>
        private readonly WeakReference _invoker;

        public DispatcherEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference, IDispatcher dispatcher, object uiObject, int? priority)
            : base(actionReference, filterReference, priority)
        {
            _dispatcher = dispatcher;
            _invoker = new WeakReference(uiObject);
        }

        /// <summary>
        /// Attempt Dispatch, and if fails, just invoke.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="argument"></param>
        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            // The direct call happens only when the UI object is alive and BeginInvoke returns
            // false.
            if ((null != _invoker.Target) && (!_dispatcher.BeginInvoke(action, argument, _invoker.Target)))
            { action(argument); }
        }
    }
}
