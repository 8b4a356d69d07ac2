/*
 * Registry that hands out one shared event object per event type: the first GetEvent<T> call
 * creates T and stores it keyed by its Type, and every later call for T returns that same
 * instance, so publishers and subscribers meet on it.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class EventAggregator : IEventAggregator
    {
        #region Fields and Constants

        private readonly Dictionary<Type, EventBase> _events;

        #endregion

        #region Constructor

        public EventAggregator()
        {
            _events = new Dictionary<Type, EventBase>();
        }

        #endregion

        #region Public Methods

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            // The lock makes the check-and-create atomic, so two threads asking for a new type at
            // once still share one instance.
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existingEvent))
                {
                    var newEvent = new TEventType();
                    _events[typeof(TEventType)] = newEvent;
                    return newEvent;
                }
                return (TEventType)existingEvent;
            }
        }

        #endregion
    }
}
