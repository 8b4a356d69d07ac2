/*
 * Typed publish/subscribe event: Subscribe wraps the handler and an optional filter in
 * DelegateReference objects, picks a subscription class by ThreadOption, registers it through
 * InternalSubscribe and returns the token, while Publish hands the payload to InternalPublish. The
 * short Subscribe overloads all funnel into the six-argument one, filling in publisher or UI
 * thread, no filter and a false keep-alive flag unless these are given. Contains and Unsubscribe
 * search the Subscriptions list under its lock, matching by delegate equality.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Utility.Events;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class PubSubEvent<TPayload> : EventBase
    {
        #region Constructor

        public PubSubEvent()
        {
        }

        #endregion

        #region Private Properties

        private IDispatcher _dispatcher;

        /// <summary>
        /// Created on first use and then shared by every UI-thread subscription of this event.
        /// </summary>
        private IDispatcher Dispatcher
        {
            get
            {
                if (_dispatcher == null)
                {
                    _dispatcher = new Dispatcher();
                }
                return _dispatcher;
            }
        }

        #endregion

        #region Public Methods

        public virtual bool Contains(Action<TPayload> subscriber)
        {
            IEventSubscription subscription;
            // Delegate == compares method and target, so the same method on the same instance
            // matches, but a lambda written again elsewhere is a different method and does not.
            lock (this.Subscriptions)
            {
                subscription = (from e in this.Subscriptions.Cast<EventSubscription<TPayload>>()
                                where e.Action == subscriber
                                select e).FirstOrDefault();
            }
            return (subscription != null);
        }

        public virtual void Publish(TPayload payload)
        {
            InternalPublish(payload);
        }

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter, object uiObject, int? priority)
        {
            var actionReference = new DelegateReference(action, keepSubscriberReferenceAlive);
            // Without a filter, a predicate accepting every payload is used, always created with
            // the keep-alive flag true whatever the caller passed.
            var filterReference = filter != null ? new DelegateReference(filter, keepSubscriberReferenceAlive) : new DelegateReference(new Predicate<TPayload>(payload => true), true);
            EventSubscription<TPayload> subscription;
            switch (threadOption)
            {
                case ThreadOption.PublisherThread:
                    subscription = new EventSubscription<TPayload>(actionReference, filterReference, priority);
                    break;
                case ThreadOption.BackgroundThread:
                    subscription = new BackgroundEventSubscription<TPayload>(actionReference, filterReference, priority);
                    break;
                // A null uiObject here yields a subscription whose action never runs, since its
                // weak reference has no target.
                case ThreadOption.UiThread:
                    subscription = new DispatcherEventSubscription<TPayload>(actionReference, filterReference, Dispatcher, uiObject, priority);
                    break;
                // Any ThreadOption value outside the three handled ones falls back to
                // publisher-thread delivery.
                default:
                    subscription = new EventSubscription<TPayload>(actionReference, filterReference, priority);
                    break;
            }

            return InternalSubscribe(subscription);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            // The null literal binds to the int? priority overload (int? converts to object, not
            // back), so this subscribes on the publisher thread with no priority.
            return Subscribe(action, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            // The null binds to the bool/int? overload, keeping publisher-thread delivery.
            return Subscribe(action, keepSubscriberReferenceAlive, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, object uiObject)
        {
            // Routes through the object/int? overload, so supplying a UI object always means
            // UiThread delivery.
            return Subscribe(action, uiObject, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive, object uiObject)
        {
            return Subscribe(action, keepSubscriberReferenceAlive, uiObject, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, int? priority)
        {
            return Subscribe(action, ThreadOption.PublisherThread, priority);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, int? priority)
        {
            return Subscribe(action, threadOption, false, null, null, priority);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive, int? priority)
        {
            return Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, null, null, priority);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, object uiObject, int? priority)
        {
            return Subscribe(action, ThreadOption.UiThread, false, null, uiObject, priority);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive, object uiObject, int? priority)
        {
            return Subscribe(action, ThreadOption.UiThread, keepSubscriberReferenceAlive, null, uiObject, priority);
        }

        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (this.Subscriptions)
            {
                // Only the first matching subscription is removed; if the same delegate was
                // subscribed twice, one entry remains.
                var item = (from e in this.Subscriptions.Cast<EventSubscription<TPayload>>()
                            where e.Action == subscriber
                            select e).FirstOrDefault();
                if (item != null)
                {
                    Subscriptions.Remove(item);
                }
            }
        }

        #endregion
    }
}
