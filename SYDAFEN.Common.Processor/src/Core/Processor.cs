/*
 * Passes saves and deletes straight to the single repository given at construction.
 */
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Core
{
	public class Processor<TIRepository> : IProcessor
		where TIRepository : IBaseRepository
	{
		protected readonly TIRepository _Repository;

		public Processor(TIRepository repository)
		{
			_Repository = repository;
		}

		public bool Delete(ISelfTracking selfTracking)
		{
			return _Repository.Delete(selfTracking);
		}

		public bool Save<T>(ISelfTrackingCollection<T> selfTrackingCollection)
			where T : ISelfTracking
		{
			// A collection with MustSave false is not sent and counts as saved.
			return selfTrackingCollection.MustSave ? _Repository.Save(selfTrackingCollection) : true;
		}

		public bool Save(ISelfTracking selfTracking)
		{
			return _Repository.Save(selfTracking);
		}
	}
}
