/*
 * Exercises the VRI plot cluster header screen on a downloaded sample site. Each test opens the
 * site, switches to the plot cluster control and changes it through focus moves, button clicks,
 * keys or direct edits of the plot clusters in global state. It then leaves for the home view. The
 * results are checked in the site database, in the main window's validation list, or in the
 * cluster objects kept in global state.
 */
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;

namespace SYDAFEN.Tests.BaseStation;

public class VriPlotSizeTests
{
    [Fact]
    public void APlotSizeShownFullAndLeftUnpickedIsSavedFull()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "Q"));
        var main = OpenSite();
        var global = Injector.Resolve<IGlobal>();

        // Header Forms > Plot Cluster: the plot size shows FULL; the user goes through it to the slope without picking.
        var screen = Injector.Resolve<IViewManager>().SwitchToView<CtrlPlotClusterVri>();
        var plotSize = ProgramServices.Field<CodeComboBox>(screen, "_cbPlotSegment");
        // The size already reads FULL before any choice, so what is tested is whether a shown but
        // unpicked value is also stored.
        Assert.Equal("FULL", plotSize.Text);
        // The main window is activated first so that the Select calls below move the focus within
        // an active window.
        main.Activate();
        plotSize.Select();
        Application.DoEvents();
        ProgramServices.Field<Control>(screen, "_tbPlotSlope").Select();
        Application.DoEvents();
        Injector.Resolve<IViewManager>().ShowHomeView();

        using var repository = ProgramServices.SiteDatabase();
        // Only the TD cluster is checked, and Single also fails if more than one TD cluster was
        // stored.
        Assert.Equal("FULL", repository.PlotClusterVms(global.SiteVisitId.Value).Single(pc => pc.Category == PlotCategory.TD).PlotSegment);
    }

    [Fact]
    public void ThePlotClusterLeftForHomeLeavesTheMainWindowListingTheStoredResults()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "Q"));
        var main = OpenSite();
        var global = Injector.Resolve<IGlobal>();

        // Header Forms > Plot Cluster: E (blank) and N shown; N Collected, slope 12, aspect 45, no trees; E Not Collected; then Home.
        var screen = Injector.Resolve<IViewManager>().SwitchToView<CtrlPlotClusterVri>();
        // The E and N buttons put the auxiliary plots on screen, and the clusters read from global
        // state below depend on that.
        Named<Button>(screen, "_btnE").PerformClick();
        Named<Button>(screen, "_btnN").PerformClick();
        var north = global.PlotClusters[PlotCategory.AuxN].Single();
        (north.MeasurementStatus, north.PlotSlope, north.PlotAspect) = ("COL", 12, 45);
        global.PlotClusters[PlotCategory.AuxE].Single().MeasurementStatus = "NOC";
        Injector.Resolve<IViewManager>().ShowHomeView();

        var listed = ProgramServices.Field<ListView>(main, "_lvValidations").Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToList();
        Assert.Contains("Plot N - Measurement Status - Marked collected but has no data.", listed);
        // E is Not Collected, so none of its required-field messages may appear.
        Assert.DoesNotContain(listed, line => line.StartsWith("Plot E - ") && line.EndsWith("must be entered."));
    }

    [Fact]
    public void ABandPickedForAVariableRadiusPlotStoresItsBasalAreaFactor()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "Q"));
        OpenSite();
        var global = Injector.Resolve<IGlobal>();

        // Header Forms > Plot Cluster: Fixed Radius pressed (to Variable Radius), band B picked (BAF 10 in the lookup); then Home.
        var screen = Injector.Resolve<IViewManager>().SwitchToView<CtrlPlotClusterVri>();
        // One press toggles the plot type from fixed to variable radius before the band is chosen.
        ProgramServices.Field<Button>(screen, "_btnPlotType").PerformClick();
        ProgramServices.Field<ComboBox>(screen, "_cbBand").SelectedItem = "B";
        Injector.Resolve<IViewManager>().ShowHomeView();

        using var repository = ProgramServices.SiteDatabase();
        // Band B maps to 10 in the lookup, so the stored basal area factor of the TD cluster must
        // be 10.
        Assert.Equal(10f, repository.PlotClusterVms(global.SiteVisitId.Value).Single(pc => pc.Category == PlotCategory.TD).BasalAreaFactor);
    }

    [Fact]
    public void ThePlotClusterOpenedAgainAfterF10KeepsTheIpcSplitAzimuth()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1001, "Q"));
        OpenSite();
        var global = Injector.Resolve<IGlobal>();
        var views = Injector.Resolve<IViewManager>();

        // Header Forms > Plot Cluster: the IPC collected, split, its split azimuth 90; F10 (no prior visit), Home, Plot Cluster again.
        var screen = views.SwitchToView<CtrlPlotClusterVri>();
        var ipc = global.PlotClusters[PlotCategory.TD].Single();
        (ipc.MeasurementStatus, ipc.PartialPlotReason, ipc.AzimuthBoundarySplit) = ("COL", "SPLIT", 90);
        // F10 raises a message box, and inside this scope it is answered OK so the key press does
        // not wait on a dialog.
        using (ProgramServices.Answer("MessageBoxForm", box => box.DialogResult = DialogResult.OK))
            ProgramServices.Press(screen, Keys.F10);
        views.ShowHomeView();
        views.SwitchToView<CtrlPlotClusterVri>();
        Application.DoEvents();

        // The same ipc object is checked after the screen opens again, so reopening must not
        // overwrite the split azimuth.
        Assert.Equal(90, ipc.AzimuthBoundarySplit);
    }
}
