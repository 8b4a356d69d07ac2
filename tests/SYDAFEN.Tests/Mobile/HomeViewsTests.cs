using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.UI.DependencyInjection;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Menus;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.UI.Data;
using SYDAFEN.Mobile.UI.DependencyInjection;
using SYDAFEN.Mobile.UI.Dialogs.Site;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Main;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;
using MobileViewManager = SYDAFEN.Mobile.UI.View.ViewManager;

namespace SYDAFEN.Tests.Mobile;

/// <summary>
/// Mobile on the start-up data the builds place: every view the home screen's menus offer opens, on the shipped
/// sample (downloaded by BaseStation and put in the handheld's databases folder) and on a ground-call site made
/// with Create Ground Call.
/// </summary>
public class HomeViewsTests : IDisposable
{
    readonly string _root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    readonly IDisposable _program;

    static string RepoFolder([CallerFilePath] string file = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "../../.."));

    static string Place(string program, string root)
    {
        var exe = Path.Combine(root, program);
        using (var place = Process.Start(new ProcessStartInfo("python3", $"\"{RepoFolder()}/StartupData/place_startup_data.py\" {program} \"{exe}\" \"{root}/data\"") { UseShellExecute = false }))
            place.WaitForExit();
        return exe;
    }

    public HomeViewsTests()
    {
        var baseStation = Place("BaseStation", _root);
        var mobile = Place("Mobile", _root);
        var kernel = new StandardKernel(new BaseStationDependencyRegistry());
        kernel.Rebind<IExecutableDirectoryInfo>().ToConstant(new ProgramServices.ExeFolder(baseStation));
        string site;
        using (ProgramServices.AsProgram(kernel))
        {
            var host = Injector.Resolve<IHostProxy>(Injector.IsParameter((object)baseStation, "appDirectory"));
            host.Download(host.External.ToList(), _ => { });
            site = Injector.Resolve<IDomainProcessor>().DatabasePaths.Single();
            Injector.Resolve<IDomainProcessor>().DisconnectAllRepositories();
        }
        kernel.Dispose();

        kernel = new StandardKernel(new MobileDependencyRegistry());
        kernel.Rebind<IExecutableDirectoryInfo>().ToConstant(new ProgramServices.ExeFolder(mobile));
        _program = ProgramServices.AsProgram(kernel);
        File.Copy(site, Path.Combine(Injector.Resolve<ISettings>().DatabasesDirectory, Path.GetFileName(site)));
        SYDAFEN.Mobile.UI.Main.Program._Data = Database.MakeDs();
    }

    public void Dispose()
    {
        Injector.Resolve<IGlobal>().SiteVisitId = null;
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        Injector.Resolve<IDomainProcessor>().DisconnectAllRepositories();
        _program.Dispose();
        try { Directory.Delete(_root, true); } catch (IOException) { }
    }

    static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    static void Call(object owner, string method) =>
        owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, null });

    static MobileViewManager ViewManager => (MobileViewManager)Injector.Resolve<IViewManager>();

    /// <summary>
    /// Each item of the home screen's menus, clicked from a fresh home screen; the first view that throws fails the test.
    /// The trees menu shows only where there are auxiliary plots: elsewhere the trees button opens the center plot, as its
    /// first item does.
    /// </summary>
    static void OpenEveryViewOfHome()
    {
        var auxiliaryPlots = Injector.Resolve<IDataGlobal>().SitePurpose.HasAuxiliaryPlots();
        var items = typeof(FormHome).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .Where(field => field.FieldType == typeof(ActionMenuItem))
            .Where(field => auxiliaryPlots || !field.Name.StartsWith("_menuItemTrees") || field.Name == "_menuItemTreesIpcPlot");
        foreach (var field in items)
        {
            ViewManager.ShowHomeView();
            var item = (MenuItem)field.GetValue(Assert.IsType<FormHome>(ViewManager.CurrentView));
            if (!item.Enabled || item.Parent == null)
                continue;
            Exception thrown = null;
            ThreadExceptionEventHandler record = (sender, e) => thrown ??= e.Exception;
            Application.ThreadException += record;
            try
            {
                item.PerformClick();
                Application.DoEvents();
            }
            catch (Exception e)
            {
                thrown ??= e;
            }
            finally
            {
                Application.ThreadException -= record;
            }
            if (thrown != null)
                throw new Exception($"{item.Text} ({field.Name}) throws", thrown);
        }
    }

    [Fact]
    public void EveryViewOfHomeOpensOnTheSampleAndOnANewGroundCallSite()
    {
        var menu = Injector.Resolve<FormMainMenu>();
        menu.Show();
        Call(menu, "OnOpenSampleClick");
        Call(Assert.IsType<FormSiteList>(ViewManager.CurrentView), "OnOpenClick");
        OpenEveryViewOfHome();

        var create = Injector.Resolve<DlgCreateGroundCall>();
        create.Show();
        var projects = Field<HandheldGrid>(create, "_dgvGroundCallProjects");
        projects.CurrentCell = null;
        projects.CurrentCell = projects.Rows[0].Cells[0];
        Field<TextBox>(create, "_tbSiteName").Text = "5";
        Field<Button>(create, "_btnExitToHome").PerformClick();
        Assert.Equal(SitePurpose.XGO, Injector.Resolve<IDataGlobal>().SitePurpose);
        OpenEveryViewOfHome();
    }
}
