/*
 * Checks three things in SiteNavigationVm: the distance and azimuth from the access point to the
 * integrated plot centre, the previous centre used when no current one is set, and the GPS text.
 */
using SYDAFEN.Common.ViewModel.Model.Site;
using Xunit;

namespace SYDAFEN.Tests.ViewModel;

public class SiteNavigationVmTests
{
    static SiteNavigationVmTests() => ProgramServices.RegisterTracking();

    [Theory]
    [InlineData(30f, 40f, 50, 37)]
    [InlineData(-30f, 40f, 50, 323)]
    [InlineData(30f, -40f, 50, 143)]
    [InlineData(-30f, -40f, 50, 217)]
    [InlineData(0.2f, 0.2f, 0, 0)]
    public void AccessPointToIpcVectorIsWorkedOutPerQuadrant(float eastToIpc, float northToIpc, int distance, int azimuth)
    {
        // The offsets are whole metres, which a float holds exactly at these UTM magnitudes. 30
        // east and 40 north give 50 m and atan(30/40) = 36.87°, rounded to 37, then mirrored per
        // quadrant into 323, 143 and 217.
        var vm = new SiteNavigationVm
        {
            IntegratedPlotCenterLocationUtmEasting = 400000f + eastToIpc,
            IntegratedPlotCenterLocationUtmNorthing = 5500000f + northToIpc,
            SiteNavigationLocationUtmEasting = 400000f,
            SiteNavigationLocationUtmNorthing = 5500000f
        };

        // The last case, with offsets of 0.2, expects 0 for both the distance and the azimuth.
        Assert.Equal(distance, vm.AccessPointToIpcDistance);
        Assert.Equal(azimuth, vm.AccessPointToIpcAzimuth);
    }

    [Fact]
    public void PreviousPlotCentreStandsInWhenTheCurrentOneIsNotSet()
    {
        var vm = new SiteNavigationVm
        {
            PreviousIpcLocationUtmEasting = 1030f,
            PreviousIpcLocationUtmNorthing = 2040f,
            SiteNavigationLocationUtmEasting = 1000f,
            SiteNavigationLocationUtmNorthing = 2000f
        };

        // Only the previous centre is set here, and its 30/40 offset gives the same 50 m and 37°
        // as the first case.
        Assert.Equal(50, vm.AccessPointToIpcDistance);
        Assert.Equal(37, vm.AccessPointToIpcAzimuth);
    }

    [Theory]
    [InlineData(null, null, null, null, "Not Set")]
    [InlineData(5500000f, 400000f, 850, 10, "E:400000 N:5500000 z:850 u:10")]
    public void GpsTextPrintsEastingFirstOrNotSet(float? north, float? east, int? elevation, int? zone, string expected)
    {
        // North is passed first but printed second, and all-null input prints Not Set.
        Assert.Equal(expected, SiteNavigationVm.SetGpsFormatted(north, east, elevation, zone));
    }
}
