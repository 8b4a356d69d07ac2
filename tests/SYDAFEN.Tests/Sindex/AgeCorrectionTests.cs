/*
 * Checks how a tracked tree's age correction and total age are worked out for a ground-call site.
 * It also checks that the age correction dialog's Copy button leaves an uncalculated correction
 * alone. The tree tests build a tree in memory and run inside AsGroundCall, which switches the
 * shared site purpose to XGO. The dialog test instead downloads and opens a sample site through
 * BaseStationProgram.
 */
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Tests.BaseStation;
using Xunit;

namespace SYDAFEN.Tests.Sindex;

/// <summary>
/// The ground-call age correction of a tracked tree, which calls the native site-index library
/// (its stand-in built from stubs/Sindex) with the header's location.
/// </summary>
public class AgeCorrectionTests
{
    /// <summary>
    /// Registers the tracked-tree services once for the class, before any test resolves them
    /// through Injector.
    /// </summary>
    static AgeCorrectionTests() => ProgramServices.RegisterTrackedTree();

    private static TreeDetailVm GroundCallTree(string species, float height)
    {
        var tree = new TreeDetailVm { LocationForAgeCalc = "I", Tracked = true };
        tree.Species = species;
        tree.MicroscopeAge = 40;
        tree.TotalHeight = height;
        return tree;
    }

    /// <summary>
    /// The site purpose lives on the shared IDataGlobal, so finally puts it back even when an
    /// assertion fails; otherwise later tests would still see XGO.
    /// </summary>
    private static void AsGroundCall(System.Action test)
    {
        var global = Injector.Resolve<IDataGlobal>();
        var purpose = global.SitePurpose;
        global.SitePurpose = SitePurpose.XGO;
        try { test(); }
        finally { global.SitePurpose = purpose; }
    }

    [Fact]
    public void TotalAgeIsTheAgePlusTheCorrection() => AsGroundCall(() =>
    {
        var tree = GroundCallTree("FD", 10f);
        Assert.True(tree.AgeCorrection > 0);
        // With a microscope age of 40, a correction of 3 would give a total age of 43.
        Assert.Equal(40 + tree.AgeCorrection, tree.TotalAge);
    });

    [Fact]
    public void UnknownSpeciesLeavesNoTotalAge() => AsGroundCall(() =>
    {
        var tree = GroundCallTree("FD", 10f);
        Assert.NotNull(tree.TotalAge);

        // Changing only the species makes the tree recompute. An unknown species yields a negative
        // correction, and the total age then becomes null instead of 40 plus that value.
        tree.Species = "QQ";
        Assert.True(tree.AgeCorrection < 0);
        Assert.Null(tree.TotalAge);
    });

    [Fact]
    public void CopyToTreeBeforeAnyCalculationKeepsTheTreesAgeCorrection()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "F"));
        BaseStationProgram.OpenSite();
        var tree = Injector.Resolve<IGlobal>().TreeDetail = Injector.Resolve<IGlobal>().TreeDetails.First();
        tree.AgeCorrection = 7;

        // Enter in the tree's Age Correction cell opens the dialog; Copy to Tree F3 pressed without Calculate.
        var dialog = Injector.Resolve<AgeCorrectionDlg>();
        // The Shown handler presses Copy as soon as the modal dialog appears, so ShowDialog
        // returns with no one clicking and without Calculate having run.
        dialog.Shown += (s, e) => BaseStationProgram.Named<Button>(dialog, "_btnCopy").PerformClick();
        dialog.ShowDialog();

        Assert.Equal(7, tree.AgeCorrection);
    }
}
