using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.UI.Controls.Site;
using SYDAFEN.BaseStation.UI.DependencyInjection;
using SYDAFEN.BaseStation.UI.Main;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.Map;
using Xunit;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// The desktop program's main window made through its own registry, as Program.Main makes it, with the
/// App.config the build wrote beside the exe pointed at a data folder of the tests' own.
/// </summary>
public class MainFormTests : IDisposable
{
    readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    readonly ProgramServices.Config _config = new ProgramServices.Config();
    readonly string _root, _exe;
    StandardKernel _kernel;
    IDisposable _program;

    public MainFormTests()
    {
        var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "008_SYDAFENBaseStationUI"))) root = root.Parent;
        _root = root.FullName;
        _exe = Path.Combine(_root, "008_SYDAFENBaseStationUI", "bin", "Debug", "net48");
        var programSettings = new ConfigurationManager(new ProgramServices.ExeFolder(_exe)).AppSettings;
        foreach (string key in programSettings) _config.AppSettings[key] = programSettings[key];
        var placed = Settings.DatabasesDirectory;
        _config.AppSettings["AppDataPath"] = _folder;

        // The catalogues and the lookup database the build placed, no site database, an empty catalogue of
        // sites, and the folders the three watchers of the main window look at.
        var databases = Directory.CreateDirectory(Settings.DatabasesDirectory).FullName;
        foreach (var file in Directory.GetFiles(placed).Where(f => !Path.GetFileName(f).StartsWith("SYDAFEN.Site.") && !f.EndsWith("Metadata.xml")))
            File.Copy(file, Path.Combine(databases, Path.GetFileName(file)));
        Directory.CreateDirectory(Path.Combine(databases, "Empty"));
        File.Copy(Path.Combine(placed, "Empty", "Empty.sdf"), Settings.EmptyDomainDatabase);
        using (var catalogue = File.Create(Settings.MetadataDatabase))
            new System.Xml.Serialization.XmlSerializer(typeof(List<DomainMetadata>)).Serialize(catalogue, new List<DomainMetadata>());
        foreach (var directory in new[] { Settings.GroundCallImportDirectory, Settings.JsonStagingDirectory, Settings.DownloadZipFileDirectory })
            Directory.CreateDirectory(directory);
    }

    Settings Settings => new Settings(new Encryptor(), _config);

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        _kernel?.Dispose();
        _program?.Dispose();
        try { Directory.Delete(_folder, true); } catch (IOException) { }
    }

    /// <summary>The program's registry with this folder's settings, registered as Program.Main does.</summary>
    void StartProgram()
    {
        _kernel = new StandardKernel(new BaseStationDependencyRegistry());
        _kernel.Rebind<IConfigurationManager>().ToConstant(_config);
        _program = ProgramServices.AsProgram(_kernel);
    }

    /// <summary>One site database in the databases folder, made with the ORM as the program's own code makes them.</summary>
    void OneSite()
    {
        var file = Path.Combine(Settings.DatabasesDirectory, string.Format(Settings.DomainDatabaseNameTemplate, "TEST.4711"));
        File.Copy(Settings.EmptyDomainDatabase, file);
        using var repository = new DomainRepository(_kernel.Get<IMapper>(), null, Settings, null, null, null, file);
        repository.ValidateRepository();
        var site = new DomainData.Site { SiteIdentifier = 4711, ProjectName = "North", ProjectStatus = "A", EstablishmentYear = 2024, FiscalStartYear = 2024 };
        site.SiteVisits.Add(new DomainData.SiteVisit { SiteId = site.Id, Number = 1, Purpose = SiteVisitPurpose.Establishment, SitePurpose = SitePurpose.F, Status = "DRAFT", StartDate = DateTime.Today });
        repository.Save(site);
    }

    static IEnumerable<Control> Descendants(Control control) =>
        control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));

    CtrlProject ShowMainWindow()
    {
        var main = Injector.Resolve<MainForm>();
        main.Show();
        Assert.Equal("SYDAFEN Base Station", main.Text);
        return Descendants(main).OfType<CtrlProject>().Single();
    }

    [Fact]
    public void TheMainWindowListsTheSiteOfTheDataFolder()
    {
        StartProgram();
        OneSite();

        var sites = ShowMainWindow();

        var site = Assert.Single(sites.Sites);
        Assert.Equal(("North", 4711), (site.ProjectName, site.SiteIdentifier));
        Assert.Equal(1, Descendants(sites).OfType<DataGridView>().Single().RowCount);
    }

    [Fact]
    public void WithNoSiteDatabaseTheListIsEmptyAndNothingCanBeOpened()
    {
        StartProgram();

        var sites = ShowMainWindow();

        Assert.Empty(sites.Sites);
        Assert.False(Descendants(sites).OfType<Button>().Single(button => button.Name == "_btnOpen").Enabled);
    }

    [Fact]
    public void AnAccessNoteChangedInTheOpenedSampleSiteIsSavedToItsDatabase()
    {
        StartProgram();
        File.Copy(Path.Combine(_root, "StartupData", "Sample", "SYDAFEN.Sample.json"), Path.Combine(Settings.DownloadZipFileDirectory, "SYDAFEN.Sample.json"));
        var host = Injector.Resolve<IHostProxy>(Injector.IsParameter((object)_exe, "appDirectory"));
        host.Download(host.External.ToList(), _ => { });
        var sites = ShowMainWindow();
        Descendants(sites).OfType<Button>().Single(button => button.Name == "_btnOpen").PerformClick();

        // An edit into the access notes the program holds, as the access notes grid writes it; then the
        // save that Sites > Site List runs once its question is answered Yes.
        Injector.Resolve<IGlobal>().AccessNotes.Single().Comments = "Gate at the road end";
        Assert.True(Injector.Resolve<IViewManager>().SaveData(false));

        var file = Injector.Resolve<IDomainProcessor>().DatabasePaths.Single();
        using var repository = new DomainRepository(_kernel.Get<IMapper>(), null, Settings, null, null, null, file);
        Assert.Equal("Gate at the road end", repository.AccessNotes.Single().Comments);
    }
}
