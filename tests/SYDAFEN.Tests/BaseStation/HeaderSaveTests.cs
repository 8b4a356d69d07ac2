using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.BaseStation.UI.DependencyInjection;
using SYDAFEN.BaseStation.UI.Dialogs.Site;
using SYDAFEN.BaseStation.UI.Main;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Map;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// BaseStation's header screens on the start-up data its build places (as HomeViewsTests sets the program up):
/// on the shipped sample and on a ground-call site, an edit reaches the site database and leaving the site afterwards keeps the program running.
/// </summary>
public class HeaderSaveTests : IDisposable
{
    readonly string _root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    readonly StandardKernel _kernel;
    readonly IDisposable _program;
    readonly MainForm _main;

    static string RepoFolder([CallerFilePath] string file = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "../../.."));

    public HeaderSaveTests()
    {
        var exe = Path.Combine(_root, "exe");
        using (var place = Process.Start(new ProcessStartInfo("python3", $"\"{RepoFolder()}/StartupData/place_startup_data.py\" BaseStation \"{exe}\" \"{_root}/data\"") { UseShellExecute = false }))
            place.WaitForExit();
        _kernel = new StandardKernel(new BaseStationDependencyRegistry());
        _kernel.Rebind<IExecutableDirectoryInfo>().ToConstant(new ProgramServices.ExeFolder(exe));
        _program = ProgramServices.AsProgram(_kernel);
        var host = Injector.Resolve<IHostProxy>(Injector.IsParameter((object)exe, "appDirectory"));
        host.Download(host.External.ToList(), _ => { });
        _main = Injector.Resolve<MainForm>();
        _main.Show();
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

    /// <summary>Sites > Site List, its question "Do you want to save your changes?" answered Yes (and any message after it closed).</summary>
    void SiteListAnsweringYes()
    {
        using var answer = new Timer { Interval = 50 };
        answer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm" && form.DialogResult == DialogResult.None).ToList()
            .ForEach(box => box.DialogResult = DialogResult.Yes);
        answer.Start();
        ((ToolStripMenuItem)_main.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick();
    }

    DomainRepository Repository(string file) => new DomainRepository(_kernel.Get<IMapper>(), null, _kernel.Get<ISettings>(), null, null, null, file);

    [Fact]
    public void AGroundCallHeaderEditIsSavedToTheSiteDatabase()
    {
        // Ground Call > Create Ground Call with GCDEMO, Exit to Home; Header Forms > 7 Header; an edit; Sites > Site List > Yes.
        var create = Injector.Resolve<CreateGroundCallDlg>();
        create.Show(_main);
        var projects = Field<DataGridView>(create, "_dgvGroundCallProjects");
        projects.CurrentCell = projects.Rows[0].Cells.Cast<DataGridViewCell>().First(cell => cell.Visible);
        Field<TextBox>(create, "_tbSiteName").Text = "5";
        Field<Button>(create, "_btnExitToHome").PerformClick();
        var header = Injector.Resolve<IViewManager>().SwitchToView<CtrlGcHeaderNav>();
        Field<TextBox>(header, "_txtComments").Text = "Gate locked";
        Field<ComboBox>(header, "_cbTiePointGpsType").SelectedItem = "DGPS";
        var file = Injector.Resolve<IDataGlobal>().DomainMetadata.Path;

        SiteListAnsweringYes();

        using var repository = Repository(file);
        var visit = repository.SiteWithSiteVisits.SiteVisits.Single();
        Assert.Equal("Gate locked", visit.Comments);
        Assert.Equal("DGPS", repository.SiteNavigationVm(visit.Id).TiePointLocationCoordinateSource);
    }

    [Fact]
    public void SiteListAfterAnEditOfTheSeventhHeaderSavesItAndTheProgramGoesOn()
    {
        IEnumerable<Control> Descendants(Control control) => control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        Descendants(_main).OfType<Button>().Single(button => button.Name == "_btnOpen").PerformClick();
        var file = Injector.Resolve<IDataGlobal>().DomainMetadata.Path;
        var visitId = Injector.Resolve<IGlobal>().SiteVisitId.Value;
        var header = Injector.Resolve<IViewManager>().SwitchToView<CtrlVriHeader>();
        Field<TextBox>(header, "_txtComments").Text = "Gate at the road end";

        SiteListAnsweringYes();

        Assert.Null(Injector.Resolve<IGlobal>().SiteVisitId);
        Assert.Single(Descendants(_main).OfType<CtrlProject>());
        using var repository = Repository(file);
        Assert.Equal("Gate at the road end", repository.SiteWithSiteVisits.SiteVisits.Single().Comments);
        Assert.Contains(repository.ValidationResults(visitId), result => result.ValidationId == "BR180");
    }
}
