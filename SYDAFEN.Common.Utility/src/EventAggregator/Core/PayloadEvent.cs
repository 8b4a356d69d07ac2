/*
 * Wraps one shared PubSubEvent type for a single owner: Publish and Subscribe look up the
 * aggregator's T instance through GetEvent<T> and forward to it, and the returned token is kept so
 * that Unsubscribe, or disposing the wrapper, can hand it back. Subclasses supply the aggregator
 * through the protected constructor.
 */
using System;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    /// <summary>
    /// This event has two template types: the event type, which is used by the
    /// aggregator that mediates between the publisher and the subscriber, and
    /// the payload.  The payload is the single argument delivered to subscribers
    /// when notifications are sent to an event instance.
    /// </summary>
    [Serializable]
    public class PayloadEvent<T, TPayload> : Disposable, IPayloadEvent<T, TPayload> where T : PubSubEvent<TPayload>, new()
    {
        #region Fields and Constants

        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Holds only the latest subscription's token; a second Subscribe overwrites it, so
        /// Unsubscribe then removes just the second one.
        /// </summary>
        private SubscriptionToken _token;

        #endregion

        #region Constructor

        protected PayloadEvent(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Protected Methods

        protected override void OnDisposing()
        {
            // Disposing runs Unsubscribe, returning the stored token if one exists.
            this.Unsubscribe();
        }

        #endregion

        #region Public Methods

        public void Publish(TPayload payload)
        {
            _eventAggregator.GetEvent<T>().Publish(payload);
        }

        public void Subscribe(Action<TPayload> action)
        {
            _token = _eventAggregator.GetEvent<T>().Subscribe(action);
        }

        public void Subscribe(Action<TPayload> action, int priority)
        {
            // The int binds to PubSubEvent's int? priority overload, giving publisher-thread
            // delivery.
            _token = _eventAggregator.GetEvent<T>().Subscribe(action, priority);
        }

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            _token = _eventAggregator.GetEvent<T>().Subscribe(action, threadOption);
        }

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption, int priority)
        {
            _token = _eventAggregator.GetEvent<T>().Subscribe(action, threadOption, priority);
        }

        public void Subscribe(Action<TPayload> action, object uiObject)
        {
            // An object argument binds to the UI-thread overloads, so the handler is marshalled to
            // that object's thread.
            _token = _eventAggregator.GetEvent<T>().Subscribe(action, uiObject);
        }

        public void Subscribe(Action<TPayload> action, object uiObject, int prority)
        {
            _token = _eventAggregator.GetEvent<T>().Subscribe(action, uiObject, prority);
        }

        public void Unsubscribe()
        {
            // Nothing happens if Subscribe was never called; the token is not cleared afterwards.
            if (_token != null)
            {
                _eventAggregator.GetEvent<T>().Unsubscribe(_token);
            }
        }

        #endregion
    }
}
