using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ninject;
using SYDAFEN.BaseStation.UI.DependencyInjection;
using SYDAFEN.BaseStation.UI.Dialogs.Site;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.IO.Directory;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// Ground Call > Import of BaseStation, made through its own registry, on a data folder of the tests' own
/// holding the shipped ground-call project GCDEMO.
/// </summary>
public class GroundCallImportTests : IDisposable
{
    readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    readonly ProgramServices.Config _config = new ProgramServices.Config();
    readonly string _exe;
    StandardKernel _kernel;
    IDisposable _program;

    public GroundCallImportTests()
    {
        var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(root.FullName, "008_SYDAFENBaseStationUI"))) root = root.Parent;
        _exe = Path.Combine(root.FullName, "008_SYDAFENBaseStationUI", "bin", "Debug", "net48");
        var programSettings = new ConfigurationManager(new ProgramServices.ExeFolder(_exe)).AppSettings;
        foreach (string key in programSettings) _config.AppSettings[key] = programSettings[key];
        var placed = Settings.DatabasesDirectory;
        _config.AppSettings["AppDataPath"] = _folder;
        var databases = Directory.CreateDirectory(Settings.DatabasesDirectory).FullName;
        foreach (var file in Directory.GetFiles(placed).Where(f => !Path.GetFileName(f).StartsWith("SYDAFEN.Site.") && !f.EndsWith("Metadata.xml")))
            File.Copy(file, Path.Combine(databases, Path.GetFileName(file)));
        Directory.CreateDirectory(Path.Combine(databases, "Empty"));
        File.Copy(Path.Combine(placed, "Empty", "Empty.sdf"), Settings.EmptyDomainDatabase);
        using (var catalogue = File.Create(Settings.MetadataDatabase))
            new System.Xml.Serialization.XmlSerializer(typeof(List<DomainMetadata>)).Serialize(catalogue, new List<DomainMetadata>());
        Directory.CreateDirectory(Settings.GroundCallImportDirectory);
    }

    Settings Settings => new Settings(new Encryptor(), _config);

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        _kernel?.Dispose();
        _program?.Dispose();
        try { Directory.Delete(_folder, true); } catch (IOException) { }
    }

    static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    [Fact]
    public void AFileFailingTheSchemaShowsTheSchemaMessageAndTheDialogGoesOn()
    {
        File.WriteAllText(Path.Combine(Settings.GroundCallImportDirectory, "bad.json"), "{ \"SampleSites\": [ { \"SiteIdentifier\": \"603\" } ] }");
        _kernel = new StandardKernel(new BaseStationDependencyRegistry());
        _kernel.Rebind<IConfigurationManager>().ToConstant(_config);
        _kernel.Rebind<IExecutableDirectoryInfo>().ToConstant(new ProgramServices.ExeFolder(_exe));
        _program = ProgramServices.AsProgram(_kernel);

        // The one project is selected as listed; the file is ticked as the imports grid's check box does.
        var dialog = Injector.Resolve<ImportGroundCallDlg>();
        dialog.Show();
        ((DataGridView)Field<object>(dialog, "_dgvGroundCallImports")).Rows[0].Cells[1].Value = true;
        Application.DoEvents();
        var import = Field<Button>(dialog, "_btnImport");
        Assert.True(import.Enabled);

        // The message box the import shows is read and closed as a user would.
        string shown = null;
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form != dialog && form.Visible);
            if (box == null) return;
            timer.Stop();
            shown = string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(box)).OfType<string>());
            box.Close();
        };
        timer.Start();
        import.PerformClick();
        timer.Dispose();

        Assert.Contains("The ground call json that is being imported is not valid based on the current schema.", shown);
        Assert.False(dialog.IsDisposed);
    }
}
