extern alias GridCF;

using System;
using System.Drawing;
using GridCF::SYDAFEN.Common.Grid.Site;
using Ninject;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using Xunit;

namespace SYDAFEN.Tests.MobileGrid;

/// <summary>The small tree tally grid the Mobile program shows, on the handheld's own grid.</summary>
public class MobileSmallTreeTallyGridTests : IDisposable
{
    // Services the grid resolves, bound as the Mobile program binds them (as in MobileStumpTallyGridTests).
    public MobileSmallTreeTallyGridTests() => ProgramServices.BindGridKernel(MobileStumpTallyGridTests.Bind);

    public void Dispose() => Injector.Release<IKernel>();

    [Fact]
    public void ThreeEntersOnTheCurrentCountCellCountThree()
    {
        var rows = new IdSelfTrackingCollection<SmallTreeGridVm> { new SmallTreeGridVm { RowNumber = "3", TreeSpecies = "FD" } };
        using var form = new MetadataForm { ClientSize = new Size(400, 320) };
        var grid = new SmallTreeTallyVmGrid { Name = "_grid", PlotMeasurement = new PlotMeasurement(), Size = new Size(380, 300) };
        form.Controls.Add(grid);
        form.Show();
        grid.SetMetadata(new SmallTreeTallyListViewMetadata().SmallTreeTallyGrid);
        grid.BindSource(rows);
        // F7: the first count column of the row.
        var count = grid.CurrentCell = grid[2, 0];

        // Each Enter as FormSmallTreeTally.OnEnterKey counts: the cell's count plus one, written to the row's item.
        for (var i = 0; i < 3; i++)
            rows[0].TreeCount1 = ((int?)count.Value ?? 0) + 1;

        Assert.Equal(3, rows[0].TreeCount1);
        Assert.Equal(3, count.Value);
    }
}
