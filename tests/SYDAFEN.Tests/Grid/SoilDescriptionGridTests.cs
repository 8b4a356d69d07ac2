using System;
using System.Linq;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using Xunit;

namespace SYDAFEN.Tests.Grid;

/// <summary>BaseStation's soil description grid, built from the program's own view metadata.</summary>
public class SoilDescriptionGridTests : IDisposable
{
    public SoilDescriptionGridTests() => ProgramServices.BindGridKernel(GridRowEnterTests.Bind);

    public void Dispose() => Injector.Release<IKernel>();

    [Fact]
    public void TheHorizonTakesLettersOfBothCasesAndTheDash()
    {
        var descriptions = new IdSelfTrackingCollection<SoilDescription>();
        using var form = new Form();
        var grid = Show(form, descriptions);

        grid.CurrentCell = grid[0, grid.NewRowIndex];
        Application.DoEvents();
        TreeDetailsGridTests.Key(grid, Keys.A, 'A');
        TreeDetailsGridTests.Key(grid, Keys.H, 'h');
        TreeDetailsGridTests.Key(grid, Keys.OemMinus, '-');
        TreeDetailsGridTests.Key(grid, Keys.Down);

        Assert.Equal(new[] { "Ah-" }, descriptions.Select(d => d.HorizonDescription));
    }

    // The colour is a lookup column, the horizon a plain text column, each edited as the grid sets its editing control up.
    [Fact]
    public void TheColourUpperCasesALetterTypedAndTheHorizonKeepsItsCase()
    {
        var descriptions = new IdSelfTrackingCollection<SoilDescription> { new SoilDescription() };
        using var form = new Form();
        var grid = Show(form, descriptions);

        grid.CurrentCell = grid[2, 0];
        Application.DoEvents();
        TreeDetailsGridTests.Key(grid, Keys.B, 'b');
        grid.CurrentCell = grid[0, 0];
        Application.DoEvents();
        TreeDetailsGridTests.Key(grid, Keys.H, 'h');
        TreeDetailsGridTests.Key(grid, Keys.Down);

        Assert.Equal("B", descriptions[0].SoilColor);
        Assert.Equal("h", descriptions[0].HorizonDescription);
    }

    /// <summary>The grid on a shown form, set up from the program's metadata and bound to the descriptions.</summary>
    static SoilDescriptionGrid Show(Form form, IdSelfTrackingCollection<SoilDescription> descriptions)
    {
        var grid = new SoilDescriptionGrid { Dock = DockStyle.Fill };
        grid.SetMetadata(new SoilFeatureAssessmentViewMetadata().SoilDescriptionGrid);
        form.Controls.Add(grid);
        form.Show();
        grid.OnLoad();
        grid.BindSource(descriptions);
        Application.DoEvents();
        return grid;
    }
}
