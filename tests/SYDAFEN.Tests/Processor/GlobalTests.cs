/*
 * Checks Global, which keeps a visit's plot measurements and plot clusters, loads them through
 * IDomainProcessor and validates them through IValidator. Each test binds both of these as Fake
 * objects through ProgramServices. Global is built with a fake active view, a DataGlobal carrying
 * only the site purpose, and its other four arguments null.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using Xunit;

namespace SYDAFEN.Tests.Processor;

/// <summary>The visit's data as Global keeps, validates and sets it up for the screens.</summary>
public class GlobalTests
{
    public GlobalTests() => ProgramServices.RegisterTrackedTree();

    private static Global Global(SitePurpose sitePurpose) =>
        new(new Fake<IActiveView>().Object, new DataGlobal(null) { SitePurpose = sitePurpose }, null, null, null, null);

    [Fact]
    public void AMeasurementAskedForWithoutAPlotNumberIsTheFirstOfThoseLoaded()
    {
        // Each fake load returns a new measurement numbered by the call's third argument, so plots
        // 1 and 2 are distinct objects. Assert.Same then shows that a null plot number gives back
        // plot 1, the first one loaded.
        ProgramServices.Bind<IDomainProcessor>(new Fake<IDomainProcessor>()
            .On("PlotMeasurement", args => new PlotMeasurement { PlotNumber = (int?)args[2], MeasurementType = PlotMeasurementType.TM }).Object);
        var global = Global(SitePurpose.XGO);
        var first = global.PlotMeasurement(PlotMeasurementType.TM, SiteVisitSequence.Current, 1);
        global.PlotMeasurement(PlotMeasurementType.TM, SiteVisitSequence.Current, 2);

        Assert.Same(first, global.PlotMeasurement(PlotMeasurementType.TM, SiteVisitSequence.Current, null));
    }

    [Fact]
    public void EveryMeasurementTypeIsValidatedAfterOneFails()
    {
        var validated = 0;
        // ++validated < 0 is false on every call, so each validation fails. A count of 2 shows
        // that the SS measurements were still validated after TM failed.
        ProgramServices.Bind<IValidator>(new Fake<IValidator>().On("Validate", _ => ++validated < 0).Object);
        var global = Global(SitePurpose.T);
        foreach (var type in new[] { PlotMeasurementType.TM, PlotMeasurementType.SS })
            global.PlotMeasurementsNoCreate(type, SiteVisitSequence.Current);

        Assert.False(global.ValidatePlotMeasurements());
        Assert.Equal(2, validated);
    }

    [Fact]
    public void AMeasurementTypeLoadedOnlyForThePreviousVisitLeavesNothingToSave()
    {
        var global = Global(SitePurpose.T);
        // Only the previous visit's TM measurements are loaded, and saving still reports success.
        global.PlotMeasurementsNoCreate(PlotMeasurementType.TM, SiteVisitSequence.Previous);

        Assert.True(global.SavePlotMeasurements());
    }

    [Fact]
    public void AVariableRadiusPlotWithoutAuxiliaryPlotsIsListedAsVariable()
    {
        // A single TD cluster flagged as variable radius, with no auxiliary plots beside it, is
        // still expected in the variable list.
        ProgramServices.Bind<IDomainProcessor>(new Fake<IDomainProcessor>()
            .On("PlotClusterVms", _ => new IdSelfTrackingCollection<PlotClusterVm> { new() { IsVariableRadius = true, Category = PlotCategory.TD } }).Object);

        Assert.Single(Global(SitePurpose.F).GetVariablePlotClusters(SiteVisitSequence.Current));
    }

    [Fact]
    public void AVisitWithoutATreePlotHasNoAvailableTreePlot()
    {
        // The only cluster is an SM plot, so no tree plot is offered.
        ProgramServices.Bind<IDomainProcessor>(new Fake<IDomainProcessor>()
            .On("PlotClusterVms", _ => new IdSelfTrackingCollection<PlotClusterVm> { new() { Category = PlotCategory.SM } }).Object);

        Assert.Null(Global(SitePurpose.F).GetAvailableTreePlotCluster(null));
    }

    [Fact]
    public void ANewGroundCallPlotStartsCollected()
    {
        ProgramServices.Bind<IDomainProcessor>(new Fake<IDomainProcessor>()
            .On("PlotClusterVms", _ => new IdSelfTrackingCollection<PlotClusterVm>()).Object);
        var plot = new PlotClusterVm();

        // The new cluster starts blank, and initializing it as a GC plot of an XGO visit sets its
        // status to collected.
        Global(SitePurpose.XGO).InitializePlotCluster(plot, PlotCategory.GC, new SiteVisit { SitePurpose = SitePurpose.XGO }, 1);

        Assert.Equal("COL", plot.MeasurementStatus);
    }
}
