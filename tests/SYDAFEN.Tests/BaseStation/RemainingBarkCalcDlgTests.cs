using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// The remaining bark calculator as the tree-details grid opens it: resolved by its interface from the
/// desktop program's registry, on the program's current tree, with the exposed bark length grid it hosts.
/// </summary>
public class RemainingBarkCalcDlgTests : IDisposable
{
    readonly TreeDetailVm _tree;
    readonly BaseStationProgram _program;

    // The tree is made before the program's kernel answers: its diameter asks for an in/out calculator,
    // which the program would make from its settings.
    public RemainingBarkCalcDlgTests()
    {
        ProgramServices.RegisterTrackedTree();
        _tree = new TreeDetailVm { Diameter = 40f };
        _program = new BaseStationProgram();
    }

    public void Dispose() => _program.Dispose();

    [Fact]
    public void TheLengthsEnteredInTheGridSetTheTreesRemainingBarkPercent()
    {
        Injector.Resolve<IGlobal>().TreeDetail = _tree;
        var dlg = Injector.Resolve<IRemainingBarkCalcDlg>();
        var form = (Form)dlg;
        form.Shown += (s, e) =>
        {
            // Two empty rows bound (Mono's grid fails to commit its new-row line), then each length typed
            // into its cell.
            var grid = form.Controls.OfType<ExposedBarkLengthGrid>().Single();
            grid.BindSource(new NotifiableCollection<ExposedBarkLength> { new ExposedBarkLength(), new ExposedBarkLength() });
            foreach (var (row, length) in new[] { (0, "6"), (1, "4") })
            {
                grid.CurrentCell = grid[0, row];
                grid.BeginEdit(true);
                grid.EditingControl.Text = length;
                grid.EndEdit();
            }
            ((Button)form.Controls.Find("_btnApply", true).Single()).PerformClick();
            if (form.Visible) form.Close();
        };

        Assert.Equal(DialogResult.OK, dlg.ShowDialog());
        // 6 + 4 of a 40 diameter exposed: 25 %, so 75 % remains.
        Assert.Equal(75, _tree.RemainingBarkPercent);
        Assert.Equal(10f, _tree.TotalExposedBark);
        form.Dispose();
    }

    [Fact]
    public void AltF4InTheGridOfLengthsLeavesTheDialogOpen()
    {
        Injector.Resolve<IGlobal>().TreeDetail = _tree;
        var dlg = Injector.Resolve<IRemainingBarkCalcDlg>();
        var form = (Form)dlg;
        Exception error = null;
        var open = false;
        form.Shown += (s, e) =>
        {
            // The grid of lengths focused, its columns in no section; Alt+F4.
            var grid = form.Controls.OfType<ExposedBarkLengthGrid>().Single();
            grid.Focus();
            try { ProgramServices.Press(grid, Keys.Alt | Keys.F4); }
            catch (Exception exception) { error = exception; }
            open = form.Visible && grid.Focused;
            form.Close();
        };

        dlg.ShowDialog();
        Assert.Null(error);
        Assert.True(open);
        form.Dispose();
    }
}
