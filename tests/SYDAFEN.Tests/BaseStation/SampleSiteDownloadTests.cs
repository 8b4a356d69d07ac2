using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Validation.View.Home;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// The shipped sample site brought in through the desktop program's own host download, into a data folder
/// of the tests' own holding the lookup database the build made from StartupData/Lookup.sql, then opened
/// and validated as the home screen's F1 validates it.
/// </summary>
public class SampleSiteDownloadTests : IDisposable
{
    readonly BaseStationProgram _program = new BaseStationProgram();

    public void Dispose() => _program.Dispose();

    [Fact]
    public void TheSampleWithPurposeQDownloadsAndItsValidationNamesNoCodeTheLookupDatabaseLacks()
    {
        File.WriteAllText(Path.Combine(_program.Settings.DownloadZipFileDirectory, "SYDAFEN.Sample.json"),
            ProgramServices.Sample.Replace("\"SampleSitePurposeTypeCode\": \"F\"", "\"SampleSitePurposeTypeCode\": \"Q\""));
        var host = _program.Host;
        Assert.Equal("Q", host.External.Single().SitePurposeName);
        Assert.True(host.Download(host.External.ToList(), _ => { }));
        var main = OpenSite();
        main.F1Validating = true;
        Injector.Resolve<PlotClusterAndTreeDetailsValidator>().ValidateAll();

        var codes = Injector.Resolve<IGlobal>().ValidationResults.Select(result => result.Message)
            .Where(message => Regex.IsMatch(message ?? "", "is not a valid code|is invalid")).ToList();
        Assert.Empty(codes);
    }
}
