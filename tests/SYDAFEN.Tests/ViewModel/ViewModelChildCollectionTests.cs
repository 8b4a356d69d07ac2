/*
 * Checks that ocular layer rows, calibration calls and site visits keep their lists and their
 * change tracking in step. OcularLayerVmCollection wraps a call's layers, so removing a row also
 * removes the layer record. SavedCall builds a call and resets its tracking, so every layer counts
 * as already saved. Later tests cover replacing a whole layer list, dropping a visit's calibration
 * call, and clearing one value without losing a related one.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using Xunit;

namespace SYDAFEN.Tests.ViewModel;

public class ViewModelChildCollectionTests
{
    /// <summary>
    /// Registers the tracking services once, before any tracked object is built.
    /// </summary>
    static ViewModelChildCollectionTests() => ProgramServices.RegisterTracking();

    [Fact]
    public void RemovingALayerRowRemovesTheSameRecordFromTheCalibrationCall()
    {
        var call = new CalibrationCall();
        var layers = new[] { "1", "2", "3" }.Select(code => new OcularLayer { Code = code }).ToList();
        layers.ForEach(call.OcularLayers.Add);
        // The rows are built over the same OcularLayer objects the call holds, which is what lets
        // removing a row reach the call.
        var rows = new OcularLayerVmCollection(call, layers.Select(layer => new OcularLayerVm { OcularLayer = layer }).ToList());

        // Index 1 is layer 2, so both lists should be left with 1 and 3.
        rows.RemoveAt(1);

        Assert.Equal(new[] { "1", "3" }, call.OcularLayers.Select(layer => layer.Code));
        Assert.Equal(new[] { "1", "3" }, rows.Select(row => row.Code));
    }

    [Fact]
    public void ASavedLayerTakenOutAndPutBackStillSavesItsChanges()
    {
        var call = SavedCall("1", "2");
        var layer = call.OcularLayers[1];

        // Removing and then re-adding a saved layer must not leave it marked deleted; after the
        // edit it is reported only as updated.
        call.OcularLayers.Remove(layer);
        call.OcularLayers.Add(layer);
        layer.Density = 40;

        Assert.False(layer.IsDeleted);
        Assert.Equal(new[] { layer }, call.OcularLayers.Updated);
        Assert.Empty(call.OcularLayers.Deleted);
    }

    [Fact]
    public void NewLayersInAGivenListAreAllKeptInTheirPlaces()
    {
        var call = SavedCall("1", "3");
        // The new layers 2 and 4 sit between the saved ones and after them.
        var given = new IdSelfTrackingCollection<OcularLayer> { call.OcularLayers[0], new OcularLayer { Code = "2" }, call.OcularLayers[1], new OcularLayer { Code = "4" } };

        // Assigning the list keeps each new layer where it stood instead of dropping or moving it.
        call.OcularLayers = given;

        Assert.Equal(new[] { "1", "2", "3", "4" }, call.OcularLayers.Select(layer => layer.Code));
    }

    [Fact]
    public void ASavedVisitWhoseCalibrationCallIsTakenAwayMustBeSaved()
    {
        var visit = new SiteVisit { CalibrationCall = SavedCall("1") };
        // Resetting after the call is attached makes the visit start clean, so setting the call to
        // null is its only change.
        visit.ResetTracking();

        visit.CalibrationCall = null;

        Assert.True(visit.IsDirty);
        Assert.True(visit.MustSave);
    }

    [Fact]
    public void ClearingAMeasuredLayerPercentageClearsItAndKeepsTheEstimate()
    {
        var summary = new VegetativeLayerSummaryVm { TreeEstimatedPercentage = "20", TreeMeasuredPercentage = "25" };

        // Clearing the measured value must not reach the estimate, which stays 20 in the single
        // summary.
        summary.TreeMeasuredPercentage = null;

        Assert.Null(summary.TreeMeasuredPercentage);
        Assert.Equal(20f, summary.Summaries.Single().EstimatedTotalPercent);
    }

    [Fact]
    public void ClearingAShrubHeightClearsItAndKeepsTheCover()
    {
        var item = new VegetativePlotItemVm { VegetativePlotItem = new VegetativePlotItem() };
        item.TallShrubsPercentage = "30";
        item.TallShrubsHeight = 2.5f;

        // Clearing the height leaves the single coverage at 30 percent.
        item.TallShrubsHeight = null;

        Assert.Null(item.TallShrubsHeight);
        Assert.Equal(30f, item.Coverages.Single().Percentage);
    }

    [Fact]
    public void OcularLayersSortNumbersFirstThenCodesByTextWithDLast()
    {
        var rows = new[] { "D", "B", "2", "A", "1" }
            .Select(code => new OcularLayerVm { OcularLayer = new OcularLayer { Code = code } }).ToList();

        rows.Sort(new OcularLayerVmComparer());

        // With full layer records, letters sort as text (A before B) and D still comes last.
        Assert.Equal(new[] { "1", "2", "A", "B", "D" }, rows.Select(row => row.Code));
    }

    static CalibrationCall SavedCall(params string[] codes)
    {
        var call = new CalibrationCall();
        codes.Select(code => new OcularLayer { Code = code }).ToList().ForEach(call.OcularLayers.Add);
        // Resetting tracking makes the new layers count as saved, so the tests start from
        // unchanged records.
        call.ResetTracking();
        return call;
    }
}
