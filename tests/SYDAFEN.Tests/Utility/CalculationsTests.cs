/*
 * Checks the static field calculations with worked values: slope and horizontal distance, tree
 * height and prorated age, per-hectare basal area and stems, and the quadrant of an azimuth.
 */
using SYDAFEN.Common.Utility.Numerics;
using Xunit;

namespace SYDAFEN.Tests.Utility;

public class CalculationsTests
{
    [Theory]
    [InlineData(0, 20f, 20f)]
    [InlineData(100, 20f, 14.1421f)]
    [InlineData(-50, 10f, 8.9443f)]
    public void SlopeAndHorizontalDistanceConvert(int slope, float slopeDistance, float horizontal)
    {
        // The expected values fit h = d / √(1 + (s/100)²): 20/√2 = 14.1421 and 10/√1.25 = 8.9443.
        // So a negative slope shortens the distance just as a positive one does, and SlopeDistance
        // must undo it.
        Assert.Equal(horizontal, Calculations.HorizontalDistance(slope, slopeDistance), 3);
        Assert.Equal(slopeDistance, Calculations.SlopeDistance(slope, horizontal), 3);
    }

    [Fact]
    public void TreeHeightAndAge()
    {
        // 15.3 fits 20 × (60 − (−10)) / 100 + 1.3, and a distance of zero gives a height of 0
        // whatever the angles.
        Assert.Equal(15.3f, Calculations.TreeHeight(60, -10, 0, 20f, 1.3f), 3);
        Assert.Equal(0f, Calculations.TreeHeight(60, -10, 0, 0f, 1.3f));
        Assert.Equal(44, Calculations.ProratedTreeAge(40, 10, 5, 20));
    }

    [Theory]
    [InlineData(false, 7.854f, 100f)]
    [InlineData(true, 7.5f, 99.472f)]
    public void PerHectareValuesOfFixedAndVariablePlots(bool variableRadius, float basalArea, float trees)
    {
        var diameters = new float?[] { 20f, 40f, null };

        Assert.Equal(basalArea, Calculations.BasalAreaPerHa(variableRadius, 5f, 100f, diameters, 2).Value, 3);
        Assert.Equal(trees, Calculations.TreesPerHa(variableRadius, 5f, 100f, diameters, 2).Value, 3);
        // A last argument of 0, or missing plot factors, gives null instead of a number.
        Assert.Null(Calculations.BasalAreaPerHa(variableRadius, 5f, 100f, diameters, 0));
        Assert.Null(Calculations.TreesPerHa(variableRadius, null, null, diameters, 2));
    }

    [Theory]
    [InlineData(0, "N/E")]
    [InlineData(90, "S/E")]
    [InlineData(269, "S/W")]
    [InlineData(359, "N/W")]
    [InlineData(360, "?")]
    [InlineData(null, "?")]
    public void QuadrantFromAzimuth(int? azimuth, string quadrant)
    {
        // Each quadrant includes its lower bound (0 is N/E, 90 is S/E) and runs to just below the
        // next one. 360 and null fall outside 0–359 and give ?.
        Assert.Equal(quadrant, Calculations.QuadrantLabelFromAzimuth(azimuth));
    }
}
