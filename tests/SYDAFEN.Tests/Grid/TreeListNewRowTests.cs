using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;
using Xunit;

namespace SYDAFEN.Tests.Grid;

/// <summary>The new-row line of BaseStation's tree list, whose first columns are frozen.</summary>
public class TreeListNewRowTests : IDisposable
{
    // What the tree list resolves, as the tree details grid tests register it.
    readonly TreeDetailsGridTests _treeList = new TreeDetailsGridTests();

    public void Dispose() => _treeList.Dispose();

    [Fact]
    public void ASpeciesTypedIntoTheNewRowIsKeptWhole()
    {
        var trees = new IdSelfTrackingCollection<TreeDetailVm>();
        using var form = new Form();
        var grid = new TreeDetailsGrid { Dock = DockStyle.Fill };
        form.Controls.Add(grid);
        grid.SetMetadata(new TreeDetailsListViewMetadata().TreeDetailsListGrid);
        form.Show();
        grid.PlotMeasurementType = PlotMeasurementType.TM;
        grid.PlotMeasurement = new PlotMeasurement { Category = PlotCategory.TD, PlotNumber = 1 };
        grid.OnLoad();
        grid.BindSource(trees);
        Application.DoEvents();

        grid.CurrentCell = grid[grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Species").Index, grid.NewRowIndex];
        Application.DoEvents();
        TreeDetailsGridTests.Key(grid, Keys.F, 'F');
        TreeDetailsGridTests.Key(grid, Keys.D, 'D');
        TreeDetailsGridTests.Key(grid, Keys.Tab);

        Assert.Equal("FD", trees.Single().Species);
    }
}
