using System.Windows.Forms;
using SYDAFEN.Common.Domain.ViewModel.Site;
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
        // Home > 7 Small Tree Dot Tally on the sample; the plot collected, with a radius, and a species on the first row.
        using var program = new MobileProgram();
        MobileProgram.Call(program.OpenSite(), "OnSmallTreePlotClick");
        MobileProgram.Pump();
        var form = Assert.IsType<FormSmallTreeTally>(program.CurrentView);
        var status = ProgramServices.Field<ComboBox>(form, "_cbDataPresence");
        status.SelectedIndex = status.FindStringExact("Collected");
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
}
