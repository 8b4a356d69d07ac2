/*
 * Checks the compass arithmetic in StemMapLib: reversing an azimuth, and placing a tree from its
 * azimuth and distance on a north-up plot.
 */
using SYDAFEN.Common.UI.Dialogs.Tool;
using Xunit;

namespace SYDAFEN.Tests.UI;

public class StemMapLibTests
{
    [Theory]
    [InlineData(179, 359)]
    [InlineData(180, 0)]
    [InlineData(null, -1)]
    public void ReverseAzimuthStaysWithinTheCompass(int? azimuth, int expected)
    {
        // 179 + 180 = 359 stays as it is, 180 + 180 = 360 wraps to 0, and a missing azimuth gives
        // -1.
        Assert.Equal(expected, new StemMapLib().ReverseAzimuth(azimuth));
    }

    [Theory]
    [InlineData(90, 10.0, 0.0)]
    public void ATreeIsPlacedFromItsAzimuthAndDistanceWithNorthUp(int azimuth, double x, double y)
    {
        var point = new StemMapLib().ConvertPolarToCartesianPoint(new StemMapLib.PolarPoint { _Degree = azimuth, _Distance = 10f });

        // Three decimals absorb float rounding, so an azimuth of 90 lands at (10, 0), due east on
        // the x axis.
        Assert.Equal(x, point._X, 3);
        Assert.Equal(y, point._Y, 3);
    }
}
