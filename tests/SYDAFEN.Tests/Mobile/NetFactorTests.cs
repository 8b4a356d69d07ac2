/*
 * Tests the net factor dialog opened from the handheld's tree list and from Tools. The dialog is
 * modal, so ProgramServices.Answer arms a Timer before the call that opens it. Its callback drives
 * the dialog by invoking the private OnAddDefect through reflection and pressing keys by handler
 * name. Results are read from the saved log assessment or from tools.Value. Disposing the timer
 * disarms it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Mobile.UI.Forms.TreeDetail;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The net factor dialog (BaseStation's, built into the handheld program) opened from the tree list.</summary>
public class NetFactorTests
{
    /// <summary>When the net factor dialog shows: Add > Net Factor (a 50 % deduction), then Esc.</summary>
    static Timer AnswerNetFactorDialog() => ProgramServices.Answer("PcNetFactorDlg", dialog =>
    {
        // OnAddDefect is non-public and takes a MenuItem whose text names the deduction to add.
        dialog.GetType().GetMethod("OnAddDefect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(dialog, new object[] { new MenuItem("Net Factor"), EventArgs.Empty });
        MobileProgram.Key(dialog, "OnEsc");
    });

    [Fact]
    public void ANetFactorWorkedOutFromTheTreesSoundFieldIsSavedWithTheTree()
    {
        using var program = new MobileProgram(twoVisits: false);
        MobileProgram.Call(program.OpenSite(), "OnBtnTreesClick");
        MobileProgram.Pump();
        var list = Assert.IsType<FormTreeDetailsList>(program.CurrentView);
        var grid = ProgramServices.Field<HandheldGrid>(list, "_dgvTreeDetails");
        var row = grid.Rows.First(r => r.DataBoundItem is TreeDetailVm tree && tree.Number == 1);
        var sound = grid.CurrentCell = row.Cells.First(cell => cell.OwningColumn.DataPropertyName == "LogAssessmentPercentSound0");

        // The answer is armed before Enter, because OnEnterKey opens the dialog and does not
        // return until it closes.
        using var dialog = AnswerNetFactorDialog();
        Assert.True(grid.OnEnterKey());
        var watch = Stopwatch.StartNew();
        // Pumps for up to 5 seconds until the sound cell shows 50, so the dialog's result has
        // reached the row before the list is saved.
        while (!Equals(sound.Value, 50) && watch.ElapsedMilliseconds < 5000)
            MobileProgram.Pump();
        Assert.True(list.Save());

        using var repository = program.Repository();
        // The saved log is found by the id of the row tree's first log assessment.
        var log = repository.LogAssessments().Single(l => l.Id == ((TreeDetailVm)row.DataBoundItem).LogAssessments[0].Id);
        Assert.Equal(50, log.PercentSound);
        // The defects start with 1| and go on past it, so a deduction was stored along with the
        // prefix.
        Assert.StartsWith("1|", log.Defects);
        Assert.NotEqual("1|", log.Defects);
    }

    [Fact]
    public void FromToolsWithNoLogAssessmentTheDialogWorksOnTheOneToolsGivesIt()
    {
        using var program = new MobileProgram(twoVisits: false);
        TreeDetailsTests.OpenTreeOne(program);
        // Clearing LogAssessment sends the tool down its path with no log assessment.
        Injector.Resolve<IGlobal>().LogAssessment = null;
        var tools = (SYDAFEN.Common.UI.Dialogs.Core.MetadataDialog)Injector.Resolve<SYDAFEN.Common.UI.Dialogs.Tool.IToolsView>();

        using (AnswerNetFactorDialog())
            MobileProgram.Call(tools, "OnNetFactorCalculatorClick");

        Assert.Equal(50, tools.Value);
    }

    /// <summary>Add > the deduction named; then the 200 ms until its argument boxes take what is typed.</summary>
    static void AddDefect(Form dialog, string name)
    {
        dialog.GetType().GetMethod("OnAddDefect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(dialog, new object[] { new MenuItem(name), EventArgs.Empty });
        // Pumps for 400 ms, twice the 200 ms the argument boxes need, so typed text is taken.
        var watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < 400)
            MobileProgram.Pump();
    }

    /// <summary>Tools > Net Factor with no log assessment (a log of 100), the dialog answered as given; what it gives back.</summary>
    static object NetFactorFromTools(Action<Form> answer)
    {
        using var program = new MobileProgram(twoVisits: false);
        TreeDetailsTests.OpenTreeOne(program);
        Injector.Resolve<IGlobal>().LogAssessment = null;
        var tools = (SYDAFEN.Common.UI.Dialogs.Core.MetadataDialog)Injector.Resolve<SYDAFEN.Common.UI.Dialogs.Tool.IToolsView>();
        // Answers any message box with OK, for the whole Tools call, alongside the dialog's own
        // answer.
        using var message = ProgramServices.Answer("MessageBoxForm", box => box.DialogResult = DialogResult.OK);
        using (ProgramServices.Answer("PcNetFactorDlg", answer))
            MobileProgram.Call(tools, "OnNetFactorCalculatorClick");
        // tools.Value is what the dialog returned. 100 is the log it started from, so 100 means
        // nothing was deducted.
        return tools.Value;
    }

    [Fact]
    public void AFrostCrackLongerThanTheLogIsNotTakenByUpdate()
    {
        // Add > Frost Crack, a crack of 150 on the log of 100 (OK to the message it gives), F3 (Update), Esc.
        Assert.Equal(100, NetFactorFromTools(dialog =>
        {
            AddDefect(dialog, "Frost Crack");
            ProgramServices.Field<TextBox>(dialog, "_tbArg1").Text = "150";
            MobileProgram.Key(dialog, "OnF3");
            MobileProgram.Key(dialog, "OnEsc");
        }));
    }

    [Fact]
    public void AfterResetToZeroUpdateIsNotOffered()
    {
        object update = null;
        // Add > Net Factor, F5 (Reset to Zero), F3 (Update), Esc.
        Assert.Equal(100, NetFactorFromTools(dialog =>
        {
            AddDefect(dialog, "Net Factor");
            MobileProgram.Key(dialog, "OnF5");
            // Key returns the F3 handler's result. If the handler throws, reflection wraps the
            // exception and its inner exception is kept instead, so Esc still runs and the assert
            // shows what was thrown.
            try { update = MobileProgram.Key(dialog, "OnF3"); }
            catch (System.Reflection.TargetInvocationException e) { update = e.InnerException; }
            MobileProgram.Key(dialog, "OnEsc");
        }));
        // Compares boxed objects: only a handler that returned false passes.
        Assert.Equal(false, update);
    }
}
