/*
 * Contract for copying self-tracking domain objects, either one at a time or as a whole
 * collection.
 */
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Clone
{
    public interface ISydafenClone
    {
        T Clone<T>(T source) where T : IIdSelfTracking;
        IIdSelfTrackingCollection<T> CloneList<T>(IIdSelfTrackingCollection<T> source) where T : IIdSelfTracking;
    }
}
