using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    /// <summary>
    /// Holds one event instance per event type for the lifetime of the aggregator.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events;

        public EventAggregator()
        {
            _events = new Dictionary<Type, EventBase>();
        }

        /// <summary>
        /// The dictionary is locked, so simultaneous first calls from several threads share one
        /// instance of an event.
        /// </summary>
        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            EventBase existingEvent;

            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out existingEvent))
                {
                    var newEvent = new TEventType();
                    _events[typeof(TEventType)] = newEvent;
                    return newEvent;
                }

                return (TEventType) existingEvent;
            }
        }
    }
}
