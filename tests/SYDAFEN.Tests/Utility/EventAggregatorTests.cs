/*
 * Checks how RepositoryChangeEvent delivers through EventAggregator: which thread a subscriber
 * runs on, the order that priority sets, and that a disposed event stops receiving. Event objects
 * built on one aggregator share subscribers. So publishing on a fresh instance reaches handlers
 * that subscribed through the others.
 */
using System.Collections.Generic;
using System.Threading;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.IO.Repository;
using Xunit;

namespace SYDAFEN.Tests.Utility;

public class EventAggregatorTests
{
    static RepositoryChangePayload Payload() => new RepositoryChangePayload("a.sdf", RepositoryChangeType.Added, null);

    [Theory]
    [InlineData(ThreadOption.PublisherThread, true)]
    [InlineData(ThreadOption.BackgroundThread, false)]
    public void ASubscriberRunsOnTheThreadItAskedFor(ThreadOption option, bool onPublisherThread)
    {
        var change = new RepositoryChangeEvent(new EventAggregator());
        var ran = new ManualResetEventSlim();
        var threadId = 0;
        // The handler records its thread and then signals, since a background subscriber may run
        // after Publish returns.
        change.Subscribe(payload => { threadId = Thread.CurrentThread.ManagedThreadId; ran.Set(); }, option);

        change.Publish(Payload());

        // Waiting at most 5 s keeps a handler that never runs from hanging the test.
        Assert.True(ran.Wait(5000));
        Assert.Equal(onPublisherThread, threadId == Thread.CurrentThread.ManagedThreadId);
    }

    [Fact]
    public void LowerPriorityRunsFirstAndADisposedEventNoLongerHears()
    {
        var aggregator = new EventAggregator();
        var calls = new List<string>();
        var validation = new RepositoryChangeEvent(aggregator);
        var repositories = new RepositoryChangeEvent(aggregator);
        var form = new RepositoryChangeEvent(aggregator);
        var gone = new RepositoryChangeEvent(aggregator);
        validation.Subscribe(p => calls.Add("validation"), int.MaxValue);
        form.Subscribe(p => calls.Add("form"));
        // Handlers run in rising priority: int.MinValue first, the default in between,
        // int.MaxValue last.
        repositories.Subscribe(p => calls.Add("repositories"), int.MinValue);
        gone.Subscribe(p => calls.Add("gone"));
        // Disposing gone before publishing removes its handler, so gone never appears in calls.
        gone.Dispose();

        new RepositoryChangeEvent(aggregator).Publish(Payload());

        Assert.Equal(new[] { "repositories", "form", "validation" }, calls);
    }
}
