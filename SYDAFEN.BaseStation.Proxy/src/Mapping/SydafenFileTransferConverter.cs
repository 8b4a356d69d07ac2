/*
 * Moves SYDAFEN field data between JSON transfer files and domain `Site` objects.
 * `ToSydafenFileTransfer` groups sites into projects by project id and gathers every crew member
 * into one list. `ToSites` goes the other way: it builds one `Site` per sample site, gives each
 * its own crew copy and derives the expected remeasurement date. When asked, it also registers
 * ground-call projects in the repository. The load and save methods read and write JSON through
 * the injected converter, defaulting to a random file, the staging directory and the configured
 * upload name. The constructor opens the repository, so `ToSites` can add to it later.
 */
using SYDAFEN.BaseStation.DataTransfer.Converter;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.BaseStation.Domain.Model;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Transfer;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SYDAFEN.BaseStation.Proxy.Mapping
{
    public class SydafenFileTransferConverter : ISydafenFileTransferConverter
    {
        private readonly IGroundCallProjectRepository _groundCallProjectRepository;
        private readonly ISydafenJsonConverter _sydafenJsonConverter;
        private readonly IMapper _mapper;
        private readonly IDomainProcessor _processor;
        private readonly ISettings _settings;

        public SydafenFileTransferConverter(IGroundCallProjectRepository groundCallProjectRepository, IMapper mapper,
            IDomainProcessor processor, ISettings settings, string appDirectory)
        {
            _groundCallProjectRepository = groundCallProjectRepository;
            _mapper = mapper;
            _processor = processor;
            _settings = settings;

            _sydafenJsonConverter =
                Injector.Resolve<ISydafenJsonConverter>(Injector.IsParameter(appDirectory, "appDirectory"));

            _groundCallProjectRepository.Open(_settings.GroundCallProjectsDatabase);
        }

        public string JsonStagingDirectory => _settings.JsonStagingDirectory;

        /// <summary>
        /// Picks one path at random from the files returned for the JSON file filter setting, which
        /// is passed as the directory argument. The `Random` is seeded from a new Guid hash so
        /// calls close together get different seeds. With no files, `Next(0, 0)` returns 0 and the
        /// index is out of range, so an exception is thrown.
        /// </summary>
        private string RandomJsonFile
        {
            get
            {
                var files = Directory.GetFiles(_settings.JsonFileFilter);
                var randomIndex = new Random(Guid.NewGuid().GetHashCode()).Next(0, files.Length);

                return files[randomIndex];
            }
        }

        /// <summary>
        /// Lists one entry per sample site across every `*.json` file directly in the directory. A
        /// project with no sites gets a single placeholder entry instead, marked as a ground-call
        /// download with a null site identifier.
        /// </summary>
        public IEnumerable<TransferableSite> SydafenFileSites(string directory)
        {
            var paths = Directory.GetFiles(directory, "*.json");
            var transferableSites = new List<TransferableSite>();

            paths.ForEach(path =>
            {
                LoadSydafenFileTransfer(path).GroundSampleProjects.ForEach(project =>
                {
                    if (project.SampleSites != null && project.SampleSites.Any())
                    {
                        project.SampleSites.ForEach(site =>
                        {
                            // Purpose and status shown for a site come only from its last visit,
                            // so earlier visits are not listed.
                            var lastVisit = site.LastVisit();

                            transferableSites.Add(new TransferableSite
                            {
                                Path = path,
                                Project = project.ProjectName,
                                SiteIdentifier = site.SiteIdentifier,
                                SitePurposeName =
                                    lastVisit.SampleSitePurposeTypeCode,
                                SiteVisitPurpose = lastVisit.SiteEventPurposeCode.ToSiteVisitPurpose().ToString(),
                                SiteVisitStatus = lastVisit.SampleSiteVisitStatusCode
                            });
                        });
                    }
                    else
                    {
                        transferableSites.Add(new TransferableSite
                        {
                            Path = path,
                            Project = project.ProjectName,
                            SiteIdentifier = null,
                            SitePurposeCategory = SitePurposeCategory.GroundCall.ToString(),
                            SiteVisitPurpose = SiteVisitPurpose.Download.ToString(),
                            SiteVisitStatus = "DWNLD"
                        });
                    }
                });
            });

            // Duplicates are removed by `TransferableSiteComparer` before sorting by project, then
            // site, then visit purpose. Within a project a placeholder's null identifier sorts
            // ahead of real ones. The query is deferred and runs when the caller enumerates it.
            return transferableSites
                .Distinct(new TransferableSiteComparer())
                .OrderBy(ts => ts.Project)
                .ThenBy(ts => ts.SiteIdentifier)
                .ThenBy(ts => ts.SiteVisitPurpose);
        }

        public string SydafenFileTransferDtoAllJson(SydafenFileTransfer sydafenFileTransfer)
        {
            return _sydafenJsonConverter.ToAllJson(sydafenFileTransfer);
        }

        public string SydafenFileTransferDtoJson(SydafenFileTransfer sydafenFileTransfer, bool exporting)
        {
            return _sydafenJsonConverter.ToJson(sydafenFileTransfer, exporting);
        }

        /// <summary>
        /// Passing no path reads a randomly chosen file from `RandomJsonFile`.
        /// </summary>
        public SydafenFileTransfer LoadSydafenFileTransfer(string filePath = null)
        {
            filePath = filePath ?? RandomJsonFile;

            var fileText = File.ReadAllText(filePath);
            return _sydafenJsonConverter.FromJson(fileText);
        }

        /// <summary>
        /// Always writes to the upload name, overwriting any earlier upload in that directory;
        /// `CreateDirectory` does nothing if the directory already exists.
        /// </summary>
        public string SaveAllSydafenFileTransfer(SydafenFileTransfer ismFileTransfer, string directoryPath = null)
        {
            directoryPath = directoryPath ?? JsonStagingDirectory;

            Directory.CreateDirectory(directoryPath);

            var json = SydafenFileTransferDtoAllJson(ismFileTransfer);
            var path = Path.Combine(directoryPath, _settings.JsonUploadName);
            File.WriteAllText(path, json);

            return path;
        }

        public string SaveSydafenFileTransfer(SydafenFileTransfer ismFileTransfer, string directoryPath = null,
            string filePath = null)
        {
            directoryPath = directoryPath ?? JsonStagingDirectory;

            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            // The `exporting` flag is set to true for every save through this method.
            var json = SydafenFileTransferDtoJson(ismFileTransfer, true);

            if (filePath == null)
            {
                filePath = _settings.JsonUploadName;
            }

            var path = Path.Combine(directoryPath, filePath);
            File.WriteAllText(path, json);

            return path;
        }

        public IEnumerable<string> SaveSites(IEnumerable<Site> sites, TransferProgress progress = null)
        {
            var paths = _processor.SaveDatabases(sites, progress);

            return paths;
        }

        /// <summary>
        /// Crew members from all sites are flattened and de-duplicated with their own equality
        /// before mapping. Projects are then built by matching each site's `ProjectId` to an
        /// existing project GUID. For example, two sites in project A and one in project B give two
        /// projects, A holding two sample sites.
        /// </summary>
        public SydafenFileTransfer ToSydafenFileTransfer(IEnumerable<Site> sites)
        {
            var sydafenFileTransfer = new SydafenFileTransfer
            {
                GroundSampleHumanResources =
                    _mapper.Map<ICollection<GroundSampleHumanRsrce>>(
                        sites.SelectMany(ps => ps.CrewMembers).Distinct().ToList()),
                GroundSampleProjects = new List<GroundSampleProject>()
            };

            sites.ForEach(site =>
            {
                // convert Project
                var groundSampleProject =
                    sydafenFileTransfer.GroundSampleProjects.SingleOrDefault(gsp =>
                        gsp.GroundSampleProjectGuid == site.ProjectId);

                // The first site seen for a project creates it from that site's mapping. Later
                // sites only add sample sites, so each GUID appears once and `SingleOrDefault`
                // finds at most one.
                if (groundSampleProject == null)
                {
                    groundSampleProject = _mapper.Map<GroundSampleProject>(site);
                    sydafenFileTransfer.GroundSampleProjects.Add(groundSampleProject);
                }

                // convert site
                var sampleSite = _mapper.Map<SampleSite>(site);
                // Each visit is stamped with the GUID of the project it is stored under, so visits
                // match their parent project.
                sampleSite.SampleSiteVisits.ForEach(visit =>
                {
                    visit.GroundSampleProjectGuid = groundSampleProject.GroundSampleProjectGuid;
                });

                groundSampleProject.SampleSites.Add(sampleSite);
            });

            return sydafenFileTransfer;
        }

        /// <summary>
        /// Each sample site becomes its own `Site`, mapped first from its project and then overlaid
        /// with the sample site's values. Projects whose `SampleSites` is null contribute no sites.
        /// </summary>
        public IEnumerable<Site> ToSites(SydafenFileTransfer sydafenFileTransfer, bool addGroundCallProjectsToRepository)
        {
            var sites = new List<Site>();

            // This mapped collection is used only for the presence check; each site maps its own
            // copy below.
            var crewMem = _mapper.Map<IIdSelfTrackingCollection<CrewMember>>(sydafenFileTransfer.GroundSampleHumanResources);
            if ((crewMem == null) || (!crewMem.Any()))
            {
                Msg.Error("This download does not have any crew members.  Crew members must be provided.");
            }

            sydafenFileTransfer.GroundSampleProjects.Where(gsp => gsp.SampleSites != null).ForEach(gsp =>
                {
                    gsp.SampleSites.ForEach(sampleSite =>
                    {
                        // convert
                        var site = _mapper.Map<Site>(gsp);

                        // Every site gets its own copy of the crew members, each stamped with
                        // that site's id.
                        site.CrewMembers = _mapper.Map<IIdSelfTrackingCollection<CrewMember>>(sydafenFileTransfer.GroundSampleHumanResources);
                        site.CrewMembers.ForEach(cm => cm.SiteId = site.Id);
                        _mapper.Map(sampleSite, site);
                        // Called after all mapping above, while the expected remeasurement date
                        // below is set after it.
                        site.ResetTracking();

                        // get expected remeasurement date
                        var siteVisit = site.SiteVisits.LastVisit();
                        if (siteVisit != null)
                        {
                            if (siteVisit.EndDate != null)
                            {
                                if (site.MeasurementInterval != null)
                                {
                                    site.ExpectedRemeasurementDate =
                                    siteVisit.EndDate.Value.AddYears(site.MeasurementInterval.Value);
                                }
                            }
                        }

                        sites.Add(site);
                    });
                });

            // load ground call projects
            if (addGroundCallProjectsToRepository)
            {
                // One crew list is mapped once and the same list instance is assigned to every
                // ground-call project added below.
                var crewMembers = _mapper.Map<List<GroundCallCrewMember>>(sydafenFileTransfer.GroundSampleHumanResources);
                // A project qualifies when it has no sites, or when its first site's last-visit
                // purpose code parses to a ground-call `SitePurpose`. The parse is case-sensitive
                // and throws on a code that is not an enum name. `Distinct` uses the projects' own
                // equality.
                sydafenFileTransfer.GroundSampleProjects.Distinct()
                    .Where(gsp => gsp.SampleSites == null || !gsp.SampleSites.Any() ||
                                  ((SitePurpose)Enum.Parse(typeof(SitePurpose),
                                      gsp.SampleSites.First().LastVisit().SampleSitePurposeTypeCode, false))
                                      .IsGroundCall()).ForEach(gcp =>
                    {
                        var groundCallProject = _mapper.Map<GroundCallProject>(gcp);
                        groundCallProject.CrewMembers = crewMembers;
                        _groundCallProjectRepository.Add(groundCallProject);
                    });
            }

            return sites;
        }
    }
}
