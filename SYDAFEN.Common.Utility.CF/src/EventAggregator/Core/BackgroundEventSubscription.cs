/*
 * An event subscription whose handler runs on a thread-pool thread: InvokeAction queues the call
 * and returns at once, so the publisher neither waits for the handler nor catches its exceptions.
 */
using System.Threading;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class BackgroundEventSubscription<TPayload> : EventSubscription<TPayload>
	{
        public BackgroundEventSubscription(SYDAFEN.Common.Utility.Events.IDelegateReference actionReference, SYDAFEN.Common.Utility.Events.IDelegateReference filterReference, int? priority) : base(actionReference, filterReference, priority) { }

		public override void InvokeAction(System.Action<TPayload> action, TPayload argument)
		{
			ThreadPool.QueueUserWorkItem(o => action(argument));				
		}
	}
}
