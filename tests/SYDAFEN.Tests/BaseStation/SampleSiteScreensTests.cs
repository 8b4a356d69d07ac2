using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;
using SYDAFEN.BaseStation.UI.Main;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// The desktop program's screens on the start-up sample site, downloaded with a given site purpose and
/// opened from the site list, as a user does, in a data folder of the test's own; what they save is read
/// back from the site database.
/// </summary>
public class SampleSiteScreensTests : IDisposable
{
    readonly BaseStationProgram _program = new BaseStationProgram();

    public void Dispose() => _program.Dispose();

    IViewManager Views => Injector.Resolve<IViewManager>();

    /// <summary>The sample site with the given purpose, downloaded from the host folder and opened from the site list.</summary>
    void OpenSample(string sitePurpose)
    {
        _program.Download(_program.SampleSite(1001, sitePurpose));
        OpenSite();
    }

    /// <summary>On the VRI sample, the plot cluster screen's North plot given the status and slope 15, then the home screen.</summary>
    PlotClusterVm MarkNorthPlot(string status)
    {
        OpenSample("Q");
        var screen = Views.SwitchToView<CtrlPlotClusterVri>();
        Named<Button>(screen, "_btnN").PerformClick();
        var north = Injector.Resolve<IGlobal>().PlotClusters[PlotCategory.AuxN].Single();
        north.MeasurementStatus = status;
        north.PlotSlope = 15;
        Views.ShowHomeView();
        return north;
    }

    [Fact]
    public void TheVriPlotClusterNCommandClicksItsNButtonAndAddsTheNorthPlot()
    {
        OpenSample("Q");
        var screen = Views.SwitchToView<CtrlPlotClusterVri>();

        // As the N command of the screen's command form does (CtrlPlotClusterVri.ShowCommandForm).
        Named<MetadataButton>(screen, "_btnN").PerformClick();

        Assert.Single(Injector.Resolve<IGlobal>().PlotClusters[PlotCategory.AuxN]);
    }

    [Fact]
    public void OnAnEstablishmentVisitTheVriPlotClusterAddsTheNorthPlotAndLeavingItSavesThePlot()
    {
        // Collected with none found, as a plot with no trees is.
        MarkNorthPlot("NIL");
        var global = Injector.Resolve<IGlobal>();

        using var repository = ProgramServices.SiteDatabase();
        Assert.Equal(15, repository.PlotClusterVms(global.SiteVisitId.Value).Single(pc => pc.Category == PlotCategory.AuxN).PlotSlope);
    }

    [Fact]
    public void OnAVriSiteTheNorthTreeListOpensOnTheNorthPlotMarkedCollectedOnlyOnThePlotCluster()
    {
        // Collected, with no trees yet: the cluster does not validate, so nothing is written.
        var cluster = MarkNorthPlot("COL");
        var global = Injector.Resolve<IGlobal>();

        // Tree Data > North, which the home screen enables: the list is on the cluster's plot.
        var main = Injector.Resolve<MainForm>();
        var north = ProgramServices.Field<MenuItem>(Descendants(main).OfType<CtrlHomeNfi>().Single(), "_menuItemTreesNorthPlot");
        Assert.True(north.Enabled);
        north.PerformClick();
        var grid = Descendants(Descendants(main).OfType<CtrlTreeDetailsList>().Single()).OfType<TreeDetailsGrid>().Single();
        Assert.Equal((cluster.Id, cluster.PlotId), (grid.PlotMeasurement.Id, grid.PlotMeasurement.PlotId));

        // A tree typed there is saved under the cluster's one North plot measurement, which holds what the cluster holds.
        ((TreeDetailVm)((IBindingList)grid.DataSource).AddNew()).Species = "HW";
        Assert.True(global.Save());
        using var repository = ProgramServices.SiteDatabase();
        var saved = repository.PlotClusterVms(global.SiteVisitId.Value).Single(pc => pc.Category == PlotCategory.AuxN);
        Assert.Equal((cluster.Id, "COL", (int?)15), (saved.Id, saved.MeasurementStatus, saved.PlotSlope));
        Assert.Contains(new object[] { cluster.Id }, repository.SelectQuery("SELECT PlotMeasurementId FROM TreeMeasurement"));
    }

    [Fact]
    public void ASurfaceSubstrateAddedInItsGridIsSavedWithItsLimit()
    {
        OpenSample("F");

        var screen = Views.SwitchToView<CtrlSurfaceSubstrates>();
        var substrate = (SurfaceSubstrate)((IBindingList)Descendants(screen).OfType<SurfaceSubstrateGrid>().Single().DataSource).AddNew();
        substrate.SubstrateType = "B";
        substrate.Limit = "A";
        Assert.True(Injector.Resolve<IGlobal>().SaveSurfaceSubstrates());

        using var repository = ProgramServices.SiteDatabase();
        Assert.Contains(new object[] { "B", "A" }, repository.SelectQuery("SELECT SubstrateType, Limit FROM SurfaceSubstrate"));
    }

