/*
 * A typed publish/subscribe event built on EventBase. Subscribe wraps the handler and an optional
 * filter in delegate references, picks a subscription class from the thread option and hands it to
 * InternalSubscribe for a token, while Publish passes the payload to InternalPublish. The short
 * Subscribe overloads all chain to the six-parameter one, with keepSubscriberReferenceAlive false,
 * no filter and no priority unless given. Those that take a uiObject use the UI thread and the
 * rest use the publisher thread. Contains and Unsubscribe search the shared Subscriptions list
 * under a lock on that list.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Utility.Events;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class PubSubEvent<TPayload> : EventBase
    {
        private IDispatcher _dispatcher;

        private IDispatcher Dispatcher
        {
            get
            {
                // Only UiThread subscriptions read this property, so a Dispatcher is built only
                // once such a subscription is made.
                if (_dispatcher == null)
                {
                    _dispatcher = new Dispatcher();
                }

                return _dispatcher;
            }
        }

        public virtual bool Contains(Action<TPayload> subscriber)
        {
            lock (Subscriptions)
            {
                // Every subscription this class adds derives from EventSubscription<TPayload>,
                // which the Cast relies on; matching compares each Action with the given delegate
                // using ==.
                IEventSubscription eventSubscription =
                    Subscriptions.Cast<EventSubscription<TPayload>>().FirstOrDefault(
                        evt => evt.Action == subscriber);
                return (eventSubscription != null);
            }
        }

        public virtual void Publish(TPayload payload)
        {
            base.InternalPublish(payload);
        }

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter, object uiObject,
                                                   int? priority)
        {
            IDelegateReference actionReference = new DelegateReference(action, keepSubscriberReferenceAlive);
            IDelegateReference filterReference;

            if (filter != null)
            {
                filterReference = new DelegateReference(filter, keepSubscriberReferenceAlive);
            }
            else
            {
                // With no filter, every payload passes; this default predicate is held with
                // keep-alive true, whatever the caller asked for the handler.
                filterReference = new DelegateReference(new Predicate<TPayload>(c => true), true);
            }

            EventSubscription<TPayload> subscription;
            // PublisherThread, and any value not listed, falls to the default, a plain
            // EventSubscription that runs the handler in the normal way.
            switch (threadOption)
            {
                case (ThreadOption.BackgroundThread):
                    subscription = new BackgroundEventSubscription<TPayload>(actionReference, filterReference, priority);
                    break;
                case (ThreadOption.UiThread):
                    subscription = new DispatcherEventSubscription<TPayload>(actionReference, filterReference, Dispatcher, uiObject, priority);
                    break;
                default:
                    subscription = new EventSubscription<TPayload>(actionReference, filterReference, priority);
                    break;
            }

            return base.InternalSubscribe(subscription);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            // A null literal binds to the int? priority overload, not the object one, because int?
            // converts to object; this subscribes on the publisher thread with no priority.
            return Subscribe(action, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            // Here too null binds to the int? overload, so keeping the reference alive stays on
            // the publisher thread rather than the UI thread.
            return Subscribe(action, keepSubscriberReferenceAlive, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, object uiObject)
        {
            // uiObject is typed object, so this reaches the (action, object, int?) overload and
            // subscribes on the UI thread.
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
            lock (Subscriptions)
            {
                // FirstOrDefault removes only the first match, so a handler subscribed twice needs
                // two calls to Unsubscribe; an unknown handler is ignored.
                IEventSubscription actionToRemove =
                    Subscriptions.Cast<EventSubscription<TPayload>>().FirstOrDefault(evt => evt.Action == subscriber);
                if (actionToRemove != null)
                {
                    Subscriptions.Remove(actionToRemove);
                }
            }
        }
    }
}
