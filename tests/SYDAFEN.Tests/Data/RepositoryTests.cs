/*
 * Each test gets its own random temp folder, set as the app data path, with the databases
 * directory and the lookup file named relative to it. Settings is built from that configuration.
 * EmptySiteDatabase writes a zero-byte file and has ValidateRepository build its tables, and the
 * tests then save domain objects and read them back through the repository. Dispose removes the
 * folder with every database written in it.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.Map;
using Xunit;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Tests.Data;

/// <summary>The site and lookup database jobs of both programs, on SQLite files through the SQL CE stand-in.</summary>
public class RepositoryTests : IDisposable
{
    /// <summary>
    /// A random folder name under the temp path keeps the files of each test instance apart; it is
    /// created at field initialisation, before the constructor body reads it.
    /// </summary>
    readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    readonly Settings _settings;
    readonly IMapper _mapper;

    public RepositoryTests()
    {
        var config = new ProgramServices.Config();
        config.AppSettings["AppDataPath"] = _folder;
        config.AppSettings["DatabasesDirectoryRelativePath"] = "Databases";
        config.AppSettings["LookupDatabaseRelativePath"] = "Lookup.sdf";
        // The configured password is the base64 form of "pw", while the lookup test below opens
        // its connection with "pw" itself; the lookup password reuses the same value.
        config.AppSettings["DomainDatabasePassword"] = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("pw"));
        config.AppSettings["LookupDatabasePassword"] = config.AppSettings["DomainDatabasePassword"];
        _settings = new Settings(new Encryptor(), config);

        // The registrations run before the Mapper is built and before any repository is created.
        ProgramServices.RegisterTracking();
        ProgramServices.RegisterDataMappings();
        _mapper = new Mapper(new EmptyUseDestinationTypeMap());
    }

    /// <summary>
    /// Deletes the folder recursively, so the database files of the test go with it.
    /// </summary>
    public void Dispose() => Directory.Delete(_folder, true);

    DomainRepository EmptySiteDatabase()
    {
        var file = Path.Combine(_folder, Guid.NewGuid() + ".sdf");
        // A new GUID file name gives each call a separate empty database, and ValidateRepository
        // is what must create the tables in it.
        File.WriteAllBytes(file, new byte[0]);
        var repository = new DomainRepository(_mapper, null, _settings, null, null, null, file);
        repository.ValidateRepository();
        return repository;
    }

    [Fact]
    public void ValidateRepositoryCreatesATableForEveryEntity()
    {
        using var repository = EmptySiteDatabase();

        // The expected tables are every type in the entity namespace marked directly with
        // EntityAttribute, compared by name in sorted order.
        var entities = typeof(DomainRepository).Assembly.GetTypes()
            .Where(t => t.Namespace == "SYDAFEN.Common.Data.Entity" && t.IsDefined(typeof(EntityAttribute), false))
            .Select(t => t.Name);
        Assert.Equal(entities.OrderBy(n => n), repository.TypeNames.OrderBy(n => n));
        Assert.Empty(repository.SiteVisits);
    }

    [Fact]
    public void SiteSavedWithItsVisitsReadsBackNewestVisitFirst()
    {
        using var repository = EmptySiteDatabase();
        var site = new DomainData.Site { SiteIdentifier = 4711, EstablishmentYear = 2019, FiscalStartYear = 2020, ProjectName = "North", ProjectStatus = "A" };
        // The visits are added as 1, 3, 2, so reading them back as 3, 2, 1 shows the order comes
        // from a descending sort on Number and not from insertion order.
        foreach (var number in new[] { 1, 3, 2 })
        {
            site.SiteVisits.Add(new DomainData.SiteVisit { SiteId = site.Id, Number = number });
        }

        repository.Save(site);

        Assert.Equal(4711, repository.SiteIdentifier);
        var read = repository.SiteWithSiteVisits;
        Assert.Equal(site.Id, read.Id);
        Assert.Equal("North", read.ProjectName);
        Assert.Equal(new[] { 3, 2, 1 }, repository.SiteVisits.Select(visit => visit.Number));
        // The ids are sorted on both sides because only the set of ids is being checked.
        Assert.Equal(site.SiteVisits.Select(visit => visit.Id).OrderBy(id => id), repository.SiteVisitIds.OrderBy(id => id));
    }

    [Fact]
    public void OpeningTheSiteLoadsEachMeasurementWithTheChildrenOfItsType()
    {
        using var repository = EmptySiteDatabase();
        var site = new DomainData.Site { SiteIdentifier = 1, ProjectName = "North", ProjectStatus = "A" };
        var visit = new DomainData.SiteVisit { SiteId = site.Id, Number = 1 };
        site.SiteVisits.Add(visit);
        site.Plots.Add(new DomainData.Plot { SiteId = site.Id, Number = 1, Category = PlotCategory.TD });
        // The site, visit and plot are saved first; the measurement and its tally are saved
        // afterwards as a separate object that refers to the visit's id.
        repository.Save(site);
        var smallTrees = new DomainData.PlotMeasurement { SiteId = site.Id, SiteVisitId = visit.Id, MeasurementType = PlotMeasurementType.SLTT };
        smallTrees.SmallTreeTallies.Add(new DomainData.SmallTreeTally { PlotMeasurementId = smallTrees.Id, Class = "1", TreeSpecies = "FD", TreeCount = 4 });
        Assert.True(repository.Save(smallTrees));

        var opened = repository.Site(false, true, false);
        var read = opened.SiteVisits.Single().PlotMeasurements.Single();

        Assert.Equal(PlotCategory.TD, opened.Plots.Single().Category);

        Assert.Equal(smallTrees.Id, read.Id);
        Assert.Equal(("FD", 4), read.SmallTreeTallies.Select(tally => (tally.TreeSpecies, tally.TreeCount)).Single());
        Assert.True(repository.HasPlotMeasurementType(PlotMeasurementType.SLTT, visit.Id));
        // No CWD measurement was saved for the visit, so the check must be false.
        Assert.False(repository.HasPlotMeasurementType(PlotMeasurementType.CWD, visit.Id));
    }

    [Fact]
    public void ATiePointKeepsItsGpsDistanceOffsetWhenTheSiteIsSavedAndOpened()
    {
        using var repository = EmptySiteDatabase();
        var site = new DomainData.Site { SiteIdentifier = 1, ProjectName = "North", ProjectStatus = "A" };
        var visit = new DomainData.SiteVisit { SiteId = site.Id, Number = 1 };
        var navigation = new DomainData.SiteNavigation { SiteVisitId = visit.Id };
        navigation.TiePoints.Add(new DomainData.TiePoint { SiteNavigationId = navigation.Id, GpsAzimuthOffset = 90, GpsDistanceOffset = 12.5f });
        visit.SiteNavigations.Add(navigation);
        site.SiteVisits.Add(visit);

        repository.Save(site);

        var read = repository.Site(false, true, false).SiteVisits.Single().SiteNavigations.Single().TiePoints.Single();
        Assert.Equal(90, read.GpsAzimuthOffset);
        // 12.5 is exact in a float, so an exact comparison is valid after the round trip.
        Assert.Equal(12.5f, read.GpsDistanceOffset);
    }

    [Fact]
    public void AVegetativePlotItemReadByItsIdHasItsPlotMeasurementAndSpecies()
    {
        using var repository = EmptySiteDatabase();
        var site = new DomainData.Site { SiteIdentifier = 1, ProjectName = "North", ProjectStatus = "A" };
        var visit = new DomainData.SiteVisit { SiteId = site.Id, Number = 1 };
        site.SiteVisits.Add(visit);
        repository.Save(site);
        var measurement = new DomainData.PlotMeasurement { SiteId = site.Id, SiteVisitId = visit.Id, MeasurementType = PlotMeasurementType.HAM };
        var item = new DomainData.VegetativePlotItem { PlotMeasurementId = measurement.Id, SequenceNumber = 1, Species = "ACERGLA" };
        measurement.VegetativePlotItems.Add(item);
        Assert.True(repository.Save(measurement));

        var read = repository.VegetativePlotItem(item.Id);

        Assert.Equal(measurement.Id, read.PlotMeasurementId);
        Assert.Equal("ACERGLA", read.Species);
    }

    [Fact]
    public void APhotoOpenedWithItsVisitKeepsItsCommentsAndIsNotChanged()
    {
        using var repository = EmptySiteDatabase();
        var site = new DomainData.Site { SiteIdentifier = 1, ProjectName = "North", ProjectStatus = "A" };
        var visit = new DomainData.SiteVisit { SiteId = site.Id, Number = 1 };
        var document = new DomainData.Document { FileName = "north.jpg", Name = "North", Type = "Photo", Uri = "north.jpg" };
        visit.Photos.Add(new DomainData.Photo { SiteVisitId = visit.Id, Document = document, DocumentId = document.Id, Comments = "From the north corner", Type = "G" });
        site.SiteVisits.Add(visit);
        repository.Save(site);

        var read = repository.Site(false, true, false).SiteVisits.Single().Photos.Single();

        Assert.Equal("From the north corner", read.Comments);
        // Loading must not mark the photo as changed.
        Assert.False(read.IsDirty);
    }

    [Fact]
    public void CodesComeFromTheLookupTableInSortOrder()
    {
        using (var connection = new SqlCeConnection($"Data Source={_settings.LookupDatabase};Password=pw"))
        {
            // The empty file is written before Open, which is the point where the connection first
            // touches the file.
            File.WriteAllBytes(_settings.LookupDatabase, new byte[0]);
            connection.Open();
            foreach (var sql in new[]
            {
                "CREATE TABLE TreeClass (Value NVARCHAR(10), Description NVARCHAR(50), HotKey NVARCHAR(1), Sort INT)",
                "INSERT INTO TreeClass VALUES ('3', 'Dead potential', '3', 2)",
                "INSERT INTO TreeClass VALUES ('1', 'Live', '1', 1)",
                "INSERT INTO TreeClass VALUES ('2', 'Dead useless', '2', 2)",
            })
            {
                using var command = new SqlCeCommand(sql, connection);
                command.ExecuteNonQuery();
            }
        }
        // The lookup repository is created after the using block has closed the connection that
        // built the table.
        using var lookups = new LookupRepository(null, null, null, _mapper, null, _settings);

        var codes = lookups.Codes("TreeClass");

        // Sort 1 comes first, then the two Sort 2 rows as "3" before "2", which shows the tie is
        // not broken by Value.
        Assert.Equal(new[] { "1", "3", "2" }, codes.Select(code => code.Value));
        Assert.Equal("Dead potential", codes[1].Description);
        Assert.Equal("3", codes[1].HotKey);
    }
}
