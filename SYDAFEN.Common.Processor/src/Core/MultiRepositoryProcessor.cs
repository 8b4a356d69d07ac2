/*
 * Keeps a registry of per-site-visit database files found by a directory watcher, and holds one of
 * them open as the active repository that saves and deletes go to. Files are registered through
 * AddRepository, which reads each file's identifier through the derived GetIdentifier, records
 * metadata and publishes a change event. Files are dropped through RemoveRepository, and both
 * methods are also wired to the watcher's events. _Identifiers, _Repositories and the active
 * repository fields are shared state, and SetRepository is where the active repository is disposed
 * and reopened. Most operations close the active repository first and reopen it afterwards. Backup
 * copies the active file into the backup directory, and a file that fails to open is replaced by
 * its backup copy and retried once.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.Announcer;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Files;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Map;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Core
{
	/// <summary>
	/// TIRepository is the type resolved for every file; derived classes supply how an identifier
	/// is read from a file or built from a site visit.
	/// </summary>
	public abstract class MultiRepositoryProcessor<TIRepository> : Utility.BaseClass.Disposable, IMultiRepositoryProcessor<TIRepository>
		where TIRepository : class, IDomainRepository
	{
		protected readonly IDataGlobal _DataGlobal;
		protected readonly IDatabaseDirectoryWatcher _DirectoryWatcher;
		protected readonly IDomainMetadataRepository _DomainMetadataRepository;
		protected readonly IGlobal _Global;
		/// <summary>
		/// Holds at most one identifier per site-visit id, because AddRepository skips ids already
		/// present.
		/// </summary>
		protected readonly ICollection<RepositoryIdentifier> _Identifiers;
		protected readonly IMapper _Mapper;
		/// <summary>
		/// Maps site-visit id to database path; SetRepository and GetRepository throw for an id
		/// missing here.
		/// </summary>
		protected readonly IDictionary<Guid, string> _Repositories;
		protected readonly IRepositoryChangeEvent _RepositoryChangeEvent;
		protected readonly ISettings _Settings;
		protected readonly IAnnouncer _TownCrier;
		private readonly ISiteVisitChanged _siteVisitChanged;
		protected readonly ValidationManager _validationManager;

		/// <summary>
		/// The open active repository, or null when none is active or the file could not be opened.
		/// </summary>
		protected TIRepository _ActiveRepository;
		/// <summary>
		/// Set by SetRepository before opening, so it can be non-null while _ActiveRepository is
		/// null.
		/// </summary>
		protected Guid? _ActiveRepositoryId;

		protected MultiRepositoryProcessor(IDatabaseDirectoryWatcher directoryWatcher,
										   IRepositoryChangeEvent repositoryChangeEvent,
										   ISiteVisitChanged siteVisitChanged,
										   IDataGlobal dataGlobal,
										   IGlobal global,
										   ISettings settings,
										   ValidationManager validationManager,
										   IMapper mapper,
										   IAnnouncer townCrier,
										   IDomainMetadataRepository domainMetadataRepository)
		{
			_DirectoryWatcher = directoryWatcher;
			// Watcher events drive registration: a new file is added and a vanished one is
			// removed.
			_DirectoryWatcher.Added += (sender, args) => AddRepository(args.Path);
			_DirectoryWatcher.Removed += (sender, args) => RemoveRepository(args.Path);
			_RepositoryChangeEvent = repositoryChangeEvent;
			_Identifiers = new List<RepositoryIdentifier>();
			_Repositories = new Dictionary<Guid, string>();
			_siteVisitChanged = siteVisitChanged;
			_DataGlobal = dataGlobal;
			_Global = global;
			_Settings = settings;
			_siteVisitChanged.Subscribe(OnSiteVisitChanged, int.MinValue);
			_validationManager = validationManager;
			_Mapper = mapper;
			_TownCrier = townCrier;
			_DomainMetadataRepository = domainMetadataRepository;

			// Runs last because it uses every field above; overrides of CreateRepository and
			// GetIdentifier run here, before any derived constructor body.
			LoadRepositories();
		}

		private void AddRepository(RepositoryIdentifier identifier, string path)
		{
			if (!_Identifiers.Any(id => id.HasIdentifier(identifier.SiteVisitId)))
				_Identifiers.Add(identifier);
			// An id already mapped ends the call here, with no metadata, reopening or event.
			if (!_Repositories.ContainsKey(identifier.SiteVisitId))
			{
				_Repositories.Add(identifier.SiteVisitId, path);
				// Any open repository is closed before a new file is opened to read its status,
				// and reopened afterwards.
				Guid? previousActiveId = _ActiveRepositoryId;
				// Given null, either SetActiveRepository overload ends in SetRepository(null),
				// disposing the active repository without a backup copy.
				DisconnectAllRepositories();
				if (!_DomainMetadataRepository.HasPath(path))
				{
					// A throwaway connection used only to read the status; it is disposed below
					// and never becomes active.
					var repository = CreateRepository<IDomainRepository>(path);

					var metadata = _Mapper.Map<DomainMetadata>(identifier);
					SiteVisit siteVisit = repository.SiteVisits.SingleOrDefault(sv => sv.Id == metadata.SiteVisitId);

					// A file with no site visit matching the identifier is recorded as DRAFT.
					metadata.SiteVisitStatus = siteVisit != null ? siteVisit.Status : "DRAFT";

					_DomainMetadataRepository.Add(metadata);
					repository.Dispose();
				}
				// Reopens whatever was active before, or leaves none active if nothing was.
				SetRepository(previousActiveId);
				// The payload carries no identifier, so OnRepositoryChange reads it from the file.
				_RepositoryChangeEvent.Publish(new RepositoryChangePayload(path, RepositoryChangeType.Added, null));
			}
		}

		protected virtual TIRepository CreateRepository<TRepository>(string path)
			where TRepository : IDomainRepository
		{
			// The type argument is ignored: the repository is always resolved as TIRepository,
			// starting at attempt 0.
			return InnerCreateRepository<TIRepository>(path, connectAttempt: 0);
		}

		/// <remarks>
		/// If loading fails, the backup copy is restored and loaded instead
		/// </remarks>
		private TIRepository InnerCreateRepository<TRepository>(string path, int connectAttempt)
			where TRepository : IDomainRepository
		{
			TIRepository repository = default(TIRepository);

			try
			{
				// The injector receives path as the parameter named databasePath.
				repository = Injector.Resolve<TIRepository>(Injector.IsParameter(path, "databasePath"));

				if (repository != null && connectAttempt != 0)
				{
					Log.Error($"Database required recovery: {(connectAttempt == 2 ? "All corrupt data was removed." : connectAttempt == 1 ? "All possible data was recovered." : "Backup copy loaded - all changes lost.")}");
				}
			}
			catch
			{
				// On any failure, an existing backup copy replaces the file and resolution is
				// retried once. A second failure propagates, and with no backup the method returns
				// null.
				if (RecoverFromBackup(path))
				{
					repository = Injector.Resolve<TIRepository>(Injector.IsParameter(path, "databasePath"));
				}
			}

			return repository;
		}

		protected override void OnDisposing()
		{
			// Subscriptions are dropped first so no event can reopen a repository after the final
			// disconnect.
			_siteVisitChanged.Unsubscribe();
			_RepositoryChangeEvent.Unsubscribe();
			_DirectoryWatcher.Dispose();
			DisconnectAllRepositories();
		}

		public virtual void OnRepositoryChange(RepositoryChangePayload payload)
		{
			if (payload.RepositoryIdentifier == null && File.Exists(payload.Path)) 
				payload.RepositoryIdentifier = GetIdentifier(payload.Path);

			var metadata = _Mapper.Map<DomainMetadata>(payload.RepositoryIdentifier);
			switch (payload.ChangeType)
			{
				case RepositoryChangeType.Added:
					// save all in repository then release repository
					if (metadata.SiteVisitStatus == null)
					{
						// This makes the file active, and the string overload first backs up the
						// previously active file. Single throws unless exactly one site visit has
						// that id.
						SetActiveRepository(metadata.Path);
						metadata.SiteVisitStatus = _ActiveRepository.SiteVisits.Single(sv => sv.Id == metadata.SiteVisitId).Status;
						// No repository is active afterwards, even one that was active before this
						// call.
						DisconnectAllRepositories();
					}
					_DomainMetadataRepository.Add(metadata);
					break;

				case RepositoryChangeType.Removed:
					// Lookup is by path, so a path without metadata is ignored.
					DomainMetadata deleted = _DomainMetadataRepository.GetMetadataUsingPath(payload.Path);
					if (deleted != null)
						_DomainMetadataRepository.Remove(deleted);
					break;
			}
		}

		private void OnSiteVisitChanged(Guid? siteVisitId)
		{
			SetActiveRepository(siteVisitId);
		}

		private bool RecoverFromBackup(string databasePath)
		{
			// The backup keeps the same file name: for x.sdf it is x.sdf in the backup directory.
			string backupDatabasePath = Path.Combine(_Settings.DatabaseBackupDirectory, Path.GetFileName(databasePath));
			bool backupExists = File.Exists(backupDatabasePath);
			if (backupExists)
			{
				// When no backup exists, this returns false without touching the file.
				File.Copy(backupDatabasePath, databasePath, overwrite: true);
			}
			return backupExists;
		}

		public void RemoveRepository(string path)
		{
			// Exact string match on Path, unlike HasPath elsewhere; SingleOrDefault throws if two
			// identifiers share the path.
			RepositoryIdentifier identifier = _Identifiers.SingleOrDefault(id => id.Path == path);

			if (identifier != null)
			{
				// Published before the identifier is dropped, so handlers still find it
				// registered. An active repository on this path stays open.
				_RepositoryChangeEvent.Publish(new RepositoryChangePayload(path, RepositoryChangeType.Removed, identifier));
				_Identifiers.Remove(identifier);

				_DomainMetadataRepository.Remove(path);

				Guid siteVisitId = identifier.SiteVisitId;

				_Repositories.Remove(siteVisitId);
			}
		}

		private TIRepository SetRepository(Guid? siteVisitId)
		{
			_ActiveRepositoryId = siteVisitId;

			if (_ActiveRepository != null)
			{
				// Every call disposes the current repository, even when the same id is requested,
				// so the file is reopened each time.
				_ActiveRepository.Dispose();
				_ActiveRepository = default(TIRepository);
				GC.Collect();
			}

			if (_ActiveRepositoryId != null)
				_ActiveRepository = CreateRepository<TIRepository>(_Repositories[(Guid)_ActiveRepositoryId]);


			return _ActiveRepository;
		}

		public Guid? ActiveSiteVisitId { get { return _ActiveRepositoryId; } }

		/// <summary>
		/// Add a repository if it isn't already present
		/// </summary>
		public void AddRepository(string path)
		{
			// Reading the file's identifier may close the open repository as well; it is reopened
			// at the end.
			Guid? previousActiveId = _ActiveRepositoryId;
			try
			{
				RepositoryIdentifier identifier = GetIdentifier(path);
				AddRepository(identifier, path);
			}
			catch (Exception)
			{
				Log.Debug("Cannot fetch site info for " + path);
				// Rethrown after logging; LoadRepositories skips the file and goes on with the
				// others.
				throw;
			}
			finally
			{
				// Needed mainly on the exception path, since the inner AddRepository already
				// restores the previous repository on success.
				if (_ActiveRepositoryId != previousActiveId)
					SetRepository(previousActiveId);
			}
		}

		public void AddRepository(string path, SiteVisit siteVisit, DomainMetadata domainMetadata)
		{
			// The identifier comes from the given objects instead of the file, and there is no
			// restore step if an exception escapes.
			RepositoryIdentifier identifier = GetIdentifier(path, siteVisit, domainMetadata);
			AddRepository(identifier, path);

		}

		/// <summary>
		/// Backup the active repository over the backup copy, then connect to the repository specified by the ID
		/// </summary>
		public void Backup(Guid? repositoryId)
		{
			// A null target copies nothing, even while a repository is active.
			if (repositoryId != null && _ActiveRepository != null)
			{
				// The file copied is the one active now, which need not be the one reconnected:
				// with A active, Backup(B) copies A, then opens B.
				string databasePath = _ActiveRepository.DatabasePath;

				SetRepository(null);	// disconnect from repo so it's not locked active

				string backupDatabasePath = Path.Combine(_Settings.DatabaseBackupDirectory, Path.GetFileName(databasePath));
				// The backup is always overwritten, as an edit may leave the file size unchanged.
				File.Copy(databasePath, backupDatabasePath, true);

				SetRepository(repositoryId);	// reconnect
			}
		}

		public IEnumerable<string> DatabasePaths
		{
			// A live view of the dictionary's values, so it reflects later adds and removes.
			get { return _Repositories.Values; }
		}

		public bool Delete(ISelfTracking selfTracking)
		{
			// This and each Save method below forward to the active repository and need one to be
			// active.
			return _ActiveRepository.Delete(selfTracking);
		}

		public void DeleteDatabase(string path, bool deleteBackups)
		{
			// disconnect
			SetActiveRepository(null, backup: true);	// in case deleting active, save backup in case restore

			RemoveRepository(path);

			File.Delete(path);

			if (deleteBackups)
			{
				File.Delete(Path.Combine(_Settings.DatabaseBackupDirectory, Path.GetFileName(path)));

				// The base name is escaped in the pattern, so dots in it match only dots.
				string noExt = Path.GetFileNameWithoutExtension(path);
				// Only this database's pre-merge backups are deleted: its base name, then the time
				// of the merge, as the handheld merge names them.
				Directory.GetFiles(_Settings.PreMergeDatabaseBackupDirectory).Where(f => Regex.IsMatch(Path.GetFileName(f), "^" + Regex.Escape(noExt) + @"\.\d{4}-\d\d-\d\d \d\d\.\d\d\.\d\dZ\.sdf$")).ForEach(File.Delete);
			}
		}

		public void DisconnectAllRepositories()
		{
			SetActiveRepository(null);
		}

		/// <summary>
		/// Get the repository from the siteVisitId. Must dispose after use
		/// </summary>
		public TIRepository GetRepository(Guid id)
		{
			// Opens a new connection separate from the active one, owned by the caller; unknown
			// ids throw.
			return CreateRepository<TIRepository>(_Repositories[id]);
		}

		public bool HasSites
		{
			get { return _Repositories.Any(); }
		}

		public RepositoryIdentifier Identifier(string path)
		{
			// A registered identifier is preferred; otherwise one is read from an existing file
			// without being registered, and a missing file gives null.
			RepositoryIdentifier identifier = _Identifiers.SingleOrDefault((RepositoryIdentifier id) => id.HasPath(path));
			if (identifier == null && File.Exists(path))
				identifier = GetIdentifier(path);

			return identifier;
		}

		protected abstract RepositoryIdentifier GetIdentifier(string databasePath);

		protected abstract RepositoryIdentifier GetIdentifier(string databasePath, SiteVisit siteVisit, DomainMetadata domainMetadata);

		/// <summary>
		/// Load the repositories from the watched directory. Calls AddRepository for each file found
		/// </summary>
		public void LoadRepositories()
		{
			// An exception from one file is swallowed, so the remaining files still load.
			_DirectoryWatcher.CurrentFiles.ForEach(path => { try { AddRepository(path); } catch { } });
		}

		public bool Save(ISelfTracking selfTracking)
		{
			return _ActiveRepository.Save(selfTracking);
		}

		public bool Save<T>(ISelfTrackingCollection<T> selfTrackingCollection)
			where T : ISelfTracking
		{
			return _ActiveRepository.Save(selfTrackingCollection);
		}

		public bool SaveNoReset(ISelfTracking selfTracking)
		{
			return _ActiveRepository.SaveNoReset(selfTracking);
		}

		public bool SaveNoReset<T>(ISelfTrackingCollection<T> selfTrackingCollection)
			where T : ISelfTracking
		{
			return _ActiveRepository.SaveNoReset(selfTrackingCollection);
		}

		public bool SaveResetOnlyMe(ISelfTracking selfTracking)
		{
			return _ActiveRepository.SaveResetOnlyMe(selfTracking);
		}

		public bool SaveResetOnlyMe<T>(ISelfTrackingCollection<T> selfTrackingCollection)
			where T : ISelfTracking
		{
			return _ActiveRepository.SaveResetOnlyMe(selfTrackingCollection);
		}

		public void SetActiveRepository(string path, bool backup = true)
		{
			// An empty or missing path means no repository; an existing file needs exactly one
			// matching identifier or Single throws.
			Guid? siteVisitId = !string.IsNullOrEmpty(path) && File.Exists(path)
									? (Guid?)_Identifiers.Single(identifier => identifier.HasPath(path)).SiteVisitId
									: null;

			if (backup)
				Backup(siteVisitId);

			SetRepository(siteVisitId);
		}

		public void SetActiveRepository(Guid? siteVisitId)
		{
			// An id with no database in the folder leaves no repository active.
			siteVisitId = siteVisitId != null
							? _Identifiers.SingleOrDefault(identifier => identifier.HasIdentifier((Guid)siteVisitId))?.SiteVisitId
							: (Guid?)null;

			// The target is opened before Backup, so the file copied is the target's own, unlike
			// the string overload, which copies the previously active one.
			SetRepository(siteVisitId);
			if (siteVisitId != null)
				Backup(siteVisitId);
		}
	}
}
