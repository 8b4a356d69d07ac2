/*
 * Wraps the one repository given at construction and forwards each delete and save call to it.
 */
namespace SYDAFEN.Common.Processor.Core {
    using SYDAFEN.Common.Data.Repository;
    using SYDAFEN.Common.Utility.Tracking;

    public class Processor<TIRepository> : IProcessor where TIRepository : IBaseRepository {
        protected readonly TIRepository _Repository;

        public Processor(TIRepository repository) {
            this._Repository = repository;
        }

        #region IProcessor Members

        public bool Delete(ISelfTracking selfTracking) {
            return this._Repository.Delete(selfTracking);
        }

        public bool Save<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking {
            // A collection whose MustSave is false is not sent to the repository and counts as
            // saved, so the method returns true.
            return selfTrackingCollection.MustSave ? this._Repository.Save(selfTrackingCollection) : true;
        }

        public bool Save(ISelfTracking selfTracking) {
            return this._Repository.Save(selfTracking);
        }

        #endregion
    }
}
