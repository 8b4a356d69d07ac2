using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Tracking;
using Xunit;

namespace SYDAFEN.Tests.Grid;

/// <summary>Entering a row of BaseStation's list grids binds the screen's controls beside the grid to the row's item.</summary>
public class GridRowEnterTests : IDisposable
{
    public GridRowEnterTests() => ProgramServices.BindGridKernel(Bind);

    /// <summary>What the desktop list grids resolve from the program's kernel.</summary>
    internal static void Bind(StandardKernel kernel)
    {
        kernel.Bind<IToolTipChange>().ToConstant(new ToolTipChange(new EventAggregator()));
        kernel.Bind<IUndo>().ToConstant(new Undo(new EventAggregator()));
    }

    public void Dispose() => Injector.Release<IKernel>();

    // The soil sample screen binds a sample's horizons grid this way (CtrlSoilSample.OnBindExternalControls).
    [Fact]
    public void EnteringTheSecondSoilSampleBindsItsHorizonsOnce()
    {
        var samples = new IdSelfTrackingCollection<SoilSample> { new SoilSample(), new SoilSample() };
        using var form = new Form();
        var grid = new SoilSampleGrid { Dock = DockStyle.Fill };
        grid.SetMetadata(new SoilSampleViewMetadata().SoilSampleGrid);
        var bound = new List<SoilSample>();
        grid.BindExternalControls += (sender, e) => bound.Add(e.Item);
        form.Controls.Add(grid);
        form.Show();
        grid.OnLoad();
        grid.BindSource(samples);
        Application.DoEvents();

        grid.CurrentCell = grid[1, 1];
        Application.DoEvents();
        grid.CurrentCell = grid[2, 1];
        Application.DoEvents();

        Assert.Same(samples[1], bound.Last());
        Assert.Single(bound, samples[1]);
    }
}
