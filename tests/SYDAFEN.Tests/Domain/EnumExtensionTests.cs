/*
 * Tests extension methods on the site purpose, PSP sub-purpose, visit purpose and plot category
 * enums. They cover which purposes get a small tree plot, how null nullable purposes read, how
 * visit purpose codes round-trip, and which measurement types an ecology plot gets from its
 * radius.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using Xunit;

namespace SYDAFEN.Tests.Domain;

public class EnumExtensionTests
{
    [Theory]
    [InlineData(SitePurpose.PSP, null, true)]
    [InlineData(SitePurpose.PSP, PspSitePurpose.G, true)]
    [InlineData(SitePurpose.PSP, PspSitePurpose.S, false)]
    [InlineData(SitePurpose.B, null, false)]
    public void SmallTreePlotNeedsItsPurposeAndAFullPspSubPurpose(SitePurpose sitePurpose, PspSitePurpose? psp, bool expected)
    {
        // For each row, the non-nullable and the nullable overloads must give the same answer.
        Assert.Equal(expected, sitePurpose.HasSmallTreePlot(psp));
        Assert.Equal(expected, ((SitePurpose?)sitePurpose).HasSmallTreesOrStumps(psp));
    }

    [Fact]
    public void NullablePurposesReadAsNoFlags()
    {
        SitePurpose? none = null;
        Assert.False(none.IsPsp());
        Assert.False(none.IsGroundCall());
        Assert.False(none.HasAuxiliaryPlots());
        // XGV counts as a ground call, and the PSP sub-purpose S counts as PSP lite.
        Assert.True(((SitePurpose?)SitePurpose.XGV).IsGroundCall());
        Assert.True(((PspSitePurpose?)PspSitePurpose.S).IsPspLite());
    }

    [Theory]
    [InlineData("EST", SiteVisitPurpose.Establishment)]
    [InlineData("REM", SiteVisitPurpose.Remeasurement)]
    [InlineData("QA", SiteVisitPurpose.QualityAssurance)]
    public void VisitPurposeCodesRoundTripThroughLocalAndHostCodes(string code, SiteVisitPurpose purpose)
    {
        Assert.Equal(purpose, code.ToSiteVisitPurpose());
        Assert.Equal(code, purpose.ToCode());
        // Converting to the host code and parsing that back must give the same purpose, so
        // ToSiteVisitPurpose accepts host codes as well as local ones.
        Assert.Equal(purpose, purpose.ToHostCode().ToSiteVisitPurpose());
    }

    [Theory]
    [InlineData(null, new[] { PlotMeasurementType.CWD, PlotMeasurementType.SURFS, PlotMeasurementType.SWD })]
    [InlineData(5.64f, new[] { PlotMeasurementType.HAM })]
    [InlineData(10.000001f, new[] { PlotMeasurementType.ECO, PlotMeasurementType.SD, PlotMeasurementType.SFA, PlotMeasurementType.SHRUBT, PlotMeasurementType.TAS })]
    public void EcologyPlotTypesFollowThePlotRadius(float? radius, PlotMeasurementType[] expected)
    {
        Assert.Equal(expected, PlotCategory.ECO.PlotMeasurementTypesFromPlotCategory(radius, false, SitePurpose.F).ToArray());
    }

    [Fact]
    public void RangePlotRadiusMapsBackToTheRangeType()
    {
        // Feeding RS's own EcoPlotRadius back in must yield a set that includes RS.
        Assert.Contains(PlotMeasurementType.RS, PlotCategory.ECO.PlotMeasurementTypesFromPlotCategory(PlotMeasurementType.RS.EcoPlotRadius(), false, SitePurpose.F));
    }

    [Fact]
    public void EcologyPlotOfAnUnknownRadiusThrows()
    {
        // ToArray enumerates the result, so the ArgumentException for the unknown radius 11.28 is
        // raised here even if the method defers its work.
        Assert.Throws<ArgumentException>(() => PlotCategory.ECO.PlotMeasurementTypesFromPlotCategory(11.28f, false, SitePurpose.F).ToArray());
    }
}
