using System;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    /// <summary>
    /// we define a Payload class that could be whatever we want 
    //  Define the interface for our event.

    //  Although it is not mandatory to define the interface,  it could turn very handly 
    //  because we will be depending on it and not specific event.  
    //  In that way, defining an interface is like depending on a generalization

    //  We want our event to allow subscribers and publishers to get the payload
    /// </summary>
    /// <typeparam name="T">Event base type</typeparam>
    /// <typeparam name="TPayload">the payload type</typeparam>
    public interface IPayloadEvent<T, TPayload> : IDisposable
        where T : EventBase, new()
    {
        #region Public Methods

        /// <summary>
        /// Publish the payload
        /// </summary>
        void Publish(TPayload payload);

        /// <summary>
        /// Subscribe to this event using strong referentes
        /// The subscriber must implement the Action
        /// </summary>
        void Subscribe(Action<TPayload> action);

        /// <summary>
        /// Subscribe to the event using a specific thread to listen for this specfic
        /// subscriber
        /// </summary>
        void Subscribe(Action<TPayload> action, ThreadOption threadOption);

        /// <summary>
        /// Subscribe to the event using a specific subscriber
        /// </summary>
        void Subscribe(Action<TPayload> action, object uiObject);

        /// <summary>
        /// Subscribe to event using Priority
        /// </summary>
        void Subscribe(Action<TPayload> action, int priority);

        /// <summary>
        /// Subscribe to this event delegate using priority an different thread
        /// </summary>
        /// <param name="action"></param>
        /// <param name="threadOption">the thread that must call the action</param>
        /// <param name="priority"></param>
        void Subscribe(Action<TPayload> action, ThreadOption threadOption, int priority);

        /// <summary>
        /// Subscribe to the event delegate using priority with the spefici subscriber
        /// </summary>
        void Subscribe(Action<TPayload> action, object uiObject, int priority);

        /// <summary>
        /// With the method we could remove any subscription
        /// to the current encapsulated event
        /// </summary>
        void Unsubscribe();
        #endregion

    }
}
