using System.IO;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Tests.BaseStation;
using Xunit;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The F1 menu of the plot cluster of the sample's VRI copy (purpose Q), downloaded by BaseStation and sent to the handheld.</summary>
public class VriPlotClusterMenuTests
{
    [Fact]
    public void EditNorthPlotInfoShowsTheNorthPlotNotTheTools()
    {
        string file;
        byte[] site;
        using (var baseStation = new BaseStationProgram())
        {
            baseStation.Download(baseStation.SampleSite(1001, "Q"));
            site = File.ReadAllBytes(file = Injector.Resolve<IDomainProcessor>().DatabasePaths.Single());
        }
        using var program = new MobileProgram(sample: false);
        File.WriteAllBytes(Path.Combine(program.Settings.DatabasesDirectory, Path.GetFileName(file)), site);
        MobileProgram.Call(program.OpenSite(), "OnPlotClusterClick");
        MobileProgram.Pump();
        var plotCluster = Assert.IsType<FormPlotClusterVri>(program.CurrentView);

        // F1 > 3 Edit North Plot Info (the tools, were they shown, left by Esc).
        var toolsShown = false;
        using (ProgramServices.Answer(nameof(DlgTool), tools => { toolsShown = true; MobileProgram.Key(tools, "OnEsc"); }))
        using (ProgramServices.Answer(nameof(CommandPopUpForm), menu => MobileProgram.Key(menu, "OnD3")))
            MobileProgram.Key(plotCluster, "OnF1");

        Assert.False(toolsShown);
        Assert.Equal(PlotCategory.AuxN, ProgramServices.Field<PlotCategory>(plotCluster, "_plotCategory"));
    }
}
