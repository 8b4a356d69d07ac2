/*
 * Checks values that the ground-call tool models derive: the leading-species stem total, the 20
 * percent basal area rule for CMI sample species, and the sort order of ocular and calculated
 * layer codes.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.ViewModel.Model.Site;
using Xunit;

namespace SYDAFEN.Tests.ViewModel;

public class ToolModelTests
{
    static ToolModelTests() => ProgramServices.RegisterTracking();

    [Fact]
    public void LeadingSpeciesTotalFollowsEveryStemCount()
    {
        var vm = new LeadingSpeciesVm { IpcStemCount = 1, NorthStemCount = 2, SouthStemCount = 3, EastStemCount = 4, WestStemCount = 5 };
        Assert.Equal(15, vm.TotalStemCount);

        // The total follows a later change: dropping north from 2 to 0 takes 1 + 2 + 3 + 4 + 5 =
        // 15 down to 13.
        vm.NorthStemCount = 0;
        Assert.Equal(13, vm.TotalStemCount);
    }

    [Theory]
    [InlineData(19.9f, false)]
    [InlineData(20f, true)]
    public void CmiSampleSpeciesNeedsTwentyPercentBasalArea(float percent, bool expected)
    {
        // The limit is inclusive: 20 qualifies and 19.9 does not.
        Assert.Equal(expected, new LeadingSpeciesVm { BasalAreaPercent = percent }.IsCmiSampleTreeSpecies);
    }

    [Fact]
    public void OcularLayersSortNumericThenOtherCodesThenD()
    {
        var layers = new[] { "D", "3", "X", "1", "2" }.Select(code => new OcularLayerVm { Code = code }).ToList();
        layers.Sort(new OcularLayerVmComparer());
        // Numeric codes come first in order, other codes come after them, and D comes last,
        // whatever the input order.
        Assert.Equal(new[] { "1", "2", "3", "X", "D" }, layers.Select(layer => layer.Code));
    }

    [Fact]
    public void CalculatedLayersSortByLayerDigitCalculatedFirstAndDLast()
    {
        var layers = new List<CalculatedLayerVm>();
        foreach (var code in new[] { "Do", "2o", "1o", "Dc", "2c", "1c" })
            layers.Add(new CalculatedLayerVm { Code = code });
        layers.Sort(new CalculatedLayerVmComparer());
        // Layers group by their digit, with the c code before the o code inside each group, and
        // the D codes come after all numbered ones.
        Assert.Equal(new[] { "1c", "1o", "2c", "2o", "Dc", "Do" }, layers.Select(layer => layer.Code));
    }
}
