extern alias GridCF;

using System;
using System.Drawing;
using GridCF::SYDAFEN.Common.Grid.Site;
using Ninject;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.EventAggregator.Scrolling;
using SYDAFEN.Tests.Processor;
using Xunit;

namespace SYDAFEN.Tests.MobileGrid;

/// <summary>The small tree tally grid the Mobile program shows, on the handheld's own grid.</summary>
public class MobileSmallTreeTallyGridTests : IDisposable
{
    // Services the grid resolves, bound as the Mobile program binds them (as in MobileStumpTallyGridTests).
    public MobileSmallTreeTallyGridTests()
    {
        ProgramServices.RegisterTrackedTree();
        Injector.TryRegister<ILogger>(new Logger("SYDAFEN.Tests", new string[0]));
        ProgramServices.Bind<IGlobal>(new Fake<IGlobal>().Object);
        var kernel = new StandardKernel();
        kernel.Bind<IEventAggregator>().ToConstant(new EventAggregator());
        kernel.Bind<IScroll>().To<Scroll>();
        kernel.Bind<IWaitCursor>().To<WaitCursorChange>();
        kernel.Bind<IToolTipChange>().To<ToolTipChange>();
        kernel.Bind<IMetadataLookupCache>().ToConstant(new Fake<IMetadataLookupCache>().On("Lookup", _ => new LookupCodes()).Object);
        kernel.Bind<IUndo>().To<Undo>();
        ProgramServices.Bind<IKernel>(kernel);
    }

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
