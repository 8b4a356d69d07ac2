using System;
using System.Linq;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Lookup;
using SYDAFEN.Mobile.UI.Data;
using SYDAFEN.Mobile.UI.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Forms.TreeDetail;
using SYDAFEN.Mobile.UI.Main;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;
using MobileViewManager = SYDAFEN.Mobile.UI.View.ViewManager;

namespace SYDAFEN.Tests.Mobile;

/// <summary>Home > Tree Data and Header on a ground-call site made from the shipped project GCDEMO.</summary>
public class GroundCallHomeTests : IClassFixture<MainMenuTests.DataFolder>, IDisposable
{
    StandardKernel _kernel;
    IDisposable _program;

    public GroundCallHomeTests(MainMenuTests.DataFolder data)
    {
        data.Clear();
        _kernel = new StandardKernel(new MobileDependencyRegistry());
        _kernel.Rebind<IConfigurationManager>().ToConstant(data.Config);
        _program = ProgramServices.AsProgram(_kernel);
        SYDAFEN.Mobile.UI.Main.Program._Data = Database.MakeDs();
    }

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        _kernel.Dispose();
        _program.Dispose();
    }

    MobileViewManager Views => (MobileViewManager)Injector.Resolve<SYDAFEN.Common.UI.View.IViewManager>();

    /// <summary>A site made from GCDEMO, its plot 1 collected and saved as the plot cluster screen does; Main menu > Open Sample > Open.</summary>
    FormHome OpenSite()
    {
        var projects = Injector.Resolve<IGroundCallProjectRepository>();
        var file = projects.Create(projects.GetProjectUsingName("GCDEMO"), SitePurpose.XGO, 603).Single();
        var metadata = Injector.Resolve<IDomainMetadataRepository>().Metadata.Single(m => m.Path == file);
        var global = Injector.Resolve<IGlobal>();
        Injector.Resolve<IDataGlobal>().SiteId = metadata.SiteId;
        global.SiteVisitId = metadata.SiteVisitId;
        global.GetOrCreateTreePlotCluster(PlotCategory.GC).MeasurementStatus = "COL";
        Assert.True(global.SavePlotClusters());
        var menu = Injector.Resolve<FormMainMenu>();
        menu.Show();
        MobileProgram.Call(menu, "OnOpenSampleClick");
        MobileProgram.Call(Views.CurrentView, "OnOpenClick");
        return Assert.IsType<FormHome>(Views.CurrentView);
    }

    [Fact]
    public void TreeDataOnACollectedPlotOpensTheTreeList()
    {
        var home = OpenSite();
        // The plot-number dialog lists plot 1: Enter takes it; OK to the tree list's warning that the header has no location.
        using var answer = new Timer { Interval = 50 };
        answer.Tick += (sender, e) =>
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToList())
            {
                if (form.GetType().Name == "DlgPlotNumber") MobileProgram.Key(form, "OnEnterKey");
                if (form.GetType().Name == "MessageBoxForm") form.DialogResult = DialogResult.OK;
            }
        };
        answer.Start();
        MobileProgram.Call(home, "OnBtnTreesClick");
        MobileProgram.Pump();

        var list = Assert.IsType<FormTreeDetailsList>(Views.CurrentView);
        Assert.True(list.Visible);
        // The grid offers its row for the plot's first tree.
        Assert.Equal(1, MobileProgram.Field<HandheldGrid>(list, "_dgvTreeDetails").Rows.Count);
    }

    [Fact]
    public void TheHeaderListsTheProjectsCrewMemberAsCruiser()
    {
        MobileProgram.Call(OpenSite(), "OnVriHeaderClick");
        MobileProgram.Pump();

        var cruiser = MobileProgram.Field<MetadataComboBox>(Assert.IsType<FormGcHeaderNav>(Views.CurrentView), "_cbCrewTreeData");
        Assert.Contains("Field Crew", ((BindingSource)cruiser.DataSource).Cast<CrewMemberLookup>().Select(crew => crew.FullName));
    }
}
