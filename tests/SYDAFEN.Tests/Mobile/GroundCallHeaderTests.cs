using System;
using System.Linq;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Mobile.UI.Data;
using SYDAFEN.Mobile.UI.DependencyInjection;
using SYDAFEN.Mobile.UI.Dialogs.Site;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Main;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;
using MobileViewManager = SYDAFEN.Mobile.UI.View.ViewManager;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The handheld's ground-call header (FormGcHeaderNav) on a site made with Create Ground Call from GCDEMO.</summary>
public class GroundCallHeaderTests : IClassFixture<MainMenuTests.DataFolder>, IDisposable
{
    readonly StandardKernel _kernel = new StandardKernel(new MobileDependencyRegistry());
    readonly IDisposable _program;

    public GroundCallHeaderTests(MainMenuTests.DataFolder data)
    {
        data.Clear();
        _kernel.Rebind<IConfigurationManager>().ToConstant(data.Config);
        _program = ProgramServices.AsProgram(_kernel);
        SYDAFEN.Mobile.UI.Main.Program._Data = Database.MakeDs();
    }

    public void Dispose()
    {
        Injector.Resolve<IGlobal>().SiteVisitId = null;
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        Injector.Resolve<IDomainProcessor>().DisconnectAllRepositories();
        _kernel.Dispose();
        _program.Dispose();
    }

    [Fact]
    public void AHeaderEditIsSavedToTheSiteDatabaseOnEsc()
    {
        Injector.Resolve<FormMainMenu>().Show();
        var create = Injector.Resolve<DlgCreateGroundCall>();
        create.Show();
        MobileProgram.Field<HandheldGrid>(create, "_dgvGroundCallProjects").CurrentCell = MobileProgram.Field<HandheldGrid>(create, "_dgvGroundCallProjects").Rows[0].Cells[0];
        MobileProgram.Field<TextBox>(create, "_tbSiteName").Text = "5";
        MobileProgram.Field<Button>(create, "_btnExitToHome").PerformClick();
        var file = Injector.Resolve<IDataGlobal>().DomainMetadata.Path;

        var viewManager = (MobileViewManager)Injector.Resolve<SYDAFEN.Common.UI.View.IViewManager>();
        viewManager.SwitchToView<FormGcHeaderNav>();
        MobileProgram.Pump();
        var header = Assert.IsType<FormGcHeaderNav>(viewManager.CurrentView);
        MobileProgram.Field<TextBox>(header, "_txtComments").Text = "Gate locked";
        var gpsType = MobileProgram.Field<ComboBox>(header, "_cbTiePointGpsType");
        gpsType.SelectedIndex = gpsType.Items.Count - 1;
        MobileProgram.Key(header, "OnEsc");

        using var repository = new DomainRepository(_kernel.Get<IMapper>(), null, _kernel.Get<ISettings>(), null, null, null, file);
        var visit = repository.SiteWithSiteVisits.SiteVisits.Single();
        Assert.Equal("Gate locked", visit.Comments);
        Assert.Equal(gpsType.Text, repository.SiteNavigationVm(visit.Id).TiePointLocationCoordinateSource);
    }
}
