/*
 * Keeps an XML-backed list of ground call projects in step with the domain's metadata.
 * Construction loads the list from the file named in settings, then opens each ground call
 * database whose project name is not yet listed, maps its site to a project and adds it. Only
 * after that does it subscribe to metadata changes, which are checked by project id. Every Add and
 * every Remove that finds its project rewrites the whole file, and Close saves before dropping the
 * list and path; reading Projects after Close reopens the settings file. Create turns a project
 * into a new site with an establishment visit and saves it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.Core
{
    public class GroundCallProjectRepository : Disposable, IGroundCallProjectRepository
    {
        #region Fields

        private readonly IDomainProcessor _domainProcessor;
        private readonly IMapper _mapper;
        /// <summary>
        /// Guards Add and both Remove overloads; Remove(Guid) is also called from inside Add while
        /// the lock is held, which works because a thread may re-enter a lock it already owns.
        /// </summary>
        private readonly object _lockObj = new object();
        private readonly ISettings _settings;
        /// <summary>
        /// Null after Close; the Projects getter reloads it on demand.
        /// </summary>
        private List<GroundCallProject> _projects;
        private string _xmlFilePath;

        #endregion


        #region Constructor

        public GroundCallProjectRepository(IDomainProcessor domainProcessor
                                         , IDomainMetadataRepository domainMetadataRepository
                                         , IDbMetadataChange dbMetadataChange
                                         , ISettings settings
                                         , IMapper mapper)
        {
            _domainProcessor = domainProcessor;
            _settings = settings;
            _mapper = mapper;

            Projects = new List<GroundCallProject>();

            // _xmlFilePath is still null here, so Open cannot take its early return and loads from
            // the settings path.
            Open(_settings.GroundCallProjectsDatabase);

            (from metadata in domainMetadataRepository.Metadata
                where metadata.SitePurpose.IsGroundCall()
                      && Projects.All(project => project.ProjectName != metadata.ProjectName)
                select metadata.Path).ForEach(GetAndAdd);

            // Writes the file even when no database was added, since Save only needs a list and a
            // path.
            Save();

            // The handler is registered only after the initial merge, so it never runs during it.
            dbMetadataChange.Subscribe(OnDbMetadataChange);
        }

        #endregion


        #region Methods

        private void GetAndAdd(string path)
        {
            // Any exception is swallowed, so a database that fails to open or map is skipped and
            // the constructor's loop moves on to the next path.
            try
            {
                _domainProcessor.SetActiveRepository(path, true);

                // Site is read after the call above has made this path's repository active.
                Add(_mapper.Map<GroundCallProject>(_domainProcessor.Site));

                _domainProcessor.DisconnectAllRepositories();
            }
            catch
            {
                // Do Nothing
            }
        }

        private void OnDbMetadataChange(DbMetadataChangePayload payload)
        {
            // Unlike the constructor, which skips by project name, this check skips by project id.
            if (payload.ChangeType == DbMetadataChangeType.Added
                && payload.Metadata.SitePurpose.IsGroundCall()
                && !HasProject(payload.Metadata.ProjectId))
            {
                GetAndAdd(payload.Metadata.Path);
            }
        }

        protected override void OnDisposing()
        {
            // Disposal saves through Close before releasing the list.
            Close();
        }

        #endregion


        #region Implementation of IGroundCallProjectRepository

        public void Add(GroundCallProject project)
        {
            lock (_lockObj)
            {
                // An entry with the same ProjectId is replaced rather than duplicated; in that
                // case the file is written twice, once by Remove and once below.
                if (HasProject(project.ProjectId))
                {
                    Remove(project.ProjectId);
                }

                _projects.Add(project);
                Save();
            }
        }

        public void Close()
        {
            Save();

            _projects = null;
            // Clearing the path means a later Open of the same file reloads it instead of
            // returning early.
            _xmlFilePath = null;
        }

        public IEnumerable<string> Create(GroundCallProject groundCallProject, SitePurpose sitePurpose, int siteIdentifier, Guid? siteVisitId = null)
        {
            // Only the new site is saved; the project list is left unchanged.
            var site = _mapper.Map<Site>(groundCallProject);
            site.SiteIdentifier = siteIdentifier;

            // The site's first visit, number 1 with purpose Establishment, is dated today with the
            // time part cut to midnight.
            var siteVisit = new SiteVisit
                            {
                                Number = 1
                              , Purpose = SiteVisitPurpose.Establishment
                              , SiteId = site.SampleSiteId
                              , SitePurpose = sitePurpose
                              , Status = "DWNLD"
                              , StartDate = DateTime.Now.Date
                              , SiteAccessCodes = string.Empty
                              , SiteAccessIssueCodes = string.Empty
                            };

            // Without an id the visit keeps the Id that SiteVisit gives it by default.
            if (siteVisitId != null)
            {
                siteVisit.Id = siteVisitId.Value;
            }

            site.SiteVisits.Add(siteVisit);

            return _domainProcessor.SaveDatabases(new[] { site });
        }

        public GroundCallProject GetProjectUsingName(string projectName)
        {
            // Returns null when no name matches; SingleOrDefault throws InvalidOperationException
            // if two projects share the name.
            return Projects.SingleOrDefault(project => project.ProjectName == projectName);
        }

        public bool HasProject(Guid projectId)
        {
            return Projects.Any(project => project.ProjectId == projectId);
        }

        public bool HasProjects => Projects.Any();

        public void Open(string xmlFilePath)
        {
            // Asking for the current path again returns without reloading from disk.
            if (_xmlFilePath == xmlFilePath) return;

            // The previous list is saved to its own file before the new path replaces it.
            Close();

            _xmlFilePath = xmlFilePath;

            var xmlSerializer = new XmlSerializer(typeof(List<GroundCallProject>));
            // A missing or malformed file leaves the list empty instead of throwing.
            Projects = new List<GroundCallProject>();
            if (File.Exists(_xmlFilePath))
            {
                try
                {
                    using (var fileStream = File.OpenRead(_xmlFilePath))
                    {
                        // XmlSerializer reports malformed content as InvalidOperationException,
                        // which the catch below absorbs; other errors, such as I/O failures, still
                        // propagate.
                        Projects = ((List<GroundCallProject>)xmlSerializer.Deserialize(fileStream)).ToList();
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// The names are read on each call from a sorted copy of the current list.
        /// </summary>
        public IEnumerable<string> ProjectNames => Projects.Select(dm => dm.ProjectName);

        public List<GroundCallProject> Projects
        {
            get
            {
                if (_projects == null)
                {
                    Open(_settings.GroundCallProjectsDatabase);
                }

                // Each read returns a new list sorted by ProjectName, so callers that change it
                // leave the stored list untouched, and members such as HasProject pay for a copy
                // and sort on every call.
                return _projects.OrderBy(project => project.ProjectName).ToList();
            }
            private set => _projects = value;
        }

        public void Remove(GroundCallProject project)
        {
            lock (_lockObj)
            {
                if (project != null)
                {
                    Remove(project.ProjectId);
                }
            }
        }

        public void Remove(Guid projectId)
        {
            lock (_lockObj)
            {
                // SingleOrDefault throws if two entries share the id; an unknown id returns
                // without saving.
                var groundCallProject = _projects.SingleOrDefault(project => project.ProjectId == projectId);

                if (groundCallProject == null) return;

                _projects.Remove(groundCallProject);
                Save();
            }
        }

        public void Save()
        {
            if (_projects == null || _xmlFilePath.IsNullOrWhiteSpace()) return;

            var xmlSerializer = new XmlSerializer(typeof(List<GroundCallProject>));
            // StreamWriter creates or truncates the file, so the whole list is rewritten on every
            // save.
            using (var writer = new StreamWriter(_xmlFilePath))
            {
                xmlSerializer.Serialize(writer, _projects);
            }
        }

        #endregion
    }
}