    [Fact]
    public void TheTreeAndShrubAndHerbAndMossScreensShowTheLayerTotalsOfTheirRowsRatherThanTheStoredOnes()
    {
        OpenSample("F");
        var global = Injector.Resolve<IGlobal>();
        // Stored layer A and C totals 10, from before the rows' A and C covers became 15 and 20.
        global.VegetativeLayerSummaryVm(PlotMeasurementType.TAS, SiteVisitSequence.Current).TreeMeasuredPercentage = "10";
        global.VegetativeLayerSummaryVm(PlotMeasurementType.HAM, SiteVisitSequence.Current).HerbsMeasuredPercentage = "10";
        foreach (var cover in new[] { "15", "20" })
        {
            global.VegetativePlotItemVms(PlotMeasurementType.TAS, SiteVisitSequence.Current).Add(new VegetativePlotItemVm { VegetativePlotItem = new VegetativePlotItem(), TreePercentage = cover });
            global.VegetativePlotItemVms(PlotMeasurementType.HAM, SiteVisitSequence.Current).Add(new VegetativePlotItemVm { VegetativePlotItem = new VegetativePlotItem(), HerbsPercentage = cover });
        }

        Assert.Equal("35.0", ProgramServices.Field<MetadataTextBox>(Views.SwitchToView<CtrlTreeAndShrub>(), "_tbLayerACalculatedPercent").Text);
        Assert.Equal("35.0", ProgramServices.Field<MetadataTextBox>(Views.SwitchToView<CtrlHerbAndMoss>(), "_tbLayerCCalculatedPercent").Text);
    }

    [Fact]
    public void TheAccessPointToIpcAzimuthAndDistanceWorkedOutOnTheNavigationAreSaved()
    {
        OpenSample("F");
        var global = Injector.Resolve<IGlobal>();

        // The IPC post 30 m east and 40 m north of the access point (500000, 5550000), as the
        // navigation screen's IPC boxes write it.
        var navigation = global.SiteNavigationVm();
        navigation.IntegratedPlotCenterLocationUtmZone = 10;
        navigation.IntegratedPlotCenterLocationUtmEasting = 500030f;
        navigation.IntegratedPlotCenterLocationUtmNorthing = 5550040f;
        Assert.True(global.SaveSiteNavigationVm());

        // Read as stored: the navigation read back works them out again from the two positions.
        using var repository = ProgramServices.SiteDatabase();
        Assert.Equal(new object[] { 37, 50 }, repository.SelectQuery("SELECT AccessPointToIpcAzimuth, AccessPointToIpcDistance FROM SiteNavigation").Single());
    }

    [Fact]
    public void TheHeightCalculatorOfTheTreeScreensWorksOutTheHeightAndCopiesItToTheTree()
    {
        OpenSample("F");
        var tree = Injector.Resolve<IGlobal>().TreeDetail = Injector.Resolve<IGlobal>().TreeDetails.First();

        // Resolved as the tree screens' Show<HeightCalcDlg>() resolves it: with no parameter.
        var dialog = (Form)Injector.Resolve(typeof(HeightCalcDlg));
        string ratio = null;
        dialog.Shown += (s, e) =>
        {
            foreach (var (box, value) in new[] { ("_tbTopPercent", "60"), ("_tbCrownPercent", "20"), ("_tbSlopePercent", "-10"), ("_tbDistance", "25") })
                Named<TextBox>(dialog, box).Text = value;
            Named<Button>(dialog, "_btnCalculate").PerformClick();
            ratio = Named<Label>(dialog, "_crownRatio").Text;
            Named<Button>(dialog, "_btnCopyToTree").PerformClick();
            if (dialog.Visible) dialog.Close();
        };
        dialog.ShowDialog();

        // Top 60 %, crown base 20 %, tree base -10 % at 25 m up a 10 % slope: 18.71 m high, a
        // 10.69 m crown (57 %) above a live crown height of 8 m.
        Assert.Equal("57", ratio);
        Assert.Equal(18.71f, tree.TotalHeight.Value, 2);
        Assert.Equal(8, tree.HeightToLiveCrown);
    }

    [Fact]
    public void AShownPreviousVisitCommentStaysReadOnlyWhenF4StepsToTheParent()
    {
        OpenSample("F");
        var trees = Injector.Resolve<IGlobal>().TreeDetails.Take(3).ToArray();
        // A tree and its parent, each with a previous-visit comment (other trees of the sample stand in for both).
        var sources = new List<CommentSource>
        {
            new CommentSource("Plot", "Plot", trees[0], trees[1], string.Empty, -1, SiteVisitSequence.Previous),
            new CommentSource("Tree", "Tree", trees[2], trees[1], string.Empty, 0, SiteVisitSequence.Previous)
        };

        // Opened as a previous-visit screen opens it: showing the previous visit's comment.
        var dialog = Injector.Resolve<CommentsDlg>(Injector.IsParameter(sources, "comments"), Injector.IsParameter("Trees", "commentsTitle"),
                                                   Injector.IsParameter((SiteVisitSequence?)SiteVisitSequence.Previous, "siteVisitSequence"));
        bool? editable = null;
        dialog.Shown += (s, e) =>
        {
            dialog.GetType().GetMethod("OnF4", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, null);
            editable = ProgramServices.Field<TextBox>(dialog, "_tbComments").Enabled;
            dialog.Close();
        };
        dialog.ShowDialog();

        Assert.False(editable);
    }
}
