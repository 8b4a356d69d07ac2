/*
 * Tests the code button cells of the woody debris pieces grid by sending hot keys. The constructor
 * binds the grid kernel with the row-entry bindings plus a lookup cache. That cache's Lookup call
 * always returns the three shape codes A, B and C, so a hot key resolves to the code with that
 * key. Dispose releases the kernel so the next test binds afresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Tests.Processor;
using Xunit;

namespace SYDAFEN.Tests.Grid;

/// <summary>The code button cells of BaseStation's list grids, built from the program's own view metadata.</summary>
public class GridCodeButtonTests : IDisposable
{
    // Each code list holds the piece shapes as the lookup database has them, each with its hot key.
    public GridCodeButtonTests() => ProgramServices.BindGridKernel(kernel =>
    {
        GridRowEnterTests.Bind(kernel);
        var shapes = new List<Code> { new Code { Value = "A", HotKey = "A" }, new Code { Value = "B", HotKey = "B" }, new Code { Value = "C", HotKey = "C" } };
        kernel.Bind<IMetadataLookupCache>().ToConstant(new Fake<IMetadataLookupCache>().On("Lookup", _ => new LookupCodes { Codes = new PageableList<Code>(shapes) }).Object);
    });

    public void Dispose() => Injector.Release<IKernel>();

    // As the woody debris screen does: metadata, the transect's plot, then the pieces once it loads.
    static CoarseWoodyDebrisPiecesGrid Show(Form form, IdSelfTrackingCollection<CoarseWoodyDebrisPiece> pieces)
    {
        var grid = new CoarseWoodyDebrisPiecesGrid { Dock = DockStyle.Fill, Transect = new Transect(), PlotMeasurement = new PlotMeasurement() };
        grid.SetMetadata(new CoarseWoodyDebrisViewMetadata().CoarseWoodyDebrisGrid);
        form.Controls.Add(grid);
        form.Show();
        grid.OnLoad();
        grid.BindSource(pieces);
        // DoEvents lets the queued layout and binding messages run before the test picks a cell.
        Application.DoEvents();
        return grid;
    }

    [Fact]
    public void AHotKeyInTheShapeCellOfAWoodyDebrisPieceSetsTheShape()
    {
        var pieces = new IdSelfTrackingCollection<CoarseWoodyDebrisPiece> { new CoarseWoodyDebrisPiece() };
        using var form = new Form();
        var grid = Show(form, pieces);

        grid.CurrentCell = grid[grid.Columns["Shape"].Index, 0];
        Application.DoEvents();
        // The key is sent with its release, so the grid handles a full press. B is one of the
        // shape codes and is written straight into the bound piece.
        TreeDetailsGridTests.Key(grid, Keys.B, release: true);

        Assert.Equal("B", pieces[0].Shape);
    }

    [Fact]
    public void AHotKeyInTheShapeCellOfTheNewRowAddsThePieceWithThatShape()
    {
        var pieces = new IdSelfTrackingCollection<CoarseWoodyDebrisPiece>();
        using var form = new Form();
        var grid = Show(form, pieces);

        grid.CurrentCell = grid[grid.Columns["Shape"].Index, grid.NewRowIndex];
        Application.DoEvents();
        TreeDetailsGridTests.Key(grid, Keys.C, release: true);

        // Single also asserts that the key in the new row added exactly one piece.
        Assert.Equal("C", Assert.Single(pieces).Shape);
    }
}
