/*
 * Checks the in/out calculators, which judge whether a tree lies outside its plot, and the sample
 * tree calculators behind the leading species figures, on trees and plots built in memory. Plots
 * and trees reach the calculators through Fake objects stubbed by member name, with getters as
 * "get_" names, so a calculator sees only what a test sets up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Tool.InOutCalculator;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using Xunit;

namespace SYDAFEN.Tests.Processor;

/// <summary>The in/out and leading species (sample tree) calculators of the tree tools.</summary>
public class CalculatorTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this registration runs before every one.
    /// </summary>
    public CalculatorTests() => ProgramServices.RegisterTrackedTree();

    /// <summary>
    /// Every tree built here is live ("L"), standing ("S"), in a TM measurement and not flagged out
    /// of plot, so only species, diameter, distance and number differ between trees.
    /// </summary>
    private static TreeDetailVm Tree(string species, float? diameter, float? distance, int number = 1) => new()
    {
        Species = species, Diameter = diameter, Distance = distance, Number = number, PlotMeasurementType = PlotMeasurementType.TM,
        TreeExtant = "L", TreeStance = "S", IsOutOfPlot = false,
    };

    [Theory]
    [InlineData(3.9f, 3.1f, false)] // small tree inside the 3.99 m sub-plot
    [InlineData(3.9f, 4.0f, true)]  // small tree past the sub-plot
    [InlineData(4.0f, 4.0f, false)] // from 4.0 cm the main 5.64 m plot applies
    [InlineData(4.0f, 5.7f, true)]
    [InlineData(null, 9f, false)]   // no diameter: in
    public void PspTreesAreJudgedAgainstTheSubPlotOrTheMainPlotByDiameter(float? diameter, float distance, bool isOut)
    {
        var calculator = new PspInOutCalculator();
        // The radii come from this cluster: a 3.9 cm tree at 4.0 m lies past the 3.99 m sub-plot
        // and is out, while a 4.0 cm tree at 4.0 m is held to 5.64 m and stays in.
        calculator.SetPlotDimensions(new PlotClusterVm { PlotRadius = 5.64f, SmallTreeSubPlotRadius = 3.99f, PlotShape = "CI" });

        Assert.Equal(isOut, calculator.IsOut(Tree("FD", diameter, distance)));
    }

    [Theory]
    [InlineData(8.9f, 5.64f, false)]
    [InlineData(8.9f, 5.65f, true)]
    [InlineData(9.0f, 11.28f, false)]
    [InlineData(9.0f, 11.3f, true)]
    public void CmiTreesUseTheSmallOrLargeFixedRadiusByDiameter(float diameter, float distance, bool isOut)
    {
        // No plot dimensions are set here. Under 9.0 cm a tree is out past 5.64 m, and from 9.0 cm
        // it is out past 11.28 m. A distance equal to the radius still counts as in.
        Assert.Equal(isOut, new CmiNfiYsmInOutCalculator().IsOut(Tree("FD", diameter, distance)));
    }

    [Fact]
    public void EachTreeIsJudgedAgainstTheRadiusOfItsOwnPlot()
    {
        ProgramServices.Bind(new PspInOutCalculator());
        var small = new PlotClusterVm { Id = Guid.NewGuid(), PlotRadius = 5.64f, SmallTreeSubPlotRadius = 3.99f, PlotShape = "CI" };
        var large = new PlotClusterVm { Id = Guid.NewGuid(), PlotRadius = 11.28f, SmallTreeSubPlotRadius = 3.99f, PlotShape = "CI" };
        var global = new Fake<IGlobal>()
            .On("get_IpcPlotClusters", _ => new IdSelfTrackingCollection<PlotClusterVm> { small, large }).Object;
        var siteVisitChanged = new Fake<ISiteVisitChanged>().Object;
        var dataGlobal = new DataGlobal(siteVisitChanged) { SitePurpose = SitePurpose.PSP, SiteVisitId = Guid.NewGuid() };
        var calculator = new InOutCalculator(siteVisitChanged, global, dataGlobal);
        var inSmall = Tree("FD", 20f, 8f);
        // Each tree finds its cluster through a PlotMeasurementId that matches the cluster's Id.
        inSmall.PlotMeasurementId = small.Id;
        var inLarge = Tree("FD", 20f, 8f, 2);
        inLarge.PlotMeasurementId = large.Id;

        // The same 20 cm tree at 8 m is out of the 5.64 m plot and in the 11.28 m plot. Asking
        // about the first tree again after the second checks that one tree's radius is not carried
        // over to the next.
        Assert.True(calculator.CalculateIsOut(inSmall));
        Assert.False(calculator.CalculateIsOut(inLarge));
        Assert.True(calculator.CalculateIsOut(inSmall));
    }

    [Fact]
    public void GroundCallLayerBasalAreaAndDensityCountEveryCrownClassOfTheLayer()
    {
        var plot = new PlotClusterVm { Id = Guid.NewGuid(), PlotRadius = 5.64f, GroundCallMeasure = "M", PlotSegment = "FULL", MeasurementType = PlotMeasurementType.TM };
        var plots = new IdSelfTrackingCollection<PlotClusterVm> { plot };
        var trees = new IdSelfTrackingCollection<TreeDetailVm> { Tree("FD", 30f, 2f, 1), Tree("PL", 20f, 3f, 2), Tree("PL", 20f, 4f, 3) };
        var crownClasses = new[] { "D", "S", "I" };
        for (var i = 0; i < trees.Count; i++)
        {
            trees[i].Layer = "1";
            trees[i].CrownClass = crownClasses[i];
            trees[i].PlotMeasurementId = plot.Id;
        }
        var global = new Fake<IGlobal>()
            .On("GetTreePlotClusters", _ => new Dictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> { { PlotCategory.GC, plots } })
            .On("get_GcPlotClusters", _ => plots)
            .On("SiteVisitTreeDetails", _ => trees)
            .On("get_TreeDetails", _ => trees).Object;
        var calculator = new GroundCallSampleTreeCalculator(global, new DataGlobal(null) { SitePurpose = SitePurpose.XGO }, new Fake<IDomainProcessor>().Object);

        var species = calculator.Calculate(SiteVisitSequence.Current, "1");

        // The suppressed and low intermediate pines count in the layer's basal area and density, as the dominant fir does.
        Assert.Equal(new[] { "FD", "PL" }, species.Select(s => s.Species));
        // The plot covers π·5.64² ≈ 99.9 m², about 0.01 ha, so each tree stands for about 100
        // stems per hectare: one FD gives 100 and two PL give 200.
        Assert.Equal(new[] { 100, 200 }, species.Select(s => (int)Math.Round(s.Density.Value)));
        // The 30 cm FD holds π·0.15² ≈ 0.0707 m², and the two 20 cm PL hold 0.0628 m² together. Of
        // 0.1335 m² in all, FD's share rounds to 53% and PL's to 47%.
        Assert.Equal(new[] { 53, 47 }, species.Select(s => (int)Math.Round(s.BasalAreaPercent)));
    }

    [Fact]
    public void VariablePlotLeadingSpeciesIsTheSpeciesWithTheMostBasalArea()
    {
        var plot = new PlotClusterVm { IsVariableRadius = true, BasalAreaFactor = 5f, MeasurementStatus = "COL", PlotSegment = "FULL", MeasurementType = PlotMeasurementType.TM };
        var trees = new IdSelfTrackingCollection<TreeDetailVm>
        {
            Tree("PL", 30f, 3f, 1), Tree("FD", 20f, 2f, 2), Tree("FD", 25f, 4f, 3), Tree("FD", 22f, 5f, 4),
            Tree("HW", 12f, 1f, 5),
        };
        trees.Add(new TreeDetailVm { Species = "FD", Diameter = 40f, Number = 6, PlotMeasurementType = PlotMeasurementType.TM, TreeExtant = "D", TreeStance = "S", IsOutOfPlot = false });
        // The fake keeps OnlyShowSiteTrees in this local so that the calculator's setter calls
        // take effect. SiteVisitTreeDetails returns the trees only while the flag is false, and
        // the last assert checks that it ends true.
        var onlySiteTrees = true;
        var global = new Fake<IGlobal>()
            .On("GetTreePlotClusters", _ => new Dictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>>
            {
                { PlotCategory.TD, new IdSelfTrackingCollection<PlotClusterVm> { plot } },
            })
            .On("SiteVisitTreeDetails", _ => onlySiteTrees ? new IdSelfTrackingCollection<TreeDetailVm>() : trees)
            .On("get_TreeDetails", _ => trees)
            .On("get_OnlyShowSiteTrees", _ => onlySiteTrees)
            .On("set_OnlyShowSiteTrees", args => onlySiteTrees = (bool)args[0]).Object;
        var calculator = new VriSampleTreeCalculator(global, new DataGlobal(null) { SitePurpose = SitePurpose.F }, new Fake<IDomainProcessor>().Object);

        var species = calculator.Calculate(SiteVisitSequence.Current, null);

        // Each live standing tree tallied in a variable plot stands for the basal area factor; the dead FD is left out.
        Assert.Equal(new[] { "FD", "PL", "HW" }, species.Select(s => s.Species));
        // With a basal area factor of 5, each counted tree adds 5 whatever its diameter: three
        // live FD give 15, and PL and HW give 5 each, out of 25 in all.
        Assert.Equal(new[] { 15f, 5f, 5f }, species.Select(s => s.BasalArea));
        Assert.Equal("FD", calculator.LeadingSpp.Species);
        Assert.Equal("PL", calculator.SecondSpp.Species);
        // Each species is written as its code and its whole share of 25, followed by a space: FD
        // 15/25 = 60, PL and HW 5/25 = 20.
        Assert.Equal("FD60 PL20 HW20 ", calculator.SpeciesPercents);
        Assert.True(onlySiteTrees);
    }
}
