/*
 * Tests the new row of several metadata-built grids: typing into it, leaving it empty, and
 * entering an empty grid. The constructor binds the grid kernel and collects any exception raised
 * on the UI thread through Application.ThreadException, so each test can assert that none
 * occurred. Dispose unhooks the handler before releasing the kernel. Show puts a text box ahead of
 * the grid on a shown form and runs the given load and bind step once the form is visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using Xunit;

namespace SYDAFEN.Tests.Grid;

/// <summary>The new-row line of BaseStation's list grids, built from the program's own view metadata.</summary>
public class GridNewRowTests : IDisposable
{
    /// <summary>
    /// Exceptions raised while the message loop runs land in this list instead of stopping the
    /// test, and each test then checks that it is empty.
    /// </summary>
    readonly List<Exception> _errors = new List<Exception>();

    public GridNewRowTests()
    {
        ProgramServices.BindGridKernel(GridRowEnterTests.Bind);
        Application.ThreadException += OnThreadException;
    }

    public void Dispose()
    {
        Application.ThreadException -= OnThreadException;
        Injector.Release<IKernel>();
    }

    void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) => _errors.Add(e.Exception);

    // As the screens do: metadata, then the columns and the rows once the grid loads; the text box
    // before it holds the focus until the grid is entered.
    static void Show<TGrid>(Form form, TGrid grid, Action bind) where TGrid : DataGridView
    {
        form.Controls.Add(new TextBox());
        grid.Dock = DockStyle.Fill;
        form.Controls.Add(grid);
        form.Show();
        bind();
        Application.DoEvents();
    }

    [Fact]
    public void AValueTypedIntoTheNewRowIsKeptAndTheNewRowLeftEmptyAddsNothing()
    {
        var horizons = new IdSelfTrackingCollection<SoilHorizon>();
        using var form = new Form();
        var grid = new SoilHorizonGrid();
        grid.SetMetadata(new SoilSampleViewMetadata().SoilHorizonGrid);
        Show(form, grid, () => { grid.OnLoad(); grid.BindSource(horizons); });

        grid.CurrentCell = grid[0, grid.NewRowIndex];
        Application.DoEvents();
        TreeDetailsGridTests.Key(grid, Keys.B, 'B');
        TreeDetailsGridTests.Key(grid, Keys.M, 'M');
        // Down commits BM and lands on a new row. Up leaves that row empty, which must add no
        // second horizon and end on row 0.
        TreeDetailsGridTests.Key(grid, Keys.Down);
        TreeDetailsGridTests.Key(grid, Keys.Up);

        Assert.Empty(_errors);
        Assert.Equal(new[] { "BM" }, horizons.Select(h => h.Designation));
        Assert.Equal(0, grid.CurrentCell.RowIndex);
    }

    [Fact]
    public void EnteringAnEmptyGridSettlesOnItsNewRowAndACodeTypedThereAddsTheIndicator()
    {
        var indicators = new IdSelfTrackingCollection<TreeLossIndicatorVm>();
        using var form = new Form();
        var grid = new TreeLossIndicatorVmsGrid();
        var metadata = new TreeLossIndicatorVmsViewMetadata().TreeLossIndicatorsGrid;
        // The metadata is marked visible before the grid takes it.
        metadata.IsVisible = true;
        grid.SetMetadata(metadata);

        // Were the grid to loop, the message queue would never empty: after a while the form is closed.
        var looped = false;
        // A one-shot timer fires after 5000 ms, flags the loop and disposes the form. It goes
        // through BeginInvoke because the timer fires on a pool thread. The timer is disposed when
        // the block ends.
        using (new System.Threading.Timer(_ => { looped = true; form.BeginInvoke(new Action(form.Dispose)); }, null, 5000, System.Threading.Timeout.Infinite))
        {
            Show(form, grid, () => { grid.OnLoad(); grid.BindSource(indicators); });
            grid.Focus();
            // Five passes of DoEvents give any self-posting focus loop a chance to show itself.
            for (var i = 0; i < 5; i++) Application.DoEvents();
        }

        Assert.False(looped);
        Assert.Empty(indicators);
        // Entering the empty grid must leave the current cell on the new row without adding an
        // indicator.
        Assert.Equal(grid.NewRowIndex, grid.CurrentCell.RowIndex);

        // A code typed there adds the indicator, and entering its row keeps it.
        TreeDetailsGridTests.Key(grid, Keys.D1, '1');
        // Tab commits the typed code, which adds the indicator.
        TreeDetailsGridTests.Key(grid, Keys.Tab);

        Assert.Empty(_errors);
        Assert.Equal(new[] { "1" }, indicators.Select(i => i.Code));
    }

    [Fact]
    public void ATwoKeyValueTypedIntoTheNewRowPastItsFirstColumnStaysWholeInThatCell()
    {
        var samples = new IdSelfTrackingCollection<SoilSample>();
        using var form = new Form();
        var grid = new SoilSampleGrid();
        grid.SetMetadata(new SoilSampleViewMetadata().SoilSampleGrid);
        Show(form, grid, () => { grid.OnLoad(); grid.BindSource(samples); });

        // The cell is found by column name, so typing starts away from the first column.
        var width = grid.Columns["Width"].Index;
        grid.CurrentCell = grid[width, grid.NewRowIndex];
        Application.DoEvents();
        TreeDetailsGridTests.Key(grid, Keys.D1, '1');
        TreeDetailsGridTests.Key(grid, Keys.D2, '2');
        TreeDetailsGridTests.Key(grid, Keys.Tab);

        Assert.Empty(_errors);
        Assert.Equal(12, samples.Single().Width);
        // Location stays null, so neither key went to another column, and 12 shows that both keys
        // landed in Width together.
        Assert.Null(samples.Single().Location);
    }
}
