/*
 * Builds a real site database in a temp folder through DomainRepository.ValidateRepository. It
 * saves one site with visit 1, a TD plot and three tree measurements. It then binds a faked
 * IGlobal and a faked IDomainProcessor whose SelectQueryPassThrough forwards to the same
 * repository, so the pagers' queries read the saved rows. The remeasurement test adds a second
 * visit and points the faked IGlobal at both visits.
 */
using System;
using System.IO;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.Map;
using Xunit;

namespace SYDAFEN.Tests.Processor;

/// <summary>The tree list of a visit read through the pager from a site database (SQLite through the SQL CE stand-in).</summary>
public class TreeListPagerTests : IDisposable
{
    private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    private readonly DomainRepository _repository;
    private readonly SiteVisit _visit;
    private readonly PlotMeasurement _plotMeasurement;

    public TreeListPagerTests()
    {
        // Tracked-tree and data mapping registrations come before the mapper and repository are
        // built.
        ProgramServices.RegisterTrackedTree();
        ProgramServices.RegisterDataMappings();
        var config = new ProgramServices.Config();
        config.AppSettings["AppDataPath"] = _folder;
        config.AppSettings["DomainDatabasePassword"] = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("pw"));
        var file = Path.Combine(_folder, "Site.sdf");
        File.WriteAllBytes(file, new byte[0]);
        _repository = new DomainRepository(new Mapper(new EmptyUseDestinationTypeMap()), null, new Settings(new Encryptor(), config), null, null, null, file);
        // Creates the tables in the empty file before anything is saved.
        _repository.ValidateRepository();

        var site = new Site { SiteIdentifier = 12, ProjectName = "North", ProjectStatus = "A" };
        _visit = new SiteVisit { SiteId = site.Id, Number = 1 };
        site.SiteVisits.Add(_visit);
        var plot = new Plot { SiteId = site.Id, Number = 1, Category = PlotCategory.TD };
        site.Plots.Add(plot);
        _plotMeasurement = new PlotMeasurement { SiteId = site.Id, SiteVisitId = _visit.Id, PlotId = plot.Id, MeasurementType = PlotMeasurementType.TM };
        // Trees saved as (number, sector) pairs (5, 2), (1, 1), (2, 1), so the expected order 1,
        // 2, 5 shows that sorting is by sector, then number.
        foreach (var (number, sector) in new[] { (5, 2), (1, 1), (2, 1) })
        {
            var tree = new Tree { PlotId = plot.Id, Number = number };
            plot.Trees.Add(tree);
            var measurement = new TreeMeasurement
            {
                TreeId = tree.Id, PlotId = plot.Id, PlotMeasurementId = _plotMeasurement.Id, SiteVisitId = _visit.Id,
                TreeNumber = number, TaggingSectorNumber = sector, Species = "FD", PlotMeasurementType = PlotMeasurementType.TM,
            };
            measurement.TreeMeasurementId = measurement.Id;
            _plotMeasurement.TreeMeasurements.Add(measurement);
        }
        // The site is saved before the plot measurement, because that row refers to the site,
        // visit and plot rows.
        _repository.Save(site);
        _repository.Save(_plotMeasurement);

        ProgramServices.Bind<IGlobal>(new Fake<IGlobal>().On("get_SiteVisitId", _ => (Guid?)_visit.Id).Object);
        ProgramServices.Bind<IDomainProcessor>(new Fake<IDomainProcessor>()
            .On("SelectQueryPassThrough", args => _repository.SelectQuery((string)args[0])).Object);
    }

    public void Dispose()
    {
        _repository.Dispose();
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void TheSinglePageHoldsTheVisitsTreesInSectorThenNumberOrderAndCountsThem()
    {
        var pager = new SinglePageTreePager(_repository);

        var trees = pager.PersistedTreeDetailVms;

        Assert.Equal(new int?[] { 1, 2, 5 }, trees.Select(t => t.Number));
        Assert.All(trees, t => Assert.Equal(_plotMeasurement.Id, t.PlotMeasurementId));
        Assert.Equal(3, pager.TreeCount);
        Assert.False(pager.NeedToPage);
        // A new tree takes the plot's highest number plus one: gaps are not refilled.
        Assert.Equal(6, pager.NextTreeNumber(_plotMeasurement.Id, trees, 0));
        // An unknown plot measurement owns none of the trees, so numbering starts at 1.
        Assert.Equal(1, pager.NextTreeNumber(Guid.NewGuid(), trees, 0));
    }

    [Fact]
    public void TheRemeasurementPagerListsATreeTaggedInASectorTheLastVisitDidNotHave()
    {
        // Visit 2 remeasures the plot: tree 7, new, is tagged in sector 3; visit 1 had sectors 1 and 2 only.
        // (The pager reads the tree measurements alone.)
        var visit = new SiteVisit { SiteId = _visit.SiteId, Number = 2 };
        // The new visit is saved before the plot measurement that refers to it.
        _repository.Save(visit);
        var plotMeasurement = new PlotMeasurement { SiteId = _visit.SiteId, SiteVisitId = visit.Id, PlotId = _plotMeasurement.PlotId, MeasurementType = PlotMeasurementType.TM };
        var measurement = new TreeMeasurement
        {
            TreeId = Guid.NewGuid(), PlotId = _plotMeasurement.PlotId.Value, PlotMeasurementId = plotMeasurement.Id, SiteVisitId = visit.Id,
            TreeNumber = 7, TaggingSectorNumber = 3, Species = "FD", PlotMeasurementType = PlotMeasurementType.TM,
        };
        measurement.TreeMeasurementId = measurement.Id;
        plotMeasurement.TreeMeasurements.Add(measurement);
        _repository.Save(plotMeasurement);
        var config = new ProgramServices.Config();
        config.AppSettings["TreeListPageSize"] = "10";
        // Binds a page size of 10 through ISettings for the remeasurement pager.
        ProgramServices.Bind<ISettings>(new Settings(new Encryptor(), config));
        // The previous visit resolves to visit 1 and every other sequence to visit 2. The pager
        // can then compare the current visit with the last one.
        ProgramServices.Bind<IGlobal>(new Fake<IGlobal>().On("get_SiteVisitId", _ => (Guid?)visit.Id)
            .On("GetSiteVisitId", args => (SiteVisitSequence)args[0] == SiteVisitSequence.Previous ? _visit.Id : visit.Id).Object);

        var pager = new PspRemeasureTreeListPager(_repository);
        // Initialize runs before PersistedTreeDetailVms is read.
        pager.Initialize();

        Assert.Contains(7, pager.PersistedTreeDetailVms.Select(t => t.Number));
    }
}
