using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Ninject;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Mobile.UI.Data;
using SYDAFEN.Mobile.UI.DependencyInjection;
using SYDAFEN.Mobile.UI.Dialogs.Site;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Main;
using SYDAFEN.Tests.BaseStation;
using static SYDAFEN.Tests.ProgramServices;
using Xunit;
using HandheldGrid = SYDAFEN.Mobile.Grid.Core.DataGridView;
using MobileViewManager = SYDAFEN.Mobile.UI.View.ViewManager;

namespace SYDAFEN.Tests.Mobile;

/// <summary>
/// The handheld program (its registry and the App.config the build wrote beside its exe) on a data folder of
/// the tests' own, holding the catalogues, the lookup and the empty database the build placed (or, placed, the
/// exe folder and data folder the build's own script places), and the shipped sample site as the README puts it
/// on the handheld: BaseStation's host download makes the site database from the sample JSON. With two visits,
/// the sample's visit is the establishment (done) and a copy of it, with ids of its own, the remeasurement.
/// </summary>
internal sealed class MobileProgram : IDisposable
{
    readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    readonly ProgramServices.Config _config = new ProgramServices.Config();
    readonly StandardKernel _kernel;
    readonly IDisposable _program;

    public MobileProgram(bool twoVisits = false, bool sample = true, bool placed = false)
    {
        var exe = placed ? ProgramServices.Place("Mobile", _folder) : Path.Combine(ProgramServices.Root, "SYDAFEN.Mobile.UI", "bin", "Debug", "net48");
        var programSettings = new ConfigurationManager(new ProgramServices.ExeFolder(exe)).AppSettings;
        foreach (string key in programSettings) _config.AppSettings[key] = programSettings[key];
        if (!placed)
            ProgramServices.LayData(_config, Path.Combine(_folder, "Mobile"));
        if (sample)
            using (var baseStation = new BaseStationProgram(placed))
            {
                baseStation.Download(placed ? null : Sample(twoVisits));
                var site = Injector.Resolve<IDomainProcessor>().DatabasePaths.Single();
                File.Copy(site, Path.Combine(Settings.DatabasesDirectory, Path.GetFileName(site)));
            }
        _kernel = new StandardKernel(new MobileDependencyRegistry());
        if (placed)
            _kernel.Rebind<IExecutableDirectoryInfo>().ToConstant(new ProgramServices.ExeFolder(exe));
        else
            _kernel.Rebind<IConfigurationManager>().ToConstant(_config);
        _program = ProgramServices.AsProgram(_kernel);
        SYDAFEN.Mobile.UI.Main.Program._Data = Database.MakeDs();
    }

    public Settings Settings => new Settings(new Encryptor(), _config);

    public string SiteFile => Directory.GetFiles(Settings.DatabasesDirectory, "SYDAFEN.Site.*.sdf").Single();

    public static MobileViewManager Views => (MobileViewManager)Injector.Resolve<SYDAFEN.Common.UI.View.IViewManager>();

    public object CurrentView => Views.CurrentView;

    /// <summary>The sample JSON, with two visits or one.</summary>
    internal static string Sample(bool twoVisits)
    {
        var sample = JObject.Parse(ProgramServices.Sample);
        if (twoVisits)
            AddRemeasurement((JArray)sample["GroundSampleProjects"][0]["SampleSites"][0]["SampleSiteVisits"]);
        return sample.ToString();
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

    /// <summary>Main menu > Open Sample, as the program's button does; the site list shown.</summary>
    public FormSiteList OpenSampleList()
    {
        var menu = Injector.Resolve<FormMainMenu>();
        menu.Show();
        Call(menu, "OnOpenSampleClick");
        return Assert.IsType<FormSiteList>(CurrentView);
    }

    /// <summary>Main menu > Open Sample > Open, as the program's buttons do; the home screen shown.</summary>
    public FormHome OpenSite()
    {
        Call(OpenSampleList(), "OnOpenClick");
        return Assert.IsType<FormHome>(CurrentView);
    }

    /// <summary>A site made from GCDEMO and opened, as Create Ground Call's Begin Data Entry does.</summary>
    public static DomainMetadata GroundCallSite()
    {
        var projects = Injector.Resolve<IGroundCallProjectRepository>();
        var file = projects.Create(projects.GetProjectUsingName("GCDEMO"), SitePurpose.XGO, 603).Single();
        var metadata = Injector.Resolve<IDomainMetadataRepository>().Metadata.Single(m => m.Path == file);
        var global = Injector.Resolve<IGlobal>();
        Injector.Resolve<IDataGlobal>().SiteId = metadata.SiteId;
        global.SiteVisitId = metadata.SiteVisitId;
        return metadata;
    }

    /// <summary>Create Ground Call with GCDEMO (the first project listed) as site 5, Exit to Home.</summary>
    public static void CreateGroundCall()
    {
        var create = Injector.Resolve<DlgCreateGroundCall>();
        create.Show();
        var projects = Field<HandheldGrid>(create, "_dgvGroundCallProjects");
        projects.CurrentCell = null;
        projects.CurrentCell = projects.Rows[0].Cells[0];
        Field<TextBox>(create, "_tbSiteName").Text = "5";
        Field<Button>(create, "_btnExitToHome").PerformClick();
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

    /// <summary>The site database (the one in the databases folder unless named) as the program's own repository reads it.</summary>
    public DomainRepository Repository(string file = null) => ProgramServices.SiteDatabase(file ?? SiteFile);

    public void Dispose() => ProgramServices.Close(_kernel, _program, _folder);
}
