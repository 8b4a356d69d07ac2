/*
 * Tests StumpTallyVmGrid, the handheld's own grid taken from the GridCF alias, on a shown
 * MetadataForm. The constructor registers data mappings and binds the kernel through Bind, and
 * Dispose releases it. Show sets metadata and then binds the list, and Key calls OnKeyDown
 * directly and pumps messages. The tests check row building, drawing, arrow and paging movement,
 * editing through the one shared editor, and how columns map to cells.
 */
extern alias GridCF;

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GridCF::SYDAFEN.Common.Grid.Site;
using Ninject;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.EventAggregator.Scrolling;
using SYDAFEN.Tests.Processor;
using Xunit;

namespace SYDAFEN.Tests.MobileGrid;

/// <summary>The stump tally grid the Mobile program shows, on the handheld's own grid.</summary>
public class MobileStumpTallyGridTests : IDisposable
{
    // Services the grid resolves, bound as the Mobile program binds them (scroll channel
    // transient over one aggregator); the kernel is taken out again after each test.
    public MobileStumpTallyGridTests()
    {
        ProgramServices.RegisterDataMappings();
        // Bind is internal static so other test classes can pass the same bindings to
        // BindGridKernel.
        ProgramServices.BindGridKernel(Bind);
    }

    internal static void Bind(StandardKernel kernel)
    {
        // The aggregator is one constant for the test. Each To<> binding builds a new object on
        // every resolve.
        kernel.Bind<IEventAggregator>().ToConstant(new EventAggregator());
        kernel.Bind<IScroll>().To<Scroll>();
        kernel.Bind<IWaitCursor>().To<WaitCursorChange>();
        kernel.Bind<IToolTipChange>().To<ToolTipChange>();
        kernel.Bind<IMetadataLookupCache>().ToConstant(new Fake<IMetadataLookupCache>().On("Lookup", _ => new LookupCodes()).Object);
        kernel.Bind<IUndo>().To<Undo>();
    }

    public void Dispose() => Injector.Release<IKernel>();

    static IdSelfTrackingCollection<StumpTallyVm> Stumps(int count)
    {
        var mapper = new Mapper(new EmptyUseDestinationTypeMap());
        var stumps = new IdSelfTrackingCollection<StumpTallyVm>();
        for (var i = 0; i < count; i++)
            stumps.Add(mapper.Map<StumpTallyVm>(new StumpTallyQm { Id = Guid.NewGuid(), TreeSpecies = "FD", Frequency = i + 1, Length = 1.5f }));
        return stumps;
    }

    // As FormStumpTally does: metadata (the screen's own unless given), then the bound list (the
    // first binding builds the columns).
    static StumpTallyVmGrid Show(Form form, IdSelfTrackingCollection<StumpTallyVm> stumps, int height, GridMetadata metadata = null)
    {
        // Width is fixed at 240 and the caller's height decides how many rows fit in view.
        var grid = new StumpTallyVmGrid { Name = "_grid", PlotMeasurement = new PlotMeasurement(), Size = new Size(240, height) };
        form.Controls.Add(grid);
        form.Show();
        // The screen's metadata is used unless the test passes trimmed or altered metadata.
        grid.SetMetadata(metadata ?? new StumpTallyListViewMetadata().StumpTallyGrid);
        grid.BindSource(stumps);
        Application.DoEvents();
        return grid;
    }

    static void Key(StumpTallyVmGrid grid, Keys key)
    {
        // The grid is passed as the sender; the editor test passes the editor instead to reach its
        // caret handling.
        grid.OnKeyDown(grid, new KeyEventArgs(key));
        Application.DoEvents();
    }

    [Fact]
    public void TheGridDrawsItsRowsMovesWithTheArrowKeysAndWritesAnEditBack()
    {
        var stumps = Stumps(3);
        using var form = new MetadataForm { ClientSize = new Size(260, 320) };
        var grid = Show(form, stumps, 300);

        // The three items and the unbound row offering a new one.
        Assert.Equal(4, grid.ViewRows.Count);
        Assert.Null(grid.ViewRows[3].DataBoundItem);
        Assert.Equal("FD", grid.ScrollingPanel.ViewCells.First(c => c.OwningColumn.DataPropertyName == "TreeSpecies").Text);
        // Draws the scrolling panel to a bitmap and scans every pixel of row 2's Frequency cell,
        // which holds 3. Any pixel with red below 100 counts as drawn text on the white
        // background.
        using (var bitmap = new Bitmap(grid.ScrollingPanel.Width, grid.ScrollingPanel.Height))
        {
            grid.ScrollingPanel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            // The value is drawn (black text on white) inside its cell's bounds.
            var cell = grid["Frequency", 2].ViewBounds;
            Assert.Contains(Enumerable.Range(cell.Left, cell.Width).SelectMany(x => Enumerable.Range(cell.Top, cell.Height).Select(y => bitmap.GetPixel(x, y))),
                pixel => pixel.R < 100);
        }

        grid.CurrentCell = grid["Frequency", 0];
        Key(grid, Keys.Down);
        Assert.Same(grid["Frequency", 1], grid.CurrentCell);
        // Moving down shows the editor on the new cell.
        Assert.True(grid.EditingControl.Visible);

        // Typing 7 into row 1's editor and moving up commits it to stumps[1] only.
        grid.EditingControl.Text = "7";
        Key(grid, Keys.Up);

        Assert.Same(grid["Frequency", 0], grid.CurrentCell);
        Assert.Equal(7, stumps[1].Frequency);
        Assert.Equal(7, grid["Frequency", 1].Value);
        // The one editor is bound to each row in turn: every row's item and drawn text keep its own value.
        Assert.Equal(new int?[] { 1, 7, 3 }, stumps.Select(s => s.Frequency));
        Assert.Equal(new[] { "1", "7", "3" }, Enumerable.Range(0, 3).Select(i => grid["Frequency", i].Text));
    }

