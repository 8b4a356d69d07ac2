/*
 * These xunit tests drive the handheld's ecology screens (soil samples, site features, coarse
 * woody debris) through a fresh MobileProgram per test, disposed at the test's end. Each test
 * opens the site's home screen, calls a menu handler by reflection, and pumps the message loop so
 * the queued view switch happens. It then reaches the form's private controls through
 * ProgramServices.Field and edits rows or the shared IGlobal measurements. Most tests save through
 * the form and read the result back through a new repository on the site database.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Mobile.UI.Forms.Ecology;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The handheld's transect screens, opened from the home screen's menu.</summary>
public class EcologyTests
{
    /// <summary>
    /// Runs beforeOpening after the home screen is up but before the menu handler, so the screen
    /// reads any state it sets as it loads; Assert.IsType fails the test if the view shown is not a
    /// T.
    /// </summary>
    static T Open<T>(MobileProgram program, string menuHandler, Action beforeOpening = null)
    {
        var home = program.OpenSite();
        beforeOpening?.Invoke();
        MobileProgram.Call(home, menuHandler);
        MobileProgram.Pump();
        return Assert.IsType<T>(program.CurrentView);
    }

    /// <summary>A new row: the grid's current cell put on its empty last row, as tabbing past the last cell does.</summary>
    static T NewRow<T>(HandheldGrid grid, int column)
    {
        // The grid's last row is its empty new row; putting the current cell there and pumping
        // lets the grid add a bound item, which the cast then expects to be a T.
        grid.CurrentCell = grid.Rows.Last().Cells[column];
        MobileProgram.Pump();
        return (T)grid.CurrentRow.DataBoundItem;
    }

    [Fact]
    public void AnEnteredSoilSampleIsSaved()
    {
        using var program = new MobileProgram(twoVisits: false);
        var form = Open<FormSoilSample>(program, "OnSoilSamplesClick");
        var status = ProgramServices.Field<ComboBox>(form, "_cbDataPresence");
        // Single throws unless the combo lists exactly one code whose value is "COL", so a missing
        // status code fails the test here.
        status.SelectedItem = status.Items.Cast<Code>().Single(code => code.Value == "COL");
        var grid = ProgramServices.Field<HandheldGrid>(form, "_dgvSoilSamples");

        var sample = NewRow<SoilSample>(grid, 0);
        sample.TopDepth = 10;
        // Esc saves the screen.
        Assert.True(form.Save());

        using var repository = program.Repository();
        // A new repository reads the database file, so this checks what Save wrote rather than the
        // in-memory measurement; a null result makes the Equal fail instead of throwing.
        var saved = repository.PlotMeasurement(true, true, false, PlotMeasurementType.SS, Injector.Resolve<IGlobal>().SiteVisitId.Value, null);
        Assert.Equal(new float?[] { 10 }, saved?.SoilSamples.Select(s => s.TopDepth));
    }

    [Fact]
    public void ACollectedSoilSampleScreenWithNoSampleOpensWithItsHorizonsOff()
    {
        using var program = new MobileProgram(twoVisits: false);
        // The soil samples' status collected, no sample entered yet.
        var form = Open<FormSoilSample>(program, "OnSoilSamplesClick",
            () => Injector.Resolve<IGlobal>().PlotMeasurement(PlotMeasurementType.SS, SiteVisitSequence.Current).MeasurementStatus = "COL");

        // With status COL set before opening and no sample yet, the samples grid is expected on
        // and the horizons grid off.
        Assert.True(ProgramServices.Field<HandheldGrid>(form, "_dgvSoilSamples").Enabled);
        Assert.False(ProgramServices.Field<HandheldGrid>(form, "_dgvHorizons").Enabled);
    }

    [Fact]
    public void TheOnlySoilSampleDeletedAndSavedLeavesTheDatabase()
    {
        using var program = new MobileProgram(twoVisits: false);
        var form = Open<FormSoilSample>(program, "OnSoilSamplesClick");
        var status = ProgramServices.Field<ComboBox>(form, "_cbDataPresence");
        status.SelectedItem = status.Items.Cast<Code>().Single(code => code.Value == "COL");
        var grid = ProgramServices.Field<HandheldGrid>(form, "_dgvSoilSamples");
        NewRow<SoilSample>(grid, 0).TopDepth = 10;
        Assert.True(form.Save());

        // The sample, Ctrl+L > Yes, Esc.
        grid.CurrentCell = grid.Rows[0].Cells[0];
        // Key invokes the grid's parameterless DeleteCurrentRow by reflection, on the saved row at
        // index 0 selected above.
        MobileProgram.Key(grid, "DeleteCurrentRow");
        Assert.True(form.Save());

        using var repository = program.Repository();
        var saved = repository.PlotMeasurement(true, true, false, PlotMeasurementType.SS, Injector.Resolve<IGlobal>().SiteVisitId.Value, null);
        Assert.Empty(saved.SoilSamples);
    }

    [Fact]
    public void BothSiteFeatureAssessmentsRemovedAndSavedLeaveTheDatabase()
    {
        using var program = new MobileProgram(twoVisits: false);
        var form = Open<FormSiteFeature>(program, "OnSiteFeaturesClick");
        var measurement = Injector.Resolve<IGlobal>().PlotMeasurement(PlotMeasurementType.SFA, SiteVisitSequence.Current);
        measurement.MeasurementStatus = "COL";
        var assessments = measurement.SiteFeatureAssessments;
        // Only the assessment at location "P" gets a slope and an aspect before the first save.
        var pin = assessments.Single(assessment => assessment.MeasurementLocation == "P");
        pin.SlopePercent = 10;
        pin.AspectBearing = 90;
        Assert.True(form.Save());

        // ToList takes a copy first, so the loop does not remove items from the collection it is
        // walking.
        assessments.ToList().ForEach(assessment => assessments.Remove(assessment));
        Assert.True(form.Save());

        using var repository = program.Repository();
        var saved = repository.PlotMeasurement(true, true, false, PlotMeasurementType.SFA, Injector.Resolve<IGlobal>().SiteVisitId.Value, null);
        Assert.Empty(saved.SiteFeatureAssessments);
    }

    [Fact]
    public void ANewCoarseWoodyDebrisPieceDeletedWithCtrlLLeavesThePlotMeasurement()
    {
        using var program = new MobileProgram(twoVisits: false);
        var form = Open<FormCoarseWoodyDebris>(program, "OnCoarseWoodyDebrisClick");
        var grid = ProgramServices.Field<HandheldGrid>(form, "_dgvCoarseWoodyDebris");
        var piece = NewRow<CoarseWoodyDebrisPiece>(grid, 0);
        // The pieces come from the in-memory global measurement, not the database, so Contains
        // shows the grid's new row is the same object held there.
        var pieces = Injector.Resolve<IGlobal>().PlotMeasurement(PlotMeasurementType.CWD, SiteVisitSequence.Current).CoarseWoodyDebrisPieces;
        Assert.Contains(piece, pieces);

        // Ctrl+L > Yes.
        MobileProgram.Key(grid, "DeleteCurrentRow");

        Assert.DoesNotContain(piece, pieces);
        // MustSave false shows that removing a piece that was never saved leaves the collection
        // with nothing pending.
        Assert.False(pieces.MustSave);
    }
}
