using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.BaseStation.UI.DependencyInjection;
using SYDAFEN.BaseStation.UI.Dialogs.Site;
using SYDAFEN.BaseStation.UI.Main;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Menus;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Configuration;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// BaseStation on the start-up data its build places: every view the home screen's menus offer opens, on the
/// shipped sample and on a ground-call site made with Ground Call > Create Ground Call.
/// </summary>
public class HomeViewsTests : IDisposable
{
    readonly string _root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    readonly IDisposable _program;

    static string RepoFolder([CallerFilePath] string file = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "../../.."));

    public HomeViewsTests()
    {
        var exe = Path.Combine(_root, "exe");
        using (var place = Process.Start(new ProcessStartInfo("python3", $"\"{RepoFolder()}/StartupData/place_startup_data.py\" BaseStation \"{exe}\" \"{_root}/data\"") { UseShellExecute = false }))
            place.WaitForExit();
        var kernel = new StandardKernel(new BaseStationDependencyRegistry());
        kernel.Rebind<IExecutableDirectoryInfo>().ToConstant(new ProgramServices.ExeFolder(exe));
        _program = ProgramServices.AsProgram(kernel);
        var host = Injector.Resolve<IHostProxy>(Injector.IsParameter((object)exe, "appDirectory"));
        host.Download(host.External.ToList(), _ => { });
    }

    public void Dispose()
    {
        // The site is closed first, as the main window closes it: a window closing with a site open asks to save it.
        Injector.Resolve<IGlobal>().SiteVisitId = null;
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        Injector.Resolve<IDomainProcessor>().DisconnectAllRepositories();
        _program.Dispose();
        try { Directory.Delete(_root, true); } catch (IOException) { }
    }

    static IEnumerable<Control> Descendants(Control control) =>
        control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));

    static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    /// <summary>
    /// Each item of the home screen's menus, clicked from a fresh home screen; the first view that throws fails the test.
    /// The trees menu shows only where there are auxiliary plots: elsewhere the trees button opens the center plot, as its
    /// first item does.
    /// </summary>
    static void OpenEveryViewOfHome(Form main)
    {
        var auxiliaryPlots = Injector.Resolve<IDataGlobal>().SitePurpose.HasAuxiliaryPlots();
        var items = typeof(CtrlHomeNfi).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .Where(field => field.FieldType == typeof(ActionMenuItem))
            .Where(field => auxiliaryPlots || !field.Name.StartsWith("_menuItemTrees") || field.Name == "_menuItemTreesIpcPlot");
        foreach (var field in items)
        {
            Injector.Resolve<IViewManager>().ShowHomeView();
            var item = (MenuItem)field.GetValue(Descendants(main).OfType<CtrlHomeNfi>().Single());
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
        var main = Injector.Resolve<MainForm>();
        main.Show();
        Descendants(main).OfType<Button>().Single(button => button.Name == "_btnOpen").PerformClick();
        OpenEveryViewOfHome(main);

        var create = Injector.Resolve<CreateGroundCallDlg>();
        create.Show(main);
        var projects = Field<DataGridView>(create, "_dgvGroundCallProjects");
        projects.CurrentCell = null;
        projects.CurrentCell = projects.Rows[0].Cells.Cast<DataGridViewCell>().First(cell => cell.Visible);
        Field<TextBox>(create, "_tbSiteName").Text = "5";
        Field<Button>(create, "_btnExitToHome").PerformClick();
        Assert.Equal(SitePurpose.XGO, Injector.Resolve<IDataGlobal>().SitePurpose);
        OpenEveryViewOfHome(main);
    }
}
