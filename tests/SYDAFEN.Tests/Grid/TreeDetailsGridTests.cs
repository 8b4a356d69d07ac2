/*
 * Tests TreeDetailsGrid on a real WinForms form, with the services it asks for faked in the
 * program's registry and in a Ninject kernel. Each test maps tree query rows to view models with
 * Trees, shows the grid through Show, then drives it by setting CurrentCell and sending keys
 * through Key. The checks read the bound TreeDetailVm items, since edits only count once they
 * reach them. The constructor binds everything before each test and Dispose releases the kernel
 * after it. The same _visit id is given to both the fake IGlobal and every mapped tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.BaseStation.Grid.Core.Column;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Tests.Processor;
using Xunit;

namespace SYDAFEN.Tests.Grid;

/// <summary>The tree details grid of BaseStation's tree list, built from the program's own view metadata.</summary>
public class TreeDetailsGridTests : IDisposable
{
    /// <summary>
    /// One id per test instance: the fake IGlobal answers GetSiteVisitId with it and Trees stamps
    /// it on every row as SiteVisitId, so the two always agree.
    /// </summary>
    readonly Guid _visit = Guid.NewGuid();

    // The grid has its columns made by the program's kernel (what BaseStation binds, as far as the
    // grid asks); the kernel is taken out after each test, so the other tests resolve as before.
    public TreeDetailsGridTests()
    {
        ProgramServices.RegisterTrackedTree();
        ProgramServices.RegisterDataMappings();
        Injector.TryRegister<ILogger>(new Logger("SYDAFEN.Tests", new string[0]));
        // A single TD cluster numbered 1, which matches the Category and PlotNumber that Show puts
        // on the grid's PlotMeasurement.
        var plots = new Dictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>>
        {
            { PlotCategory.TD, new IdSelfTrackingCollection<PlotClusterVm> { new PlotClusterVm { PlotNumber = 1 } } }
        };
        // The fake answers members by name, and a property is named by its getter,
        // get_TreeDetails. It hands back a fresh empty collection on each call.
        ProgramServices.Bind<IGlobal>(new Fake<IGlobal>()
            .On("GetSiteVisitId", _ => (Guid?)_visit)
            .On("GetSiteVisitSequence", _ => SiteVisitSequence.Current)
            .On("GetTreePlotClusters", _ => plots)
            .On("get_TreeDetails", _ => new IdSelfTrackingCollection<TreeDetailVm>()).Object);
        // Each test gets a new kernel. The ToConstant bindings hand back the same instance on
        // every resolve within that test.
        var kernel = new StandardKernel();
        kernel.Bind<IToolTipChange>().ToConstant(new ToolTipChange(new EventAggregator()));
        kernel.Bind<IMetadataLookupCache>().ToConstant(new Fake<IMetadataLookupCache>().On("Lookup", _ => new LookupCodes()).Object);
        kernel.Bind<IUndo>().ToConstant(new Undo(new EventAggregator()));
        kernel.Bind<IValidationChange>().ToConstant(new Fake<IValidationChange>().Object);
        // Both domain checks answer true, so the grid is shown with those two features enabled.
        kernel.Bind<IDomainProcessor>().ToConstant(new Fake<IDomainProcessor>()
            .On("TreeCrownClassEnabled", _ => true).On("TreeHeightToLiveCrownEnabled", _ => true).Object);
        // The kernel is registered only after all of its bindings are in place.
        ProgramServices.Bind<IKernel>(kernel);
    }

    /// <summary>
    /// Releasing the kernel here means the next test's constructor binds a fresh one and sees none
    /// of this test's instances.
    /// </summary>
    public void Dispose() => Injector.Release<IKernel>();

    // As the tree list does: metadata first, then the plot, the columns and the rows once it loads.
    // The trees are query rows mapped to view models by the data layer's mapping.
    TreeDetailsGrid Show(Form form, bool variableRadius, IdSelfTrackingCollection<TreeDetailVm> trees)
    {
        // Order matters here. The grid goes on the form, gets its metadata, and only then is the
        // form shown. PlotMeasurementType and PlotMeasurement are set before OnLoad, and the rows
        // are bound after it. DoEvents then runs the layout and binding messages left pending, so
        // the asserts see the grid as drawn.
        var grid = new TreeDetailsGrid { Dock = DockStyle.Fill };
        form.Controls.Add(grid);
        grid.SetMetadata(new TreeDetailsListViewMetadata().TreeDetailsListGrid);
        form.Show();
        grid.PlotMeasurementType = PlotMeasurementType.TM;
        // variableRadius only reaches the grid through IsVariableRadius. The last test reads it
        // back as DistanceTarget's ReadOnly.
        grid.PlotMeasurement = new PlotMeasurement { Category = PlotCategory.TD, PlotNumber = 1, IsVariableRadius = variableRadius };
        grid.OnLoad();
        grid.BindSource(trees);
        Application.DoEvents();
        return grid;
    }

    IdSelfTrackingCollection<TreeDetailVm> Trees(params string[] species)
    {
        // Numbers run from 1 in argument order. For example, Trees("FD", "PL", "CW") gives trees
        // 1, 2, 3, so row 1 is tree 2 with species PL.
        var mapper = new Mapper(new EmptyUseDestinationTypeMap());
        var trees = new IdSelfTrackingCollection<TreeDetailVm>();
        for (var i = 0; i < species.Length; i++)
            trees.Add(mapper.Map<TreeDetailVm>(new TreeDetailQm { Id = Guid.NewGuid(), SiteVisitId = _visit, Number = i + 1, Species = species[i] }));
        return trees;
    }

    /// <summary>
    /// Single throws when no column, or more than one, binds the property. A missing or duplicated
    /// column therefore fails the test at the lookup.
    /// </summary>
    static DataGridViewColumn Column(DataGridView grid, string property) =>
        grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == property);

    [Fact]
    public void TheGridShowsItsMetadataColumnsAndWritesAnEditBackToTheTree()
    {
        var trees = Trees("FD", "PL", "CW");
        using var form = new Form();
        var grid = Show(form, false, trees);

        // Columns must match the metadata one to one and in the same order.
        Assert.Equal(grid.Metadata.Columns.Select(c => c.Property), grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName));
        Assert.Equal("PL", grid[Column(grid, "Species").Index, 1].Value);

        // The edit goes through the real editing control. EndEdit commits the text, which the
        // binding parses to the float 23.4, and that change also marks the tree dirty.
        grid.CurrentCell = grid[Column(grid, "Diameter").Index, 1];
        grid.BeginEdit(true);
        grid.EditingControl.Text = "23.4";
        grid.EndEdit();

        Assert.Equal(23.4f, trees[1].Diameter);
        Assert.True(trees[1].IsDirty);
    }

    // A key as the message loop hands it on: offered as a command key first, else to the control itself.
    internal static void Key(DataGridView grid, Keys key, char typed = '\0', bool release = false)
    {
        // While a cell is being edited the key goes to its editing control, otherwise to the grid.
        // The five pumps let messages posted by the key handling run before the caller asserts.
        ProgramServices.Press(grid.EditingControl ?? grid, key, typed, release);
        for (var i = 0; i < 5; i++) Application.DoEvents();
    }

    [Fact]
    public void ATreeNumberTypedIntoTheNewRowAddsTheTree()
    {
        var trees = Trees("FD", "PL", "CW");
        using var form = new Form();
        var grid = Show(form, false, trees);
        var errors = new List<Exception>();
        // An exception thrown in a UI event goes to Application.ThreadException rather than
        // failing the test. The handler collects such exceptions for Assert.Empty and is removed
        // in finally so later tests are unaffected.
        System.Threading.ThreadExceptionEventHandler caught = (_, e) => errors.Add(e.Exception);
        Application.ThreadException += caught;
        try
        {
            // NewRowIndex is the blank row for adding. Typing 4 and tabbing out should add a
            // fourth tree, number 4, keep the current row on it, and raise no errors.
            grid.CurrentCell = grid[Column(grid, "Number").Index, grid.NewRowIndex];
            Application.DoEvents();
            Key(grid, Keys.D4, '4');
            Key(grid, Keys.Tab);
        }
        finally { Application.ThreadException -= caught; }

        Assert.Empty(errors);
        Assert.Equal(4, trees.Count);
        Assert.Equal(4, trees[3].Number);
        Assert.Equal(4, grid[Column(grid, "Number").Index, 3].Value);
        Assert.Equal(3, grid.CurrentCell.RowIndex);
    }

    // The new-row line of the tree list, whose first columns are frozen: a species typed there is kept whole.
    [Fact]
    public void ASpeciesTypedIntoTheNewRowIsKeptWhole()
    {
        // With no trees the new row is the only row. Both keystrokes must land in the same new
        // item for the species to end up FD rather than only the last letter.
        var trees = new IdSelfTrackingCollection<TreeDetailVm>();
        using var form = new Form();
        var grid = Show(form, false, trees);

        grid.CurrentCell = grid[Column(grid, "Species").Index, grid.NewRowIndex];
        Application.DoEvents();
        Key(grid, Keys.F, 'F');
        Key(grid, Keys.D, 'D');
        Key(grid, Keys.Tab);

        Assert.Equal("FD", trees.Single().Species);
    }

    [Fact]
    public void CtrlPeriodInTheBrokenTopCellSetsItsDefault()
    {
        var trees = Trees("FD", "PL");
        // Starting from Y makes the default N a visible change.
        trees[1].IsBrokenTop = "Y";
        using var form = new Form();
        var grid = Show(form, false, trees);

        grid.CurrentCell = grid[Column(grid, "IsBrokenTop").Index, 1];
        Application.DoEvents();
        Key(grid, Keys.Control | Keys.OemPeriod);

        Assert.Equal("N", trees[1].IsBrokenTop);
    }

    [Fact]
    public void FTurnsTheStanceLSIntoLF()
    {
        var trees = Trees("FD", "PL");
        // F replaces only the third character, so L S becomes L F.
        trees[1].TreeExtantStance = "L S";
        using var form = new Form();
        var grid = Show(form, false, trees);

        grid.CurrentCell = grid[Column(grid, "TreeExtantStance").Index, 1];
        Application.DoEvents();
        Key(grid, Keys.F, 'F', true);

        Assert.Equal("L F", trees[1].TreeExtantStance);
    }

    [Fact]
    public void FInTheStanceCellOfTheNewRowAddsATreeThatIsFallen()
    {
        var trees = Trees("FD", "PL");
        using var form = new Form();
        var grid = Show(form, false, trees);

        grid.CurrentCell = grid[Column(grid, "TreeExtantStance").Index, grid.NewRowIndex];
        Application.DoEvents();
        Key(grid, Keys.F, 'f', true);

        // Index 2 is the character the F key sets, as L S becomes L F above. The new tree is the
        // third item.
        Assert.Equal('F', trees[2].TreeExtantStance[2]);
    }

    [Fact]
    public void CtrlPeriodInTheStanceCellOfTheNewRowAddsATreeWithTheDefault()
    {
        var trees = Trees("FD", "PL");
        using var form = new Form();
        var grid = Show(form, false, trees);

        grid.CurrentCell = grid[Column(grid, "TreeExtantStance").Index, grid.NewRowIndex];
        Application.DoEvents();
        Key(grid, Keys.Control | Keys.OemPeriod);

        Assert.Equal(3, trees.Count);
        // Ctrl+. on the new row should add the tree as well as fill in the stance default, which
        // is L S.
        Assert.Equal("L S", trees[2].TreeExtantStance);
    }

    // A pick from the stance cell's menu (built as the cell builds it) on the new row adds a tree that is kept.
    [Fact]
    public void AMenuPickInTheStanceCellOfTheNewRowAddsATreeThatIsKept()
    {
        var trees = Trees("FD", "PL");
        using var form = new Form();
        var grid = Show(form, false, trees);
        // The codes are set by the test, so the menu has two known items and MenuItems[1] is Live
        // Fallen with the value L F.
        var column = (CodeButtonColumn)Column(grid, "TreeExtantStance");
        column.Codes = new List<Code> { new Code { Value = "L S", Description = "Live Standing" }, new Code { Value = "L F", Description = "Live Fallen" } };

        var cell = grid[column.Index, grid.NewRowIndex];
        grid.CurrentCell = cell;
        Application.DoEvents();
        // OnMenuClick is bound to this cell by name, so the pick runs through the cell's own
        // handler exactly as a real menu click would.
        var pick = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), cell, "OnMenuClick");
        column.Descriptions.ContextMenu(pick).MenuItems[1].PerformClick();
        for (var i = 0; i < 5; i++) Application.DoEvents();

        Assert.Equal("L F", trees[2].TreeExtantStance);
        // IsPlaceHolder false means the new-row item became a tree that is kept.
        Assert.False(trees[2].IsPlaceHolder);
    }

    // Ctrl+. in a text cell that is not being edited (as once an edit ends) fills the column's default.
    [Fact]
    public void CtrlPeriodInTheSpeciesCellSetsItsDefault()
    {
        var trees = Trees("FD", "PL");
        using var form = new Form();
        var grid = Show(form, false, trees);

        grid.CurrentCell = grid[Column(grid, "Species").Index, 1];
        Application.DoEvents();
        // EndEdit leaves the cell out of edit mode, so the key is pressed on the grid itself
        // rather than on an editing control.
        grid.EndEdit();
        ProgramServices.Press(grid, Keys.Control | Keys.OemPeriod);
        Application.DoEvents();

        Assert.Equal("S", trees[1].Species);
    }

    /// <summary>
    /// Runs once with each flag; DistanceTarget must be read-only exactly when the plot is variable
    /// radius.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void OnAVariableRadiusPlotTheTargetDistanceIsReadOnly(bool variableRadius)
    {
        using var form = new Form();
        var grid = Show(form, variableRadius, Trees("FD"));

        Assert.Equal(variableRadius, Column(grid, "DistanceTarget").ReadOnly);
    }
}
