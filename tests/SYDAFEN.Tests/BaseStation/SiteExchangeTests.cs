/*
 * Each test builds its own BaseStationProgram inside a using, so its data folder and registry live
 * only for that test, and resolves the host, handheld and ground-call proxies from the Injector
 * once the program exists. Sites are sent through those proxies or dialogs, and the outcome is
 * checked by reading SQL Server Compact databases directly or through the host's Internal list.
 * Dialogs the exchange would open are answered with ProgramServices.Answer by form name, for the
 * span of a using, with a callback that works the form's controls.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Proxy.GroundCallContractorLink;
using SYDAFEN.BaseStation.Proxy.Handheld;
using SYDAFEN.BaseStation.Proxy.Handheld.View;
using SYDAFEN.BaseStation.UI.Dialogs.Site;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;
using static SYDAFEN.Tests.BaseStation.BaseStationProgram;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>
/// BaseStation's site exchanges with the host, the handheld and the ground-call contractor, through the program's own
/// proxies and dialogs.
/// </summary>
public class SiteExchangeTests
{
    /// <summary>
    /// Reads the Diameter of every TreeMeasurement row of the .sdf at the given path, in the order
    /// the engine returns them, since the query has no ORDER BY.
    /// </summary>
    static List<float> Diameters(string database)
    {
        using var connection = new SqlCeConnection($"Data Source={database}");
        connection.Open();
        using var command = new SqlCeCommand("SELECT Diameter FROM TreeMeasurement", connection);
        using var reader = command.ExecuteReader();
        var diameters = new List<float>();
        // One slot because the query selects one column; GetValues returns how many it filled, so
        // the loop stops at the first row that does not fill exactly one.
        var values = new object[1];
        while (reader.Read() && reader.GetValues(values) == 1) diameters.Add((float)values[0]);
        return diameters;
    }

    [Fact]
    public void AZipOfTwoSiteFilesDownloadsBothSites()
    {
        using var program = new BaseStationProgram();
        // The archive's using ends before Host is read, so the zip is complete on disk when the
        // host lists its two entries, SYDAFEN.1001.json and SYDAFEN.1002.json.
        using (var archive = ZipFile.Open(Path.Combine(program.Settings.DownloadZipFileDirectory, "SYDAFEN.Host.zip"), ZipArchiveMode.Create))
            foreach (var site in new[] { 1001, 1002 })
                using (var json = new StreamWriter(archive.CreateEntry($"SYDAFEN.{site}.json").Open()))
                    json.Write(program.SampleSite(site, "F"));
        var host = program.Host;

        // The download's return value is not checked here; the identifiers of the internal sites
        // below are the result.
        host.Download(host.External.ToList(), _ => { });

        // Sorted, so the check does not depend on the order Internal lists the sites in.
        Assert.Equal(new[] { 1001, 1002 }, host.Internal.Select(site => site.SiteIdentifier.Value).OrderBy(id => id));
    }

    [Fact]
    public void AYSiteEditedOnTheHandheldMergesItsTreesBack()
    {
        using var program = new BaseStationProgram();
        program.Download(program.SampleSite(1003, "Y"));
        var handheld = Injector.Resolve<IHandheldProxy>();
        // Copies the downloaded Y site into the handheld's databases folder, where the next lines
        // find it as the only SYDAFEN.Site.* file.
        handheld.Download(handheld.Internal.ToList(), _ => { });
        // The crew's edit on the handheld: every tree's diameter.
        var onHandheld = Directory.GetFiles(program.Settings.HandheldDatabasesDirectory, "SYDAFEN.Site.*").Single();
        using (var connection = new SqlCeConnection($"Data Source={onHandheld}"))
        {
            connection.Open();
            using var command = new SqlCeCommand("UPDATE TreeMeasurement SET Diameter = @diameter", connection);
            command.Parameters.Add(new SqlCeParameter { ParameterName = "@diameter", Value = 31.5f });
            command.ExecuteNonQuery();
        }

        // Handheld > Upload Sites from Handheld merges a must-merge site, with Trees ticked in its merge dialog.
        var site = handheld.External.Single(external => external.SiteIdentifier == 1003);
        Assert.True(site.MustMerge);
        using var answer = ProgramServices.Answer(nameof(MergeDialog), dialog =>
        {
            var trees = Descendants(dialog).OfType<CheckBox>().Single(box => box.Text == "Trees");
            // Flips the Trees box from whatever state the dialog opened it in.
            trees.CheckState = trees.Checked ? CheckState.Unchecked : CheckState.Checked;
            var transfer = Descendants(dialog).OfType<Button>().Single(button => button.Text == "Transfer");
            // Transfer is clicked only if the dialog has enabled it.
            if (transfer.Enabled)
                transfer.PerformClick();
        });
        handheld.Merge(new[] { site }, true, _ => { });

        // Single, so the merge must leave exactly one site database in the local folder.
        var local = Directory.GetFiles(program.Settings.DatabasesDirectory, "SYDAFEN.Site.*").Single();
        // The sample site holds three trees, so all three must come back with the handheld's 31.5.
        Assert.Equal(new[] { 31.5f, 31.5f, 31.5f }, Diameters(local));
    }

    [Fact]
    public void DeletingASiteWithItsBackupsKeepsThePreMergeBackupsOfASiteWhoseNameBeginsWithItsName()
    {
        using var program = new BaseStationProgram();
        var settings = program.Settings;
        // Named as the handheld merge names them: the database's name, the time of the merge, .sdf.
        string PreMergeBackup(string database) => Path.Combine(settings.PreMergeDatabaseBackupDirectory, $"{database}.2024-05-06 07.08.09Z.sdf");
        // Empty files are enough: only the backups' names are looked at by the assertion.
        File.WriteAllText(PreMergeBackup("SYDAFEN.Site.A"), "");
        File.WriteAllText(PreMergeBackup("SYDAFEN.Site.AB"), "");

        // What Sites > Delete Local Site runs for the site SYDAFEN.Site.A.
        Injector.Resolve<IDomainProcessor>().DeleteDatabase(Path.Combine(settings.DatabasesDirectory, "SYDAFEN.Site.A.sdf"), true);

        // The AB backup's name begins with SYDAFEN.Site.A, yet it must survive; only the A backup
        // goes.
        Assert.Equal(new[] { PreMergeBackup("SYDAFEN.Site.AB") }, Directory.GetFiles(settings.PreMergeDatabaseBackupDirectory));
    }

    [Fact]
    public void InstallPutsTheMobileProgramOnTheHandheld()
    {
        using var program = new BaseStationProgram();
        var settings = program.Settings;

        // What Handheld > Install on Handheld runs for the SYDAFEN package.
        Injector.Resolve<IHandheldProxy>().Install(settings.LocalMobileSydafenCab, settings.HandheldSydafenCabPath);

        // The handheld is a folder under the program's own, so the install can be checked as a
        // file copy.
        var installed = Path.Combine(program.Folder, "Handheld", "Program Files", "SYDAFEN.Mobile", "SYDAFEN.Mobile.UI.exe");
        // Compared byte for byte with the Debug net48 build output of the mobile program.
        var built = Path.Combine(ProgramServices.Root, "SYDAFEN.Mobile.UI", "bin", "Debug", "net48", "SYDAFEN.Mobile.UI.exe");
        Assert.Equal(File.ReadAllBytes(built), File.ReadAllBytes(installed));
    }

    [Fact]
    public void TheSitesOfAContractorDatabaseImportAsSiteDatabases()
    {
        using var program = new BaseStationProgram();
        var projects = Injector.Resolve<IGroundCallProjectRepository>();
        projects.Open(program.Settings.GroundCallProjectsDatabase);
        var project = projects.Projects.Single();
        // Ground Call > Contractor Database makes the contractor's database; the contractor adds two sites to it.
        var database = Path.Combine(program.Folder, "Contractor.mdb");
        // The contractor database holds the one project of the projects database, by its id and
        // name.
        new GroundCallMdb(database).CreateMdb(new[] { new GroundCallMdbProject { ProjectId = project.ProjectId, ProjectName = project.ProjectName } }, false);
        foreach (var (site, callType) in new[] { (601, "XGO"), (602, "XGV") })
            EzOleDbCommand.GetScalar($"Data Source=\"{database}\"", $"INSERT INTO SITE_VISIT (Site_Visit_ID, Project_ID, SiteIdentifier, CallType) VALUES ('{System.Guid.NewGuid()}', '{project.ProjectId}', {site}, '{callType}')");

        // Ground Call > Import Contractor Database, with that database picked: all its sites transferred.
        using var dialog = Injector.Resolve<SiteTransferDlg>(TransferType.GroundCallImport.IsParameter("transferType"));
        // The file dialog the import opens is answered while the transfer dialog is shown.
        using (ProgramServices.Answer("DialogForm", form =>
        {
            // The file dialog (Mono's): the database's name typed, then Open.
            Descendants(form).OfType<ComboBox>().Single(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = database;
            Descendants(form).OfType<Button>().Single(button => button.Text == "Open").PerformClick();
        }))
            dialog.Show();
        // Compared in the order the dialog lists them.
        Assert.Equal(new[] { 601, 602 }, dialog.Sites.Select(site => site.SiteIdentifier.Value));
        // Every listed site ticked, so the Transfer below takes both.
        dialog.Sites.ForEach(site => site.Transfer = true);
        Descendants(dialog).OfType<Button>().Single(button => button.Text == "Transfer").PerformClick();

        // Sorted by site identifier; each call type is expected to come back as the site's purpose
        // name.
        Assert.Equal(new[] { (project.ProjectName, 601, "XGO"), (project.ProjectName, 602, "XGV") },
            program.Host.Internal.Select(site => (site.Project, site.SiteIdentifier.Value, site.SitePurposeName)).OrderBy(site => site.Value));
    }

    [Fact]
    public void AContractorSiteImportsWithItsTiePointAzimuth()
    {
        using var program = new BaseStationProgram();
        var projects = Injector.Resolve<IGroundCallProjectRepository>();
        projects.Open(program.Settings.GroundCallProjectsDatabase);
        var project = projects.Projects.Single();
        var database = Path.Combine(program.Folder, "Contractor.mdb");
        var mdb = new GroundCallMdb(database);
        mdb.CreateMdb(new[] { new GroundCallMdbProject { ProjectId = project.ProjectId, ProjectName = project.ProjectName } }, false);
        // Site 603 carries an Azimuth of 135, which the import is expected to store as the tie
        // point to IPC azimuth.
        EzOleDbCommand.GetScalar($"Data Source=\"{database}\"", $"INSERT INTO SITE_VISIT (Site_Visit_ID, Project_ID, SiteIdentifier, CallType, Azimuth) VALUES ('{System.Guid.NewGuid()}', '{project.ProjectId}', 603, 'XGO', 135)");

        // Imported straight through the host, without the transfer dialog or its file dialog.
        program.Host.ImportGroundCallMdb(mdb.FetchSites().ToList(), database, _ => { });

        // Single, so the import must make exactly one internal site.
        using var connection = new SqlCeConnection($"Data Source={program.Host.Internal.Single().Path}");
        connection.Open();
        using var command = new SqlCeCommand("SELECT TiePointToIpcAzimuth FROM SiteNavigation", connection);
        using var reader = command.ExecuteReader();
        var values = new object[1];
        Assert.True(reader.Read() && reader.GetValues(values) == 1);
        // Compared as objects, so this passes only when the column reads back as the integer 135.
        Assert.Equal(135, values[0]);
    }
}
