/*
 * Connects a ValidationManager to a fresh EventAggregator and to a faked IGlobal that holds the
 * results collection and counts saves. The faked processor returns that same collection. Tests
 * publish results through ValidationOccurred, then inspect the collection, the save count and the
 * ValidationChange payloads. A result is matched by ValidationId and InstanceId, and a null
 * message means the rule now passes.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Event.Validation;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.EventAggregator.SelfTracking;
using SYDAFEN.Common.Utility.Tracking;
using Xunit;

namespace SYDAFEN.Tests.Processor;

/// <summary>How a validation published for a view model becomes the visit's list of results.</summary>
public class ValidationManagerTests
{
    /// <summary>
    /// Not readonly, because the faked setter may replace the collection.
    /// </summary>
    private IIdSelfTrackingCollection<ValidationResult> _results = new IdSelfTrackingCollection<ValidationResult>();
    private readonly List<ValidationChangePayload> _changes = new();
    private readonly IValidationOccurred _occurred;
    private readonly ValidationManager _manager;
    private int _saves;

    public ValidationManagerTests()
    {
        ProgramServices.RegisterTrackedTree();
        var events = new EventAggregator();
        var global = new Fake<IGlobal>()
            .On("get_ValidationResults", _ => _results)
            .On("set_ValidationResults", args => _results = (IIdSelfTrackingCollection<ValidationResult>)args[0])
            .On("SaveValidationResults", _ => ++_saves > 0).Object;
        // The sorted list is read back from the visit database, which here holds what was saved.
        ProgramServices.Bind<IDomainProcessor>(new Fake<IDomainProcessor>().On("get_ValidationResults", _ => _results).Object);
        var change = new ValidationChange(events);
        // Captures every change payload so the tests can check what was announced.
        change.Subscribe(_changes.Add);
        _occurred = new ValidationOccurred(events);
        _manager = new ValidationManager(_occurred, new SiteVisitChanged(events), change, global, new Deleted(events));
    }

    private static ValidationResult Result(string id, TreeDetailVm tree, string message, ErrorType errorType = ErrorType.Error) =>
        new() { ValidationId = id, InstanceId = tree.Id, Message = message, ErrorType = errorType };

    [Fact]
    public void AFailureIsKeptOnceWithErrorsFirstAndLeavesWhenTheRulePasses()
    {
        var tree = new TreeDetailVm();
        var failed = Result("BR300", tree, "BR300 - Height to Live Crown exceeds Tree Length.");

        _occurred.Publish(Result("BR200", tree, "BR200 - Check the species.", ErrorType.Warning));
        _occurred.Publish(failed);
        _occurred.Publish(Result("BR300", tree, "BR300 - Height to Live Crown exceeds Tree Length."));

        // The repeated BR300 with the same message adds nothing, and the error is sorted ahead of
        // the warning.
        Assert.Equal(new[] { "BR300", "BR200" }, _results.Select(r => r.ValidationId));
        // Two saves, one per result that was added; the duplicate saves nothing.
        Assert.Equal(2, _saves);
        // Additions are announced in publish order, unlike the sorted list.
        Assert.Equal(new[] { "BR200", "BR300" }, _changes.Where(c => c.Added).Select(c => c.ValidationResult.ValidationId));

        _occurred.Publish(Result("BR300", tree, null));

        Assert.Equal(new[] { "BR200" }, _results.Select(r => r.ValidationId));
        // The removal announces the stored object, not the passing result just published.
        Assert.Same(failed, _changes.Last(c => !c.Added).ValidationResult);
    }

    [Fact]
    public void AChangedMessageReplacesTheStoredResultAndPausedEventsAnnounceNothing()
    {
        var tree = new TreeDetailVm();
        // While paused, results are still stored, but no change is announced.
        _manager.PausePublishEvents = true;

        _occurred.Publish(Result("BR300", tree, "BR300 - Height to Live Crown exceeds Tree Length."));
        _occurred.Publish(Result("BR300", tree, "BR300 - Tree Length is missing."));

        // The same rule on the same tree with a new message replaces the stored result instead of
        // adding one.
        Assert.Equal("BR300 - Tree Length is missing.", _results.Single().Message);
        Assert.Empty(_changes);
    }
}
