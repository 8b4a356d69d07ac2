/*
 * Declares the smallest save and delete contract for self-tracking objects; each of its three
 * calls returns a bool.
 */
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Core
{
  public interface IProcessor
  {
    bool Delete(ISelfTracking selfTracking);
    bool Save<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking;
    bool Save(ISelfTracking selfTracking);
  }
}
