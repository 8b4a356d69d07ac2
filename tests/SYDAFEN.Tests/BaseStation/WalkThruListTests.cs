/*
 * Tests of the walk-through list screen in BaseStation. Each test creates the program, downloads
 * the sample into it and opens the site, all before it resolves any view. It then has the view
 * manager switch to CtrlWalkThruList, passing the previous or current visit as the
 * siteVisitSequence parameter. It drives the screen by invoking its key handlers or pressing keys
 * in its grid, and checks the walk-throughs that IGlobal holds for each visit. The last test also
 * reads the saved rows back from the site database.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Grid.Site;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Tests.Mobile;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// The walk-through list of the previous visit in BaseStation, on the sample site with an establishment and a
/// remeasurement.
/// </summary>
public class WalkThruListTests
{
    [Fact]
    public void F5OnAWalkThroughOfThePreviousVisitCopiesItAndLeavesThePreviousVisitsOwn()
    {
        using var program = new BaseStationProgram();
        program.Download(MobileProgram.Sample(true));
        BaseStationProgram.OpenSite();
        var global = Injector.Resolve<IGlobal>();
        // GetSiteVisitId returns a nullable id, and .Value relies on the downloaded sample having
        // a previous visit.
        var previousVisit = global.GetSiteVisitId(SiteVisitSequence.Previous).Value;
        // The row goes straight into the previous visit's collection with a fresh Id, so the test
        // can later tell the source from the copy.
        var previous = new WalkThruVm { Id = Guid.NewGuid(), SiteVisitId = previousVisit, Azimuth = 90, IpcToBoundaryDistance = 12.5f };
        global.WalkThruVms(SiteVisitSequence.Previous).Add(previous);
        var id = previous.Id;

        // Walkthrough, F10 to the previous visit, its row, F5.
        var screen = Injector.Resolve<IViewManager>().SwitchToView<CtrlWalkThruList>(Injector.IsParameter(SiteVisitSequence.Previous, "siteVisitSequence"));
        // The grid is read from the screen's private field by its name, so renaming
        // _dgvWalkThruVmDetails breaks these tests; the current cell on row 0 is the row that F5
        // acts on.
        var grid = ProgramServices.Field<WalkThruVmGrid>(screen, "_dgvWalkThruVmDetails");
        grid.CurrentCell = grid.Rows[0].Cells[0];
        MobileProgram.Key(screen, "OnF5");

        var copied = Assert.Single(global.WalkThruVms(SiteVisitSequence.Current));
        // The copy keeps the azimuth of 90 and the distance of 12.5 but belongs to the current
        // visit.
        Assert.Equal((90, 12.5f, global.SiteVisitId.Value), (copied.Azimuth, copied.IpcToBoundaryDistance, copied.SiteVisitId));
        // The source row must be untouched: same id, still on the previous visit, and IsNew still
        // false.
        Assert.Equal((id, previousVisit, false), (previous.Id, previous.SiteVisitId, previous.IsNew));
        Assert.NotEqual(id, copied.Id);
    }

    [Fact]
    public void EnterOnThePreviousVisitsEmptyListIsLeftUnhandled()
    {
        using var program = new BaseStationProgram();
        program.Download(MobileProgram.Sample(true));
        BaseStationProgram.OpenSite();

        // Walkthrough, F10 to the previous visit, which has none: no row, so no cell is current. Enter.
        var screen = Injector.Resolve<IViewManager>().SwitchToView<CtrlWalkThruList>(Injector.IsParameter(SiteVisitSequence.Previous, "siteVisitSequence"));
        // The previous visit has no walk-throughs, so the grid has no rows and no current cell.
        Assert.Null(ProgramServices.Field<WalkThruVmGrid>(screen, "_dgvWalkThruVmDetails").CurrentCell);

        // Key returns the handler's result as an object; false means Enter was not handled.
        Assert.False((bool)MobileProgram.Key(screen, "OnEnterKey"));
    }

    [Fact]
    public void ShiftTabOnThePreviousVisitsEmptyListMovesNothing()
    {
        using var program = new BaseStationProgram();
        program.Download(MobileProgram.Sample(true));
        BaseStationProgram.OpenSite();

        // Walkthrough, F10 to the previous visit, which has none, Shift+Tab in its grid.
        var screen = Injector.Resolve<IViewManager>().SwitchToView<CtrlWalkThruList>(Injector.IsParameter(SiteVisitSequence.Previous, "siteVisitSequence"));
        var grid = ProgramServices.Field<WalkThruVmGrid>(screen, "_dgvWalkThruVmDetails");
        ProgramServices.Press(grid, Keys.Shift | Keys.Tab);
        // DoEvents lets the pressed key be processed before the grid's current cell is checked.
        Application.DoEvents();

        Assert.Null(grid.CurrentCell);
    }

    [Fact]
    public void ARowAddedWithF2IsSavedToTheCurrentVisit()
    {
        using var program = new BaseStationProgram();
        program.Download(MobileProgram.Sample(true));
        BaseStationProgram.OpenSite();
        var global = Injector.Resolve<IGlobal>();

        // Walkthrough, F2, a bearing and a distance, saved.
        var screen = Injector.Resolve<IViewManager>().SwitchToView<CtrlWalkThruList>(Injector.IsParameter(SiteVisitSequence.Current, "siteVisitSequence"));
        MobileProgram.Key(screen, "OnF2");
        // F2 must add exactly one walk-through, and it must go to the current visit.
        var added = Assert.Single(global.WalkThruVms(SiteVisitSequence.Current));
        added.Azimuth = 45;
        added.IpcToBoundaryDistance = 10f;
        // SaveWalkThruVms must report success, and a separate repository then reads the row back
        // by visit id, which shows the save reached the database file.
        Assert.True(global.SaveWalkThruVms());

        using var repository = ProgramServices.SiteDatabase();
        Assert.Equal(45, Assert.Single(repository.WalkThruVms(global.SiteVisitId.Value)).Azimuth);
    }
}
