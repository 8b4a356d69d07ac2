/*
 * Tests the base station's download from the host. The first test builds a HostProxy by hand, over
 * Settings read from an in-memory config rooted in the test's temporary folder. Real JSON and
 * file-transfer converters and fakes for the rest are registered through ProgramServices.Bind. It
 * then writes a zip into the download folder and reads External, which stages the zip and lists
 * its sites. The second test runs the whole program's download on a sample edited with JObject and
 * reads the site database it produces.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json.Linq;
using SYDAFEN.BaseStation.DataTransfer.Converter;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.Proxy.Mapping;
using SYDAFEN.Common.Data.Clone;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Tests.Mobile;
using SYDAFEN.Tests.Processor;
using Xunit;

namespace SYDAFEN.Tests.BaseStation;

/// <summary>The host download: a zip from the host is staged and its sites listed for download.</summary>
public class HostProxyTests : IDisposable
{
    readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    public void Dispose() => Directory.Delete(_folder, true);

    [Fact]
    public void ADownloadedZipIsStagedAndItsSitesListed()
    {
        var config = new ProgramServices.Config();
        // Each relative path is resolved under AppDataPath. ValidateJson is false, so no schema
        // file is needed. The JSON entry in the zip has to match JsonFileFilter.
        foreach (var (key, value) in new[] { ("AppDataPath", _folder), ("StagingDirectoryRelativePath", "Staging"), ("JsonStagingDirectoryRelativePath", "Json"),
                     ("DocumentsStagingDirectoryRelativePath", "Documents"), ("DownloadZipFileDirectoryRelativePath", "Download"), ("ZipFileDocumentsDirectoryName", "Documents"),
                     ("JsonFileFilter", "SYDAFEN.*.json"), ("JsonFileNameTemplate", "SYDAFEN.{0}.json"), ("DatabasesDirectoryRelativePath", "Databases"),
                     ("GroundCallProjectsDatabaseRelativePath", "GroundCallProjects.xml"), ("ValidateJson", "false") })
            config.AppSettings[key] = value;
        // The folders the test reads back, such as DownloadZipFileDirectory and the staging
        // folders, are taken from this Settings rather than written out by hand.
        var settings = new Settings(new Encryptor(), config);
        // One fake processor is shared by the transfer converter and both processor parameters of
        // the proxy.
        var processor = new Fake<IDomainProcessor>().Object;
        // The JSON and file-transfer converters are real, since the listed site is read from the
        // JSON; the ground-call converter and the clone are fakes.
        ProgramServices.Bind<ISydafenJsonConverter>(new SydafenJsonConverter(settings, _folder));
        ProgramServices.Bind<ISydafenFileTransferConverter>(new SydafenFileTransferConverter(new Fake<IGroundCallProjectRepository>().Object, new Fake<IMapper>().Object, processor, settings, _folder));
        ProgramServices.Bind<IGroundCallFileTransferConverter>(new Fake<IGroundCallFileTransferConverter>().Object);
        ProgramServices.Bind<ISydafenClone>(new Fake<ISydafenClone>().Object);
        var zip = Path.Combine(settings.DownloadZipFileDirectory, "download.zip");
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        {
            // The name matches SYDAFEN.*.json, so this entry is the site data.
            using (var json = new StreamWriter(archive.CreateEntry("SYDAFEN.host.json").Open()))
                json.Write("{ \"GroundSampleProjects\": [ { \"ProjectName\": \"P1\", \"SampleSites\": [ { \"SiteIdentifier\": 7, \"SampleSiteVisits\": [ " +
                           "{ \"VisitNumber\": 1, \"SampleSitePurposeTypeCode\": \"B\", \"SiteEventPurposeCode\": \"EST\", \"SampleSiteVisitStatusCode\": \"C\" } ] } ] } ], \"Version\": \"6.2\" }");
            // The Documents/ prefix matches ZipFileDocumentsDirectoryName, so this entry is staged
            // as a document.
            using (var photo = new StreamWriter(archive.CreateEntry("Documents/photo.jpg").Open()))
                photo.Write("photo");
        }
        var proxy = new HostProxy(new Fake<IDatabaseDirectoryInfo>().Object, processor, settings, new Fake<IGlobal>().Object, new Fake<IRepositoryChangeEvent>().Object,
            new Fake<IDomainMetadataRepository>().Object, _folder, processor);

        // Reading External is what stages the zip; the assertions below depend on it.
        var site = proxy.External.Single();

        // The purpose name stays the code B, while the event code EST is listed as
        // "Establishment".
        Assert.Equal(("P1", 7, "B", "Establishment", "C"), (site.Project, site.SiteIdentifier.Value, site.SitePurposeName, site.SiteVisitPurpose, site.SiteVisitStatus));
        // The zip is gone once it has been staged.
        Assert.False(File.Exists(zip));
        // The site's Path is the one staged JSON file.
        Assert.Equal(site.Path, Directory.GetFiles(settings.JsonStagingDirectory, "SYDAFEN.*.json").Single());
        // The document lands directly in the documents staging folder under its file name.
        Assert.Equal("photo", File.ReadAllText(Path.Combine(settings.DocumentsStagingDirectory, "photo.jpg")));
    }

    // The remeasurement comes without a navigation: it gets a copy of the previous visit's, whose navigation has a
    // reference point and a tie point but no integrated plot center.
    [Fact]
    public void ARemeasurementWithoutNavigationGetsAReferencePointAndTiePointOfItsOwn()
    {
        using var program = new BaseStationProgram();
        // Visit 0 is the previous visit and visit 1 is the remeasurement.
        var sample = JObject.Parse(MobileProgram.Sample(true));
        var visits = (JArray)sample["GroundSampleProjects"][0]["SampleSites"][0]["SampleSiteVisits"];
        var navigation = (JObject)visits[0]["SiteNavigation"];
        // The reference point and the tie point point back at the previous visit's navigation
        // through its SiteNavigationGuid.
        navigation["ReferencePoint"] = new JObject { ["ReferencePointGuid"] = Guid.NewGuid(), ["SiteNavigationGuid"] = navigation["SiteNavigationGuid"], ["FeatureToRefPinAzimuth"] = 90 };
        navigation["TiePoint"] = new JObject { ["TiePointGuid"] = Guid.NewGuid(), ["SiteNavigationGuid"] = navigation["SiteNavigationGuid"], ["FeatureToTiePointAzimuth"] = 180 };
        ((JObject)visits[1]).Remove("SiteNavigation");

        // Download returns true when the download succeeds.
        Assert.True(program.Download(sample.ToString()));

        using var repository = ProgramServices.SiteDatabase(Directory.GetFiles(program.Settings.DatabasesDirectory, "SYDAFEN.Site.*").Single());
        var navigations = repository.SelectQuery("SELECT Id FROM SiteNavigation").Select(row => row[0]).ToList();
        // Two navigations are expected: the previous visit's and the copy made for the
        // remeasurement.
        Assert.Equal(2, navigations.Count);
        // Both lists are sorted, because SELECT gives no order. Equal sets mean each navigation,
        // the copy included, has a reference point of its own.
        Assert.Equal(navigations.OrderBy(id => id), repository.SelectQuery("SELECT SiteNavigationId FROM ReferencePoint").Select(row => row[0]).OrderBy(id => id));
        // The same holds for tie points.
        Assert.Equal(navigations.OrderBy(id => id), repository.SelectQuery("SELECT SiteNavigationId FROM TiePoint").Select(row => row[0]).OrderBy(id => id));
    }
}
