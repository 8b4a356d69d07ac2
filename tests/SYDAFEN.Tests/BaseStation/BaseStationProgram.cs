using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.UI.DependencyInjection;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Encryption;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// BaseStation's own registry, as Program.Main registers it, with the App.config the build wrote beside the exe
/// pointed at a data folder and a handheld folder of the test's own (as MainFormTests sets the program up).
/// </summary>
internal sealed class BaseStationProgram : IDisposable
{
    public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    public readonly string Root, Exe;
    readonly ProgramServices.Config _config = new ProgramServices.Config();
    readonly StandardKernel _kernel;
    readonly IDisposable _program;

    public BaseStationProgram()
    {
        var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "008_SYDAFENBaseStationUI"))) root = root.Parent;
        Root = root.FullName;
        Exe = Path.Combine(Root, "008_SYDAFENBaseStationUI", "bin", "Debug", "net48");
        var programSettings = new ConfigurationManager(new ProgramServices.ExeFolder(Exe)).AppSettings;
        foreach (string key in programSettings) _config.AppSettings[key] = programSettings[key];
        var placed = Settings.DatabasesDirectory;
        _config.AppSettings["AppDataPath"] = Path.Combine(Folder, "BaseStation");
        _config.AppSettings["HandheldBasePath"] = Path.Combine(Folder, "Handheld");
        _config.AppSettings["HandheldDataDirectory"] = Path.Combine(Folder, "Handheld", "SYDAFEN");

        // The catalogues and lookup database the build placed (the project catalogue on the handheld too), empty
        // catalogues of sites here and on the handheld.
        var databases = Directory.CreateDirectory(Settings.DatabasesDirectory).FullName;
        foreach (var file in Directory.GetFiles(placed).Where(f => !Path.GetFileName(f).StartsWith("SYDAFEN.Site.") && !f.EndsWith("Metadata.xml")))
            File.Copy(file, Path.Combine(databases, Path.GetFileName(file)));
        Directory.CreateDirectory(Settings.HandheldDatabasesDirectory);
        File.Copy(Settings.GroundCallProjectsDatabase, Path.Combine(Settings.HandheldDatabasesDirectory, Settings.GroundCallProjectsDatabaseRelativePath));
        Directory.CreateDirectory(Path.Combine(databases, "Empty"));
        File.Copy(Path.Combine(placed, "Empty", "Empty.sdf"), Settings.EmptyDomainDatabase);
        foreach (var catalogue in new[] { Settings.MetadataDatabase, Path.Combine(Settings.HandheldDatabasesDirectory, Settings.MetadataDatabaseRelativePath) })
        {
            using var stream = File.Create(catalogue);
            new System.Xml.Serialization.XmlSerializer(typeof(List<DomainMetadata>)).Serialize(stream, new List<DomainMetadata>());
        }
        foreach (var directory in new[] { Settings.GroundCallImportDirectory, Settings.JsonStagingDirectory, Settings.DownloadZipFileDirectory, Settings.DatabaseBackupDirectory, Settings.PreMergeDatabaseBackupDirectory })
            Directory.CreateDirectory(directory);

        _kernel = new StandardKernel(new BaseStationDependencyRegistry());
        _kernel.Rebind<IConfigurationManager>().ToConstant(_config);
        _program = ProgramServices.AsProgram(_kernel);
    }

    public Settings Settings => new Settings(new Encryptor(), _config);

    public IHostProxy Host => Injector.Resolve<IHostProxy>(Injector.IsParameter((object)Exe, "appDirectory"));

    /// <summary>The start-up sample site (DEMO 1001, purpose F) as another site of its project, with its own ids.</summary>
    public string SampleSite(int siteIdentifier, string sitePurpose) =>
        Regex.Replace(File.ReadAllText(Path.Combine(Root, "StartupData", "Sample", "SYDAFEN.Sample.json")), "5d0a0000(-0000-4000-8000-0000000(?!00005|00101|00b01))", $"{siteIdentifier:x4}0000$1")
            .Replace("\"SiteIdentifier\": 1001", $"\"SiteIdentifier\": {siteIdentifier}")
            .Replace("\"SampleSitePurposeTypeCode\": \"F\"", $"\"SampleSitePurposeTypeCode\": \"{sitePurpose}\"");

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        _kernel.Dispose();
        _program.Dispose();
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}
