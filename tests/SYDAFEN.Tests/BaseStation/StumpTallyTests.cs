/*
 * Drives the BaseStation stump tally screen end to end. A sample site is downloaded and opened,
 * and the view manager switches to the tally control. Keys go to its private grid, and the stump
 * measurement of the current visit is then read back through the global state to check what the
 * keys recorded.
 */
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Tests.Grid;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;
using static SYDAFEN.Tests.ProgramServices;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>The stump tally screen on the downloaded sample, counted with the keys its help line names.</summary>
public class StumpTallyTests
{
    [Fact]
    public void EnterOnASpeciesWithNoCountYetCountsOne()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "F"));
        OpenSite();
        var view = Injector.Resolve<IViewManager>().SwitchToView<CtrlStumpTally>();
        Application.DoEvents();

        // A species typed into the new row, then Enter on its count.
        var grid = Field<DataGridView>(view, "_grid");
        grid.Focus();
        // The typed species starts on the species cell of the new row, so it goes into a fresh
        // tally row.
        grid.CurrentCell = grid["Tree Species", grid.NewRowIndex];
        Application.DoEvents();
        TreeDetailsGridTests.Key(grid, Keys.F, 'F');
        TreeDetailsGridTests.Key(grid, Keys.D, 'D');
        TreeDetailsGridTests.Key(grid, Keys.Tab);
        TreeDetailsGridTests.Key(grid, Keys.Enter);
        TreeDetailsGridTests.Key(grid, Keys.Tab);

        var stumps = Injector.Resolve<IGlobal>().PlotMeasurement(PlotMeasurementType.STUMPT, SiteVisitSequence.Current, null).StumpTallyVms;
        // Exactly one row is expected, FD with frequency 1. The nullable cast makes the tuple type
        // match Frequency.
        Assert.Equal(new[] { ("FD", (int?)1) }, stumps.Select(s => (s.TreeSpecies, s.Frequency)));
    }
}
