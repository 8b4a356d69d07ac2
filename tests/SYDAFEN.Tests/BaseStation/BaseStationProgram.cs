using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.UI.DependencyInjection;
using SYDAFEN.BaseStation.UI.Dialogs.Site;
using SYDAFEN.BaseStation.UI.Main;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.IO.Directory;
using static SYDAFEN.Tests.ProgramServices;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// BaseStation's own registry, as Program.Main registers it, with the App.config the build wrote beside the exe
/// pointed at a data folder and a handheld folder of the test's own; or, placed, with the exe folder and the data
/// folder the build's own script places (the sample in the host download folder).
/// </summary>
internal sealed class BaseStationProgram : IDisposable
{
    public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    public readonly string Exe;
    readonly ProgramServices.Config _config = new ProgramServices.Config();
    readonly StandardKernel _kernel;
    readonly IDisposable _program;

    public BaseStationProgram(bool placed = false)
    {
        Exe = placed ? ProgramServices.Place("BaseStation", Folder) : Path.Combine(ProgramServices.Root, "SYDAFEN.BaseStation.UI", "bin", "Debug", "net48");
        var programSettings = new ConfigurationManager(new ProgramServices.ExeFolder(Exe)).AppSettings;
        foreach (string key in programSettings) _config.AppSettings[key] = programSettings[key];
        if (!placed)
        {
            // A data folder of its own, and a handheld holding the project catalogue and an empty catalogue of sites.
            _config.AppSettings["HandheldBasePath"] = Path.Combine(Folder, "Handheld");
            _config.AppSettings["HandheldDataDirectory"] = Path.Combine(Folder, "Handheld", "SYDAFEN");
            var settings = ProgramServices.LayData(_config, Path.Combine(Folder, "BaseStation"));
            Directory.CreateDirectory(settings.HandheldDatabasesDirectory);
            File.Copy(settings.GroundCallProjectsDatabase, Path.Combine(settings.HandheldDatabasesDirectory, settings.GroundCallProjectsDatabaseRelativePath));
            ProgramServices.EmptyCatalogue(Path.Combine(settings.HandheldDatabasesDirectory, settings.MetadataDatabaseRelativePath));
        }
        _kernel = new StandardKernel(new BaseStationDependencyRegistry());
        if (!placed)
            _kernel.Rebind<IConfigurationManager>().ToConstant(_config);
        _kernel.Rebind<IExecutableDirectoryInfo>().ToConstant(new ProgramServices.ExeFolder(Exe));
        _program = ProgramServices.AsProgram(_kernel);
    }

    public Settings Settings => new Settings(new Encryptor(), _config);

    public IHostProxy Host => Injector.Resolve<IHostProxy>(Injector.IsParameter((object)Exe, "appDirectory"));

    /// <summary>The start-up sample site (DEMO 1001, purpose F) as another site of its project, with its own ids.</summary>
    public string SampleSite(int siteIdentifier, string sitePurpose) =>
        Regex.Replace(ProgramServices.Sample, "5d0a0000(-0000-4000-8000-0000000(?!00005|00101|00b01))", $"{siteIdentifier:x4}0000$1")
            .Replace("\"SiteIdentifier\": 1001", $"\"SiteIdentifier\": {siteIdentifier}")
            .Replace("\"SampleSitePurposeTypeCode\": \"F\"", $"\"SampleSitePurposeTypeCode\": \"{sitePurpose}\"");

    /// <summary>Host > Download Sites from Host, on the given site JSON put in the host download folder first.</summary>
    public bool Download(string json = null)
    {
        if (json != null)
            File.WriteAllText(Path.Combine(Settings.DownloadZipFileDirectory, "SYDAFEN.Sample.json"), json);
        return Host.Download(Host.External.ToList(), _ => { });
    }

    /// <summary>The main window shown and its site list's Open clicked: the first site opened.</summary>
    public static MainForm OpenSite()
    {
        var main = Injector.Resolve<MainForm>();
        main.Show();
        Named<Button>(main, "_btnOpen").PerformClick();
        return main;
    }

    /// <summary>Ground Call > Create Ground Call with GCDEMO (the first project listed) as site 5, Exit to Home.</summary>
    public static void CreateGroundCall(Form main)
    {
        var create = Injector.Resolve<CreateGroundCallDlg>();
        create.Show(main);
        var projects = Field<DataGridView>(create, "_dgvGroundCallProjects");
        projects.CurrentCell = null;
        projects.CurrentCell = projects.Rows[0].Cells.Cast<DataGridViewCell>().First(cell => cell.Visible);
        Field<TextBox>(create, "_tbSiteName").Text = "5";
        Field<Button>(create, "_btnExitToHome").PerformClick();
    }

    public static IEnumerable<Control> Descendants(Control control) =>
        control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));

    public static T Named<T>(Control parent, string name) where T : Control =>
        Descendants(parent).OfType<T>().Single(control => control.Name == name);

    public void Dispose() => ProgramServices.Close(_kernel, _program, Folder);
}
