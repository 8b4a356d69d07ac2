/*
 * Publishes wait cursor state through the event aggregator: Wait publishes true and Default
 * publishes false.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.UI.EventAggregator.WaitCursor
{
	public class WaitCursorChange : PayloadEvent<WaitCursorChangedEvent, bool>, IWaitCursor
	{
		public WaitCursorChange(IEventAggregator eventAggregator) : base(eventAggregator)
		{
		}

		public void Default()
		{
			Publish(false);
		}

		public void Wait()
		{
			Publish(true);
		}
	}
}
