using System.IO;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Tests.BaseStation;
using Xunit;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The sample as a VRI site (purpose Q), downloaded by BaseStation and sent to the handheld as the README does.</summary>
public class VriPlotClusterTests
{
    [Fact]
    public void APlotLeftWithoutPickingAPlotSizeIsSavedFullAndLeadingSpeciesListsItsSpecies()
    {
        string site;
        using (var baseStation = new BaseStationProgram())
        {
            baseStation.Download(baseStation.SampleSite(1001, "Q"));
            var file = Injector.Resolve<IDomainProcessor>().DatabasePaths.Single();
            File.Copy(file, site = Path.Combine(baseStation.Folder, "..", Path.GetFileName(file)), true);
        }
        using var program = new MobileProgram(sample: false);
        File.Move(site, Path.Combine(program.Settings.DatabasesDirectory, Path.GetFileName(site)));
        var home = program.OpenSite();

        // Home > Plot Cluster, and Esc back home, no plot size picked.
        MobileProgram.Call(home, "OnPlotClusterClick");
        MobileProgram.Pump();
        MobileProgram.Key(Assert.IsType<FormPlotClusterVri>(program.CurrentView), "OnEsc");
        MobileProgram.Pump();
        Assert.True(Injector.Resolve<IGlobal>().SavePlotClusters());

        using (var repository = program.Repository())
            Assert.Equal("FULL", repository.PlotClusterVms(Injector.Resolve<IGlobal>().SiteVisitId.Value).Single(pc => pc.Category == PlotCategory.TD).PlotSegment);
        // As the Leading Species dialog works it out.
        Assert.NotEmpty(SampleTreeCalculator.GetCalculatorForSampleType(Injector.Resolve<IDataGlobal>()).Calculate());
    }
}
