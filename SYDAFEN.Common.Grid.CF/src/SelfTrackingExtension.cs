using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid
{
    /// <summary>
    /// Reads a bound row item (or a child collection) as the self-tracking object it is.
    /// </summary>
    public static class SelfTrackingExtension
    {
        public static ISelfTracking AsSelfTracking(this object obj)
        {
            return (ISelfTracking)obj;
        }
    }
}