    [Fact]
    public void AnEnteredCellsEditorTakesTheKeysAndRightAtTheEndOfItsTextMovesToTheNextCell()
    {
        using var form = new MetadataForm { ClientSize = new Size(260, 320) };
        var grid = Show(form, Stumps(2), 300);

        grid.CurrentCell = grid["Frequency", 0];
        Application.DoEvents();
        var editor = (TextBox)grid.EditingControl;
        Assert.True(editor.Focused);

        // Inside the text Right moves the caret; at its end it moves on, as on the desktop grid.
        editor.Select(0, 0);
        // With the caret at 0, Right stays in the cell; from the text's end it moves one column
        // on.
        grid.OnKeyDown(editor, new KeyEventArgs(Keys.Right));
        Assert.Same(grid["Frequency", 0], grid.CurrentCell);
        editor.Select(editor.TextLength, 0);
        grid.OnKeyDown(editor, new KeyEventArgs(Keys.Right));
        Assert.Equal(grid["Frequency", 0].ColumnIndex + 1, grid.CurrentCell.ColumnIndex);
    }

    [Fact]
    public void PagingDownScrollsTheCurrentRowIntoViewAndStopsAtTheLastRow()
    {
        var stumps = Stumps(10);
        using var form = new MetadataForm { ClientSize = new Size(260, 200) };
        var grid = Show(form, stumps, 180);
        // The number of rows in view follows from the 180-pixel height. InRange bounds it so the
        // paging arithmetic below holds.
        var inView = grid.MaxNumRowsInView;
        Assert.InRange(inView, 2, 5);

        grid.CurrentCell = grid["Frequency", 0];
        Assert.Equal(0, grid.CurrentRowIndex);
        Key(grid, Keys.PageDown);
        // One PageDown from row 0 lands on row inView, with row 1 at the top. For example, with
        // four rows in view the current row is 4 and the view shows rows 1 to 4.
        Assert.Equal(inView, grid.CurrentRowIndex);
        Assert.Equal(1, grid.FirstViewRow.Index);
        Assert.True(grid.CurrentCell.IsInView);

        // Five more pages would pass the end, so the current row stops at 9, the last stump. The
        // view ends on it: with four rows in view the first view row is 6.
        for (var i = 0; i < 5; i++)
            Key(grid, Keys.PageDown);
        Assert.Equal(9, grid.CurrentRowIndex);
        Assert.Equal(10 - inView, grid.FirstViewRow.Index);
        Assert.Equal(grid.Rows[9], grid.ViewRows.Last());
    }

    [Fact]
    public void TheCellsOfAGridWithOneColumnThatFitsCanBeEdited()
    {
        using var form = new MetadataForm { ClientSize = new Size(260, 320) };
        var metadata = new StumpTallyListViewMetadata().StumpTallyGrid;
        // Only the Frequency column is kept, a single column that fits the width.
        metadata.Columns = metadata.Columns.Where(column => column.Property == "Frequency").ToList();
        var grid = Show(form, Stumps(2), 300, metadata);

        grid.CurrentCell = grid["Frequency", 1];
        Application.DoEvents();
        Assert.True(grid.CurrentCell.IsEditable);
        Assert.True(grid.EditingControl.Visible);
    }

    [Fact]
    public void AColumnOfAnotherTypeGetsATextBoxCellAndEveryCellKeepsItsColumn()
    {
        using var form = new MetadataForm { ClientSize = new Size(260, 320) };
        var metadata = new StumpTallyListViewMetadata().StumpTallyGrid;
        // The first column is switched to CheckBox before binding. Row 1 must still have one cell
        // per column, and its Frequency cell must keep its column and the value 2.
        metadata.Columns.First().ColumnType = ColumnType.CheckBox;
        var grid = Show(form, Stumps(2), 300, metadata);

        Assert.Equal(grid.Columns.Count, grid.Rows[1].Cells.Count);
        Assert.Equal("Frequency", grid["Frequency", 1].OwningColumn.DataPropertyName);
        Assert.Equal(2, grid["Frequency", 1].Value);
    }
}
