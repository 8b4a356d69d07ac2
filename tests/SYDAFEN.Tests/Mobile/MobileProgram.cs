using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Ninject;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.UI.DependencyInjection;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Mobile.UI.Data;
using SYDAFEN.Mobile.UI.DependencyInjection;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Main;
using Xunit;
using MobileViewManager = SYDAFEN.Mobile.UI.View.ViewManager;

namespace SYDAFEN.Tests.Mobile;

/// <summary>
/// The handheld program (its registry and the App.config the build wrote beside its exe) on a data folder of
/// the tests' own, holding the shipped sample site as the README puts it on the handheld: BaseStation's host
/// download makes the site database from the sample JSON. With two visits, the sample's visit is the
/// establishment (done) and a copy of it, with ids of its own, the remeasurement.
/// </summary>
internal sealed class MobileProgram : IDisposable
{
    static readonly string Root = FindRoot();
    readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    readonly ProgramServices.Config _config;
    StandardKernel _kernel;
    IDisposable _program;

    public MobileProgram(bool twoVisits)
    {
        var site = DownloadSample(twoVisits);
        _config = ProgramConfig("026_SYDAFENMobileUI", Path.Combine(_folder, "Mobile"));
        File.Copy(site, Path.Combine(Settings.DatabasesDirectory, Path.GetFileName(site)));
        _kernel = new StandardKernel(new MobileDependencyRegistry());
        _kernel.Rebind<IConfigurationManager>().ToConstant(_config);
        _program = ProgramServices.AsProgram(_kernel);
        SYDAFEN.Mobile.UI.Main.Program._Data = Database.MakeDs();
    }

    public Settings Settings => new Settings(new Encryptor(), _config);

    public string SiteFile => Directory.GetFiles(Settings.DatabasesDirectory, "SYDAFEN.Site.*.sdf").Single();

    public object CurrentView => ((MobileViewManager)Injector.Resolve<SYDAFEN.Common.UI.View.IViewManager>()).CurrentView;

    static string FindRoot()
    {
        var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "026_SYDAFENMobileUI"))) root = root.Parent;
        return root.FullName;
    }

    /// <summary>
    /// A program's settings beside its exe, with a data folder of its own holding the catalogues, the lookup
    /// and the empty database the build placed, and an empty catalogue of sites.
    /// </summary>
    static ProgramServices.Config ProgramConfig(string part, string folder)
    {
        var config = new ProgramServices.Config();
        var programSettings = new ConfigurationManager(new ProgramServices.ExeFolder(Path.Combine(Root, part, "bin", "Debug", "net48"))).AppSettings;
        foreach (string key in programSettings) config.AppSettings[key] = programSettings[key];
        var placed = new Settings(new Encryptor(), config).DatabasesDirectory;
        config.AppSettings["AppDataPath"] = folder;
        var settings = new Settings(new Encryptor(), config);
        var databases = Directory.CreateDirectory(Path.Combine(settings.DatabasesDirectory, "Empty")).Parent.FullName;
        foreach (var file in Directory.GetFiles(placed).Where(f => !Path.GetFileName(f).StartsWith("SYDAFEN.Site.") && !f.EndsWith("Metadata.xml")))
            File.Copy(file, Path.Combine(databases, Path.GetFileName(file)));
        File.Copy(Path.Combine(placed, "Empty", "Empty.sdf"), settings.EmptyDomainDatabase);
        using (var catalogue = File.Create(settings.MetadataDatabase))
            new System.Xml.Serialization.XmlSerializer(typeof(List<DomainMetadata>)).Serialize(catalogue, new List<DomainMetadata>());
        foreach (var directory in new[] { settings.GroundCallImportDirectory, settings.JsonStagingDirectory, settings.DownloadZipFileDirectory })
            Directory.CreateDirectory(directory);
        return config;
    }

    /// <summary>BaseStation's Host > Download Sites from Host on the sample JSON; the site database made.</summary>
    string DownloadSample(bool twoVisits)
    {
        var config = ProgramConfig("008_SYDAFENBaseStationUI", Path.Combine(_folder, "BaseStation"));
        var settings = new Settings(new Encryptor(), config);
        var sample = JObject.Parse(File.ReadAllText(Path.Combine(Root, "StartupData", "Sample", "SYDAFEN.Sample.json")));
        if (twoVisits)
            AddRemeasurement((JArray)sample["GroundSampleProjects"][0]["SampleSites"][0]["SampleSiteVisits"]);
        File.WriteAllText(Path.Combine(settings.DownloadZipFileDirectory, "SYDAFEN.Sample.json"), sample.ToString());
        using var kernel = new StandardKernel(new BaseStationDependencyRegistry());
        kernel.Rebind<IConfigurationManager>().ToConstant(config);
        using (ProgramServices.AsProgram(kernel))
        {
            var host = Injector.Resolve<IHostProxy>(Injector.IsParameter((object)Path.Combine(Root, "008_SYDAFENBaseStationUI", "bin", "Debug", "net48"), "appDirectory"));
            host.Download(host.External.ToList(), _ => { });
        }
        return Directory.GetFiles(settings.DatabasesDirectory, "SYDAFEN.Site.*").Single();
    }

    /// <summary>Visit 2 is visit 1 again, each of its records (the first id of each object) with an id of its own.</summary>
    static void AddRemeasurement(JArray visits)
    {
        var first = (JObject)visits[0];
        var ids = first.DescendantsAndSelf().OfType<JObject>()
            .Select(o => o.Properties().FirstOrDefault(p => p.Name.EndsWith("Guid"))?.Value.ToString())
            .Where(id => id != null && id != (string)first["SampleSiteGuid"] && id != (string)first["GroundSampleProjectGuid"])
            .Distinct().ToDictionary(id => id, id => Guid.NewGuid().ToString());
        var second = (JObject)first.DeepClone();
        foreach (var value in second.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.String && ids.ContainsKey((string)v)))
            value.Value = ids[(string)value];
        first["SampleSiteVisitStatusCode"] = "DONE";
        second["VisitNumber"] = 2;
        second["SiteEventPurposeCode"] = "REM";
        second["SampleSiteVisitStartDate"] = (long)first["SampleSiteVisitStartDate"] + 365L * 86400000;
        visits.Add(second);
    }

    /// <summary>Main menu > Open Sample > Open, as the program's buttons do; the home screen shown.</summary>
    public FormHome OpenSite()
    {
        var menu = Injector.Resolve<FormMainMenu>();
        menu.Show();
        Call(menu, "OnOpenSampleClick");
        Call(CurrentView, "OnOpenClick");
        return Assert.IsType<FormHome>(CurrentView);
    }

    /// <summary>Runs what the forms queued (view switches, BeginInvoke work).</summary>
    public static void Pump()
    {
        for (var i = 0; i < 5; i++)
            Application.DoEvents();
    }

    /// <summary>A form's click or key handler (object sender, EventArgs e), as its button or key calls it.</summary>
    public static void Call(object owner, string method) =>
        owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(object), typeof(EventArgs) }, null)
            .Invoke(owner, new object[] { null, null });

    /// <summary>A form's key method (OnF5, OnF10 ...), as its key dispatch calls it.</summary>
    public static object Key(object owner, string method) =>
        owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null).Invoke(owner, null);

    public static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    /// <summary>The site database as the program's own repository reads it.</summary>
    public DomainRepository Repository()
    {
        var repository = new DomainRepository(_kernel.Get<IMapper>(), null, Settings, null, null, null, SiteFile);
        return repository;
    }

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        _kernel?.Dispose();
        _program?.Dispose();
        try { Directory.Delete(_folder, true); } catch (IOException) { }
    }
}
