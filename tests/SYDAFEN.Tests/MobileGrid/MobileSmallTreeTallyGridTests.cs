using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Tests.Mobile;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Tests.MobileGrid;

/// <summary>The small tree tally grid the Mobile program shows, on the handheld's own grid.</summary>
public class MobileSmallTreeTallyGridTests
{
    [Fact]
    public void ThreeEntersOnTheCurrentCountCellCountThree()
    {
        // The plot collected, with a radius, and a species on the first row.
        using var program = new MobileProgram();
        var form = CollectedTally(program);
        ProgramServices.Field<ComboBox>(form, "_cbRadius").SelectedIndex = 1;
        var grid = ProgramServices.Field<HandheldGrid>(form, "_grid");
        var row = (SmallTreeGridVm)grid.Rows[0].DataBoundItem;
        row.TreeSpecies = "FD";
        // F7: the first count column of the row.
        MobileProgram.Key(form, "OnF7");

        for (var i = 0; i < 3; i++)
            Assert.True((bool)MobileProgram.Key(form, "OnEnterKey"));

        Assert.Equal(3, row.TreeCount1);
        Assert.Equal(3, grid.CurrentCell.Value);
    }

    /// <summary>A small tree tally saved from the screen, as DomainProcessor loads it back into the grid.</summary>
    [Fact]
    public void NineSpeciesLoadBackWithAnEmptyTenthRow()
    {
        using var program = new MobileProgram();
        var form = CollectedTally(program);
        var rows = Injector.Resolve<IGlobal>().PlotMeasurement(PlotMeasurementType.SLTT, SiteVisitSequence.Current).SmallTreeGridVms;
        var species = new[] { "FD", "PL", "CW", "HW", "SX", "AT", "EP", "BL", "LW" };
        for (var i = 0; i < species.Length; i++)
            (rows[i].TreeSpecies, rows[i].TreeCount1) = (species[i], 1);
        Assert.True((bool)MobileProgram.Key(form, "OnSave"));

        var loaded = Injector.Resolve<IDomainProcessor>().PlotMeasurement(PlotMeasurementType.SLTT, SiteVisitSequence.Current, null, false).SmallTreeGridVms;

        Assert.Equal(species.OrderBy(s => s), loaded.Take(9).Select(row => row.TreeSpecies).OrderBy(s => s));
        Assert.Equal(10, loaded.Count);
        Assert.Null(loaded.Last().TreeSpecies);
    }

    /// <summary>Home > 7 Small Tree Dot Tally on the sample, its plot collected.</summary>
    static FormSmallTreeTally CollectedTally(MobileProgram program)
    {
        MobileProgram.Call(program.OpenSite(), "OnSmallTreePlotClick");
        MobileProgram.Pump();
        var form = Assert.IsType<FormSmallTreeTally>(program.CurrentView);
        var status = ProgramServices.Field<ComboBox>(form, "_cbDataPresence");
        status.SelectedIndex = status.FindStringExact("Collected");
        return form;
    }
}
