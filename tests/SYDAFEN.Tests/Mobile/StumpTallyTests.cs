using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The handheld's stump tally screen, opened from the home screen's menu and counted with its keys.</summary>
public class StumpTallyTests
{
    [Fact]
    public void EnterOnASpeciesWithNoCountYetCountsOne()
    {
        using var program = new MobileProgram();
        MobileProgram.Call(program.OpenSite(), "OnStumpPlotClick");
        MobileProgram.Pump();
        var grid = ProgramServices.Field<HandheldGrid>(Assert.IsType<FormStumpTally>(program.CurrentView), "_grid");

        // A species typed into the new row, then Enter on its count.
        grid.CurrentCell = grid["Tree Species", grid.Rows.Count - 1];
        MobileProgram.Pump();
        grid.EditingControl.Text = "FD";
        grid.CurrentCell = grid["Frequency", 0];
        MobileProgram.Pump();
        ProgramServices.Press(grid.EditingControl, Keys.Enter);
        MobileProgram.Pump();

        var stumps = Injector.Resolve<IGlobal>().PlotMeasurement(PlotMeasurementType.STUMPT, SiteVisitSequence.Current).StumpTallyVms;
        Assert.Equal(new[] { ("FD", (int?)1) }, stumps.Select(s => (s.TreeSpecies, s.Frequency)));
    }
}
