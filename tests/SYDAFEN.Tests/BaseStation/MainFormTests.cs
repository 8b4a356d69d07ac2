using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.BaseStation.UI.Main;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// The desktop program's main window made through its own registry, as Program.Main makes it, with the
/// App.config the build wrote beside the exe pointed at a data folder of the tests' own.
/// </summary>
public class MainFormTests : IDisposable
{
    readonly BaseStationProgram _program = new BaseStationProgram();

    public void Dispose() => _program.Dispose();

    CtrlProject ShowMainWindow()
    {
        var main = Injector.Resolve<MainForm>();
        main.Show();
        Assert.Equal("SYDAFEN Base Station", main.Text);
        return Descendants(main).OfType<CtrlProject>().Single();
    }

    [Fact]
    public void TheMainWindowListsTheSiteOfTheDataFolder()
    {
        ProgramServices.SaveSite("TEST.4711", SitePurpose.F);

        var sites = ShowMainWindow();

        var site = Assert.Single(sites.Sites);
        Assert.Equal(("North", 4711), (site.ProjectName, site.SiteIdentifier));
        Assert.Equal(1, Descendants(sites).OfType<DataGridView>().Single().RowCount);
    }

    [Fact]
    public void WithNoSiteDatabaseTheListIsEmptyAndNothingCanBeOpened()
    {
        var sites = ShowMainWindow();

        Assert.Empty(sites.Sites);
        Assert.False(Descendants(sites).OfType<Button>().Single(button => button.Name == "_btnOpen").Enabled);
    }

    [Fact]
    public void AnAccessNoteChangedInTheOpenedSampleSiteIsSavedToItsDatabase()
    {
        _program.Download(ProgramServices.Sample);
        var sites = ShowMainWindow();
        Named<Button>(sites, "_btnOpen").PerformClick();

        // An edit into the access notes the program holds, as the access notes grid writes it; then the
        // save that Sites > Site List runs once its question is answered Yes.
        Injector.Resolve<IGlobal>().AccessNotes.Single().Comments = "Gate at the road end";
        Assert.True(Injector.Resolve<IViewManager>().SaveData(false));

        using var repository = ProgramServices.SiteDatabase();
        Assert.Equal("Gate at the road end", repository.AccessNotes.Single().Comments);
    }
}
