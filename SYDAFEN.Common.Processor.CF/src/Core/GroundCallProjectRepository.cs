/*
 * Keeps a list of ground-call projects in memory and stores it as an XML file at the path given by
 * the settings. The constructor loads that file. It then imports a project for each ground-call
 * metadata entry whose project name is missing from the list, saves, and subscribes to metadata
 * changes so that newly added ground-call metadata is imported the same way. Add and Remove share
 * one lock and rewrite the file after each change. Projects reopens the file when Close has
 * cleared the list.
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
		private readonly IDomainProcessor _domainProcessor;
		private readonly IMapper _mapper;
		private readonly ISettings _settings;
		private List<GroundCallProject> _projects;
		private readonly Object _lockObj = new Object();
		/// <summary>
		/// Open compares this path to skip reloading, and Save writes nothing while it is null or
		/// blank.
		/// </summary>
		private String _xmlFilePath;

		public GroundCallProjectRepository(IDomainProcessor domainProcessor, IDomainMetadataRepository domainMetadataRepository, IDbMetadataChange dbMetadataChange, ISettings settings, IMapper mapper)
		{
			_domainProcessor = domainProcessor;
			_settings = settings;
			_mapper = mapper;
			Projects = new List<GroundCallProject>();
			Open(_settings.GroundCallProjectsDatabase);
			// Each check reads Projects, which is a fresh sorted copy, so it matches on project
			// name against the current list.
			domainMetadataRepository.Metadata.Where(metadata => metadata.SitePurpose.IsGroundCall() && Projects.All(project => project.ProjectName != metadata.ProjectName)).Select(metadata => metadata.Path).ForEach(GetAndAdd);
			// Rewrites the file even when nothing was imported, so the file matches what Open
			// loaded.
			Save();

			dbMetadataChange.Subscribe(OnDbMetadataChange);
		}

		/// <summary>
		/// Switches the active repository to the path, maps its site into a project and adds it.
		/// Any exception skips that path without a message.
		/// </summary>
		private void GetAndAdd(String path)
		{
			try
			{
				_domainProcessor.SetActiveRepository(path);
				Add(_mapper.Map<GroundCallProject>(_domainProcessor.Site));
				_domainProcessor.DisconnectAllRepositories();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only Added changes with a ground-call purpose and a project id not yet listed trigger an
		/// import. Every other change type is ignored.
		/// </summary>
		private void OnDbMetadataChange(DbMetadataChangePayload payload)
		{
			if (payload.ChangeType == DbMetadataChangeType.Added && payload.Metadata.SitePurpose.IsGroundCall() && !HasProject(payload.Metadata.ProjectId))
			{
				GetAndAdd(payload.Metadata.Path);
			}
		}

		protected override void OnDisposing()
		{
			Close();
		}

		/// <summary>
		/// An existing project with the same id is replaced, which keeps ids unique. The nested
		/// Remove takes the same lock again, which Monitor allows on one thread.
		/// </summary>
		public void Add(GroundCallProject project)
		{
			lock (_lockObj)
			{
				if (HasProject(project.ProjectId))
				{
					Remove(project.ProjectId);
				}

				_projects.Add(project);
				Save();
			}
		}

		/// <summary>
		/// Saves before clearing, so the in-memory list reaches the file. A later read of Projects
		/// reopens the settings path.
		/// </summary>
		public void Close()
		{
			Save();
			_projects = null;
			_xmlFilePath = null;
		}

		/// <summary>
		/// Builds a site with one visit: number 1, Complete, starting at today's date. The visit
		/// keeps its default id unless siteVisitId is given.
		/// </summary>
		public IEnumerable<String> Create(GroundCallProject groundCallProject, SitePurpose sitePurpose, Int32 siteIdentifier, Guid? siteVisitId)
		{
			var site = _mapper.Map<Site>(groundCallProject);
			site.SiteIdentifier = siteIdentifier;
			var sitevisit = new SiteVisit
			{
				Number = 1,
				Purpose = SiteVisitPurpose.Complete,
				SiteId = site.SampleSiteId,
				SitePurpose = sitePurpose,
				Status = "DWNLD",
				StartDate = DateTime.Now.Date
			};

			if (siteVisitId.HasValue)
			{
				sitevisit.Id = siteVisitId.Value;
			}

			site.SiteVisits.Add(sitevisit);
			return _domainProcessor.SaveDatabases(new[] { site });
		}

		/// <summary>
		/// Returns null when no project has the name, and throws if two do.
		/// </summary>
		public GroundCallProject GetProjectUsingName(String projectName)
		{
			return Projects.SingleOrDefault(project => project.ProjectName == projectName);
		}

		public Boolean HasProject(Guid projectId)
		{
			return Projects.Any(project => project.ProjectId == projectId);
		}

		public Boolean HasProjects
		{
			get { return Projects.Any(); }
		}

		/// <summary>
		/// Opening the path that is already open does nothing, so the file is not reloaded from
		/// disk. A missing file, or XML the serializer rejects with InvalidOperationException,
		/// leaves an empty list; other IO errors propagate.
		/// </summary>
		public void Open(String xmlFilePath)
		{
			if (_xmlFilePath != xmlFilePath)
			{
				Close();
				_xmlFilePath = xmlFilePath;
				var xmlSerializer = new XmlSerializer(typeof (List<GroundCallProject>));
				Projects = new List<GroundCallProject>();

				if (File.Exists(_xmlFilePath))
				{
					try
					{
						using (var fileStream = File.OpenRead(_xmlFilePath))
						{
							Projects = ((IEnumerable<GroundCallProject>) xmlSerializer.Deserialize(fileStream)).ToList();
						}
					}
					catch (InvalidOperationException)
					{
					}
				}
			}
		}

		public IEnumerable<String> ProjectNames
		{
			// Built on each read from a sorted copy of the current list.
			get { return Projects.Select(dm => dm.ProjectName); }
		}

		public List<GroundCallProject> Projects
		{
			get
			{
				if (_projects == null)
				{
					Open(_settings.GroundCallProjectsDatabase);
				}

				// Callers get a copy, so edits to it never reach the stored list; all changes must
				// go through Add and Remove.
				var projects = _projects.OrderBy(project => project.ProjectName).ToList();
				return projects;
			}
			private set { _projects = value; }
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
				// Searches the stored list directly and saves only when a match was removed.
				var groundCallProject = _projects.SingleOrDefault(project => project.ProjectId == projectId);

				if (groundCallProject != null)
				{
					_projects.Remove(groundCallProject);
					Save();
				}
			}
		}

		public void Save()
		{
			if (_projects != null && !_xmlFilePath.IsNullOrWhiteSpace())
			{
				var xmlSerializer = new XmlSerializer(typeof (List<GroundCallProject>));

				using (var streamWriter = new StreamWriter(_xmlFilePath))
				{
					xmlSerializer.Serialize(streamWriter, _projects);
				}
			}
		}
	}
}
