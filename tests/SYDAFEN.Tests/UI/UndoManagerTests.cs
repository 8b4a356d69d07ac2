/*
 * Drives UndoManager only through the Undo event it listens to. Entries are pushed, popped and
 * cleared, and each names the control to restore and its value. Each Box records the values handed
 * back to it, and the tool tips the manager publishes are collected in _toolTips. Each test builds
 * the manager first and only then publishes on Undo, and the undo limit comes from
 * MaxAllowedUndoItems in the settings.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using Xunit;

namespace SYDAFEN.Tests.UI;

public class UndoManagerTests
{
    /// <summary>
    /// Plays an undoable control and keeps, in order, every value that OnUndo restores to it.
    /// </summary>
    class Box : IUndoable
    {
        public readonly List<object> Restored = new List<object>();
        public void OnUndo(ControlData data) => Restored.Add(data.Value);
    }

    /// <summary>
    /// xUnit creates a new class instance for each test, so these events and the collected tool
    /// tips start empty every time.
    /// </summary>
    readonly Undo _undo = new Undo(new EventAggregator());
    readonly ToolTipChange _toolTip = new ToolTipChange(new EventAggregator());
    readonly List<string> _toolTips = new List<string>();

    UndoManager Manager(int maxItems)
    {
        _toolTip.Subscribe(payload => _toolTips.Add(payload.ToolTip));
        var settings = new Settings(null, new ProgramServices.Config { AppSettings = new NameValueCollection { { "MaxAllowedUndoItems", maxItems.ToString() } } });
        return new UndoManager(_undo, settings, _toolTip);
    }

    [Fact]
    public void UndoRestoresTheNewestControlFirstAndKeepsTheOldestValueOfARun()
    {
        var manager = Manager(10);
        Box a = new Box(), b = new Box();

        _undo.Push(new UndoData { Undo = a, Value = "a1" });
        _undo.Push(new UndoData { Undo = b, Value = "b1" });
        _undo.Push(new UndoData { Undo = b, Value = "b2" });
        // The two b entries are next to each other, so the first pop undoes them together and
        // gives b its older value b1; the second pop reaches a.
        _undo.Pop();
        _undo.Pop();

        Assert.Equal(new object[] { "b1" }, b.Restored);
        Assert.Equal(new object[] { "a1" }, a.Restored);
        // Once a's entry has been popped, no entry for a remains.
        Assert.False(manager.HasUndoFor(a));
    }

    [Fact]
    public void TheOldestEntryGoesWhenFullAndAnEmptyStackSaysSo()
    {
        var manager = Manager(2);
        Box a = new Box(), b = new Box(), c = new Box();

        _undo.Push(new UndoData { Undo = a, Value = 1 });
        _undo.Push(new UndoData { Undo = b, Value = 2 });
        // With a limit of 2, pushing c drops a, the oldest entry.
        _undo.Push(new UndoData { Undo = c, Value = 3 });

        Assert.False(manager.HasUndoFor(a));
        Assert.True(manager.HasUndoFor(b) && manager.HasUndoFor(c));

        _undo.Clear();
        // Popping after Clear restores nothing and instead publishes the empty-stack tool tip.
        _undo.Pop();

        Assert.Empty(c.Restored);
        Assert.Contains("No more undos are available.", _toolTips);
    }
}
