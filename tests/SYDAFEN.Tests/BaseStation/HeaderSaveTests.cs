using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.BaseStation.UI.Main;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Grid.GroundCall;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;
using static SYDAFEN.Tests.ProgramServices;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// BaseStation's header screens on the start-up data its build places (as HomeViewsTests sets the program up):
/// on the shipped sample and on a ground-call site, an edit reaches the site database and leaving the site afterwards keeps the program running.
/// </summary>
public class HeaderSaveTests : IDisposable
{
    readonly BaseStationProgram _program = new BaseStationProgram(placed: true);
    readonly MainForm _main;

    public HeaderSaveTests()
    {
        _program.Download();
        _main = Injector.Resolve<MainForm>();
        _main.Show();
    }

    public void Dispose() => _program.Dispose();

    /// <summary>Sites > Site List, its question "Do you want to save your changes?" answered Yes (and any message after it closed).</summary>
    void SiteListAnsweringYes()
    {
        using var answer = Answer("MessageBoxForm", box => box.DialogResult = DialogResult.Yes);
        ((ToolStripMenuItem)_main.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick();
    }

    [Fact]
    public void AGroundCallHeaderEditIsSavedToTheSiteDatabase()
    {
        // Ground Call > Create Ground Call with GCDEMO, Exit to Home; Header Forms > 7 Header; an edit; Sites > Site List > Yes.
        CreateGroundCall(_main);
        var header = Injector.Resolve<IViewManager>().SwitchToView<CtrlGcHeaderNav>();
        Field<TextBox>(header, "_txtComments").Text = "Gate locked";
        Field<ComboBox>(header, "_cbTiePointGpsType").SelectedItem = "DGPS";
        var file = Injector.Resolve<IDataGlobal>().DomainMetadata.Path;

        SiteListAnsweringYes();

        using var repository = ProgramServices.SiteDatabase(file);
        var visit = repository.SiteWithSiteVisits.SiteVisits.Single();
        Assert.Equal("Gate locked", visit.Comments);
        Assert.Equal("DGPS", repository.SiteNavigationVm(visit.Id).TiePointLocationCoordinateSource);
    }

    [Fact]
    public void SiteListAfterAnEditOfTheSeventhHeaderSavesItAndTheProgramGoesOn()
    {
        Named<Button>(_main, "_btnOpen").PerformClick();
        var file = Injector.Resolve<IDataGlobal>().DomainMetadata.Path;
        var visitId = Injector.Resolve<IGlobal>().SiteVisitId.Value;
        var header = Injector.Resolve<IViewManager>().SwitchToView<CtrlVriHeader>();
        Field<TextBox>(header, "_txtComments").Text = "Gate at the road end";

        SiteListAnsweringYes();

        Assert.Null(Injector.Resolve<IGlobal>().SiteVisitId);
        Assert.Single(Descendants(_main).OfType<CtrlProject>());
        using var repository = ProgramServices.SiteDatabase(file);
        Assert.Equal("Gate at the road end", repository.SiteWithSiteVisits.SiteVisits.Single().Comments);
        Assert.Contains(repository.ValidationResults(visitId), result => result.ValidationId == "BR180");
    }

    [Fact]
    public void AnEditMadeWhileAnotherSiteDatabaseArrivesIsSaved()
    {
        Named<Button>(_main, "_btnOpen").PerformClick();
        var file = Injector.Resolve<IDataGlobal>().DomainMetadata.Path;
        var header = Injector.Resolve<IViewManager>().SwitchToView<CtrlVriHeader>();
        Field<TextBox>(header, "_txtComments").Text = "Gate at the road end";
        // Meanwhile another site's database is added to the folder: one made from GCDEMO, as Create Ground Call makes it.
        var projects = Injector.Resolve<IGroundCallProjectRepository>();
        projects.Create(projects.GetProjectUsingName("GCDEMO"), SitePurpose.XGO, 5);

        SiteListAnsweringYes();

        using var repository = ProgramServices.SiteDatabase(file);
        Assert.Equal("Gate at the road end", repository.SiteWithSiteVisits.SiteVisits.Single().Comments);
    }

    [Fact]
    public void ABafPickedOnTheSecondGroundCallPlotIsKeptAndGivenToEveryPlot()
    {
        // Ground Call > Create Ground Call with GCDEMO, Exit to Home; the plot cluster screen: a plot added, selected, BAF 8 picked.
        CreateGroundCall(_main);
        var screen = Injector.Resolve<IViewManager>().SwitchToView<CtrlPlotClusterGroundCall>();
        var grid = Field<GroundCallPlotClusterGrid>(screen, "_dgvGcPlotCluster");
        var added = ((IBindingList)grid.DataSource).AddNew();
        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(row => row.DataBoundItem == added).Cells.Cast<DataGridViewCell>().First(cell => cell.Visible);
        Field<ComboBox>(screen, "_cbBasalAreaFactor").SelectedItem = "8";

        var plots = Injector.Resolve<IGlobal>().GcPlotClusters;
        Assert.Equal(2, plots.Count);
        Assert.All(plots, plot => Assert.Equal(8f, plot.BasalAreaFactor));
    }
}
