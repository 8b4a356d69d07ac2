using System.Linq;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The sample's access notes, opened from the home screen as its Access Notes button opens them.</summary>
public class AccessNotesTests
{
    [Fact]
    public void TheIncrementCellKeepsTheLastIncrementThatParsedWhileTheTextTypedDoesNot()
    {
        using var program = new MobileProgram();
        MobileProgram.Call(program.OpenSite(), "OnBtnAccessNotesClick");
        MobileProgram.Pump();
        var grid = ProgramServices.Field<HandheldGrid>(Assert.IsType<FormAccessNotes>(program.CurrentView), "_dgvAccessNotes");
        var increment = grid.CurrentCell = grid[1, 0];
        var note = Injector.Resolve<IGlobal>().AccessNotes.Single();

        // Typed key by key: "2" and "2." parse, "2.2." (a second point, at the caret) does not yet.
        foreach (var typed in new[] { "2", "2.", "2.2." })
            increment.Control.Text = typed;
        Assert.Equal(2f, note.OdometerIncrement);

        increment.Control.Text = "2.7";
        Assert.Equal(2.7f, note.OdometerIncrement);
    }
}
