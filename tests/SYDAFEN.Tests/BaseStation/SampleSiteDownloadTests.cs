using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.UI.DependencyInjection;
using SYDAFEN.BaseStation.UI.Main;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.Validation.View.Home;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.IO.Directory;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// The shipped sample site brought in through the desktop program's own host download, into a data folder
/// of the tests' own holding the lookup database the build made from StartupData/Lookup.sql, then opened
/// and validated as the home screen's F1 validates it.
/// </summary>
public class SampleSiteDownloadTests : IDisposable
{
    readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    readonly ProgramServices.Config _config = new ProgramServices.Config();
    StandardKernel _kernel;
    IDisposable _program;

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        _kernel?.Dispose();
        _program?.Dispose();
        try { Directory.Delete(_folder, true); } catch (IOException) { }
    }

    [Fact]
    public void TheSampleWithPurposeQDownloadsAndItsValidationNamesNoCodeTheLookupDatabaseLacks()
    {
        var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "008_SYDAFENBaseStationUI"))) root = root.Parent;
        var exe = Path.Combine(root.FullName, "008_SYDAFENBaseStationUI", "bin", "Debug", "net48");
        var programSettings = new ConfigurationManager(new ProgramServices.ExeFolder(exe)).AppSettings;
        foreach (string key in programSettings) _config.AppSettings[key] = programSettings[key];
        var placed = new Settings(new Encryptor(), _config).DatabasesDirectory;
        _config.AppSettings["AppDataPath"] = _folder;
        var settings = new Settings(new Encryptor(), _config);
        Directory.CreateDirectory(Path.GetDirectoryName(settings.EmptyDomainDatabase));
        File.Copy(Path.Combine(placed, "Empty", "Empty.sdf"), settings.EmptyDomainDatabase);
        foreach (var name in new[] { "Lookup.sdf", "GroundCallProjects.xml" })
            File.Copy(Path.Combine(placed, name), Path.Combine(settings.DatabasesDirectory, name));
        using (var catalogue = File.Create(settings.MetadataDatabase))
            new System.Xml.Serialization.XmlSerializer(typeof(List<DomainMetadata>)).Serialize(catalogue, new List<DomainMetadata>());
        foreach (var directory in new[] { settings.GroundCallImportDirectory, settings.JsonStagingDirectory, settings.DownloadZipFileDirectory })
            Directory.CreateDirectory(directory);
        var sample = File.ReadAllText(Path.Combine(root.FullName, "StartupData", "Sample", "SYDAFEN.Sample.json"));
        File.WriteAllText(Path.Combine(settings.DownloadZipFileDirectory, "SYDAFEN.Sample.json"),
            sample.Replace("\"SampleSitePurposeTypeCode\": \"F\"", "\"SampleSitePurposeTypeCode\": \"Q\""));
        _kernel = new StandardKernel(new BaseStationDependencyRegistry());
        _kernel.Rebind<IConfigurationManager>().ToConstant(_config);
        _program = ProgramServices.AsProgram(_kernel);

        var host = Injector.Resolve<IHostProxy>(Injector.IsParameter((object)exe, "appDirectory"));
        Assert.Equal("Q", host.External.Single().SitePurposeName);
        Assert.True(host.Download(host.External.ToList(), _ => { }));
        var main = Injector.Resolve<MainForm>();
        main.Show();
        Descendants(main).OfType<Button>().Single(button => button.Name == "_btnOpen").PerformClick();
        main.F1Validating = true;
        Injector.Resolve<PlotClusterAndTreeDetailsValidator>().ValidateAll();

        var codes = Injector.Resolve<IGlobal>().ValidationResults.Select(result => result.Message)
            .Where(message => Regex.IsMatch(message ?? "", "is not a valid code|is invalid")).ToList();
        Assert.Empty(codes);
    }

    static IEnumerable<Control> Descendants(Control control) =>
        control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
}
