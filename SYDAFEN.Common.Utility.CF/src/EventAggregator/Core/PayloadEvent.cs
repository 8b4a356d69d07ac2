				using System;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
	/// <summary>
	/// Wraps one PubSubEvent type so callers can publish and subscribe without handling the
	/// aggregator directly.
	/// </summary>
	[Serializable]
	public class PayloadEvent<T, TPayload> : Disposable, IPayloadEvent<T, TPayload> where T : PubSubEvent<TPayload>, new()
	{
		private readonly IEventAggregator _eventAggregator;
		private SubscriptionToken _token;

		protected PayloadEvent(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		/// <summary>
		/// Disposing the wrapper removes its subscription from the aggregator.
		/// </summary>
		protected override void OnDisposing()
		{
			Unsubscribe();
		}

		public void Publish(TPayload payload)
		{
			// The event is looked up from the aggregator on every call, so no event instance is
			// held between calls.
			var e = _eventAggregator.GetEvent<T>();
			e.Publish(payload);
		}

		/// <summary>
		/// Subscribe using default priority and default thread option
		/// </summary>
		/// <param name="action">Subscriber's callback method</param>
		public void Subscribe(Action<TPayload> action)
		{
			var e = _eventAggregator.GetEvent<T>();
			// Only the latest token is kept. A second Subscribe call on the same instance replaces
			// it, and Unsubscribe then removes only that latest subscription.
			_token = e.Subscribe(action);
		}

		/// <summary>
		/// Subscribe using given priority and default thread option
		/// </summary>
		/// <param name="action">Subscriber's callback method</param>
		public void Subscribe(Action<TPayload> action, int priority)
		{
			var e = _eventAggregator.GetEvent<T>();
			_token = e.Subscribe(action, priority);
		}

		/// <summary>
		/// Subscribe using given thread options and default priority
		/// </summary>
		/// <param name="action">Subscriber's callback method</param>
		/// <param name="threadOption">Thread handling method</param>
		public void Subscribe(Action<TPayload> action, ThreadOption threadOption)
		{
			var e = _eventAggregator.GetEvent<T>();
			_token = e.Subscribe(action, threadOption);
		}

		/// <summary>
		/// Subscribe using given thread and priority
		/// </summary>
		/// <param name="action">Subscriber's callback method</param>
		/// <param name="threadOption">Thread handling method</param>
		/// <param name="priority">Priority</param>
		public void Subscribe(Action<TPayload> action, ThreadOption threadOption, int priority)
		{
			var e = _eventAggregator.GetEvent<T>();
			_token = e.Subscribe(action, threadOption, priority);
		}

		/// <summary>
		/// Subscribe using given UI object context
		/// </summary>
		/// <param name="action">Subscriber's callback method</param>
		/// <param name="uiObject">UI context</param>
		public void Subscribe(Action<TPayload> action, object uiObject)
		{
			var e = _eventAggregator.GetEvent<T>();
			_token = e.Subscribe(action, uiObject);
		}

		/// <summary>
		/// Subscribe using given UI object context, using given priority
		/// </summary>
		/// <param name="action">Subscriber's callback method</param>
		/// <param name="uiObject">UI context</param>
		/// <param name="prority">Priority</param>
		public void Subscribe(Action<TPayload> action, object uiObject, int prority)
		{
			var e = _eventAggregator.GetEvent<T>();
			_token = e.Subscribe(action, uiObject, prority);
		}

		/// <summary>
		/// Unsubsribe an existing subsriber
		/// </summary>
		public void Unsubscribe()
		{
			// This does nothing when Subscribe was never called.
			if (_token != null)
			{
				var e = _eventAggregator.GetEvent<T>();
				e.Unsubscribe(_token);
			}
		}
	}
}
