using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.EventAggregator.SelfTracking;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Tests.ViewModel;

/// <summary>
/// What the program registers before the first tracked object is made. The program builds its
/// tracked objects on one thread, so the test classes that make them share one collection.
/// </summary>
internal static class TrackingServices
{
    public const string Collection = "Tracked objects";

    private static readonly object Gate = new();

    public static void Register()
    {
        // Test classes start in parallel and the injector's table is not thread-safe.
        lock (Gate)
        {
            Injector.TryRegister<IGetProxyProvider>(new GetProxyProvider());
            Injector.TryRegister<ISelfTrackingChildrenNames>(new SelfTrackingChildrenNames());
            Injector.TryRegister<IDeleted>(new Deleted(new EventAggregator()));
        }
    }
}
