using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Utility.IO.Repository
{
	/// <summary>
	/// Convience wrapper implementing IRepositoryChangeEvent for subscribing and publishing RepositoryChange changes<see cref="RepositoryChange"/>
	/// </summary>
	public class RepositoryChangeEvent : PayloadEvent<RepositoryChange, RepositoryChangePayload>, IRepositoryChangeEvent
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryChangeEvent"/> class.
		/// </summary>
		/// <param name="eventAggregator">The event aggregator.</param>
		public RepositoryChangeEvent(IEventAggregator eventAggregator) : base(eventAggregator)
		{
		}
	}
}
