using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Mobile.UI.Data;
using SYDAFEN.Mobile.UI.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Main;
using Xunit;
using DomainData = SYDAFEN.Common.Domain.Data;
using MobileViewManager = SYDAFEN.Mobile.UI.View.ViewManager;

namespace SYDAFEN.Tests.Mobile;

/// <summary>
/// The handheld program as Program.Main starts it (its registry, its App.config, Database.MakeDs), on a
/// data folder of its own: the main menu's Open Sample lists the folder's site databases and opens one.
/// </summary>
public class MainMenuTests : IClassFixture<MainMenuTests.DataFolder>, IDisposable
{
    /// <summary>
    /// The settings the build wrote beside the Mobile exe, with a data folder of the tests' own holding the
    /// catalogues and lookup database the build placed. One for the class: the program keeps its settings for
    /// the directory watchers in a static.
    /// </summary>
    public class DataFolder : IDisposable
    {
        public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        internal readonly ProgramServices.Config Config = new ProgramServices.Config();

        public DataFolder()
        {
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(root.FullName, "026_SYDAFENMobileUI"))) root = root.Parent;
            var exe = Path.Combine(root.FullName, "026_SYDAFENMobileUI", "bin", "Debug", "net48");
            var programSettings = new ConfigurationManager(new ProgramServices.ExeFolder(exe)).AppSettings;
            foreach (string key in programSettings) Config.AppSettings[key] = programSettings[key];
            var placed = new Settings(new Encryptor(), Config).DatabasesDirectory;
            Config.AppSettings["AppDataPath"] = Folder;
            var databases = Directory.CreateDirectory(new Settings(new Encryptor(), Config).DatabasesDirectory).FullName;
            foreach (var file in Directory.GetFiles(placed).Where(f => !Path.GetFileName(f).StartsWith("SYDAFEN.Site.") && !f.EndsWith("Metadata.xml")))
                File.Copy(file, Path.Combine(databases, Path.GetFileName(file)));
            Directory.CreateDirectory(Path.Combine(databases, "Empty"));
            foreach (var file in Directory.GetFiles(Path.Combine(placed, "Empty")))
                File.Copy(file, Path.Combine(databases, "Empty", Path.GetFileName(file)));
        }

        /// <summary>No site database and an empty catalogue.</summary>
        public void Clear()
        {
            var settings = new Settings(new Encryptor(), Config);
            foreach (var file in Directory.GetFiles(settings.DatabasesDirectory, "SYDAFEN.Site.*")) File.Delete(file);
            using var catalogue = File.Create(settings.MetadataDatabase);
            new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<SYDAFEN.Common.Domain.Metadata.Site.DomainMetadata>))
                .Serialize(catalogue, new System.Collections.Generic.List<SYDAFEN.Common.Domain.Metadata.Site.DomainMetadata>());
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    readonly ProgramServices.Config _config;
    StandardKernel _kernel;
    IDisposable _program;

    public MainMenuTests(DataFolder data)
    {
        _config = data.Config;
        data.Clear();
    }

    /// <summary>The program's registry and settings, registered as Program.Main does, after the data is laid.</summary>
    void StartProgram()
    {
        _kernel = new StandardKernel(new MobileDependencyRegistry());
        _kernel.Rebind<IConfigurationManager>().ToConstant(_config);
        _program = ProgramServices.AsProgram(_kernel);
        SYDAFEN.Mobile.UI.Main.Program._Data = Database.MakeDs();
    }

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        _kernel?.Dispose();
        _program?.Dispose();
    }

    /// <summary>One site database in the data folder, made with the ORM as the program's own code makes them.</summary>
    void OneSite()
    {
        var settings = new Settings(new Encryptor(), _config);
        var file = Path.Combine(settings.DatabasesDirectory, string.Format(settings.DomainDatabaseNameTemplate, "TEST.4711"));
        File.Copy(settings.EmptyDomainDatabase, file);
        using var repository = new DomainRepository(_kernel.Get<IMapper>(), null, settings, null, null, null, file);
        repository.ValidateRepository();
        var site = new DomainData.Site { SiteIdentifier = 4711, ProjectName = "North", ProjectStatus = "A", EstablishmentYear = 2024, FiscalStartYear = 2024 };
        site.SiteVisits.Add(new DomainData.SiteVisit { SiteId = site.Id, Number = 1, Purpose = SiteVisitPurpose.Establishment, SitePurpose = SitePurpose.F, Status = "DRAFT", StartDate = DateTime.Today });
        repository.Save(site);
    }

    static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    static void Call(object owner, string method) =>
        owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, null });

    FormSiteList OpenSampleList()
    {
        var menu = Injector.Resolve<FormMainMenu>();
        menu.Show();
        Call(menu, "OnOpenSampleClick");
        return Assert.IsType<FormSiteList>(((MobileViewManager)Injector.Resolve<SYDAFEN.Common.UI.View.IViewManager>()).CurrentView);
    }

    [Fact]
    public void OpenSampleListsTheSiteOfTheDataFolderAndOpensItsHome()
    {
        StartProgram();
        OneSite();

        var list = OpenSampleList();

        var rows = ((DataTable)((DataGrid)Field<Control>(list, "_dgSamples")).DataSource).Rows;
        Assert.Equal(1, rows.Count);
        Assert.Equal(new object[] { "North", 4711 }, rows[0].ItemArray.Take(2).ToArray());
        Call(list, "OnOpenClick");
        Assert.IsType<FormHome>(((MobileViewManager)Injector.Resolve<SYDAFEN.Common.UI.View.IViewManager>()).CurrentView);
    }

    [Fact]
    public void AnEmptyDataFolderListsNoSampleAndCannotOpenOne()
    {
        StartProgram();
        var list = OpenSampleList();

        Assert.Equal(0, ((DataTable)((DataGrid)Field<Control>(list, "_dgSamples")).DataSource).Rows.Count);
        Assert.False(Field<Control>(list, "_btnOpen").Enabled);
    }
}
