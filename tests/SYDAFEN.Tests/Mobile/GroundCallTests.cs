using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Mobile.UI.Data;
using SYDAFEN.Mobile.UI.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Main;
using Xunit;
using MobileViewManager = SYDAFEN.Mobile.UI.View.ViewManager;

namespace SYDAFEN.Tests.Mobile;

/// <summary>
/// The ground-call job in the handheld program, as its Create Ground Call dialog, plot cluster and
/// calibration call screens run it, on the shipped project GCDEMO.
/// </summary>
public class GroundCallTests : IClassFixture<MainMenuTests.DataFolder>, IDisposable
{
    readonly MainMenuTests.DataFolder _data;
    StandardKernel _kernel;
    IDisposable _program;

    public GroundCallTests(MainMenuTests.DataFolder data)
    {
        _data = data;
        data.Clear();
    }

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        _kernel?.Dispose();
        _program?.Dispose();
    }

    [Fact]
    public void ASiteCreatedFromGcdemoSavesItsPlotClusterAndCalibrationCallAndIsListed()
    {
        _kernel = new StandardKernel(new MobileDependencyRegistry());
        _kernel.Rebind<IConfigurationManager>().ToConstant(_data.Config);
        _program = ProgramServices.AsProgram(_kernel);
        SYDAFEN.Mobile.UI.Main.Program._Data = Database.MakeDs();

        // Create and open the site as the dialog's Begin Data Entry does.
        var projects = Injector.Resolve<IGroundCallProjectRepository>();
        var file = projects.Create(projects.GetProjectUsingName("GCDEMO"), SitePurpose.XGO, 603).Single();
        var metadata = Injector.Resolve<IDomainMetadataRepository>().Metadata.Single(m => m.Path == file);
        var global = Injector.Resolve<IGlobal>();
        Injector.Resolve<IDataGlobal>().SiteId = metadata.SiteId;
        global.SiteVisitId = metadata.SiteVisitId;

        // The plot cluster screen's first plot, collected, and the calibration call; each saved as its screen does.
        var plot = global.GetOrCreateTreePlotCluster(PlotCategory.GC);
        plot.MeasurementStatus = "COL";
        plot.GroundCallMeasure = "C";
        Assert.True(global.ValidatePlotClusters() && global.SavePlotClusters());
        global.CalibrationCall.HerbCoverPercent = 40;
        Assert.True(global.SaveCalibrationCall());

        using (var repository = new DomainRepository(_kernel.Get<IMapper>(), null, _kernel.Get<ISettings>(), null, null, null, file))
        {
            var saved = Assert.Single(repository.PlotClusterVms(metadata.SiteVisitId));
            Assert.Equal((1, "COL", "C"), (saved.PlotNumber, saved.MeasurementStatus, saved.GroundCallMeasure));
            Assert.Equal(40, repository.SiteVisitCalibrationCall(metadata.SiteVisitId).HerbCoverPercent);
        }

        var menu = Injector.Resolve<FormMainMenu>();
        menu.Show();
        menu.GetType().GetMethod("OnOpenSampleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { null, null });
        var list = Assert.IsType<FormSiteList>(((MobileViewManager)Injector.Resolve<SYDAFEN.Common.UI.View.IViewManager>()).CurrentView);
        var grid = (DataGrid)list.GetType().GetField("_dgSamples", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
        var row = Assert.Single(((DataTable)grid.DataSource).Rows.Cast<DataRow>());
        Assert.Equal(new object[] { "GCDEMO", 603, "XGO EST" }, row.ItemArray.Take(3).ToArray());
    }
}
