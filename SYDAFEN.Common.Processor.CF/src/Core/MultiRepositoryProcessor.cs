/*
 * Tracks the database files reported by a directory watcher, keyed by site visit id, and keeps one
 * of them open as the active repository that the save and delete calls go to. The watcher's Added
 * and Removed events feed AddRepository and RemoveRepository, and site-visit-changed notifications
 * switch the active database through SetActiveRepository. Adding a file records its identifier and
 * path, and stores its domain metadata if it has none, which briefly opens that file. It then
 * reopens whichever database was active before. Every switch goes through SetRepository, which
 * disposes the current repository before opening the next one.
 */
namespace SYDAFEN.Common.Processor.Core {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Data;
    using Domain.Data;
    using Domain.EventAggregator.SiteVisit;
    using Domain.Metadata.Site;
    using SYDAFEN.Common.Data.Repository;
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.IO.Directory;
    using SYDAFEN.Common.Utility.IO.Files;
    using SYDAFEN.Common.Utility.IO.Repository;
    using SYDAFEN.Common.Utility.Logging;
    using SYDAFEN.Common.Utility.Map;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Utility.Tracking;
    using EventAggregator.Announcer;
    using System.Linq;

    public abstract class MultiRepositoryProcessor<TIRepository> : Disposable, IMultiRepositoryProcessor<TIRepository> where TIRepository : class, IDomainRepository {
        protected readonly IDataGlobal _DataGlobal;
        protected readonly IDatabaseDirectoryWatcher _DirectoryWatcher;
        protected readonly IDomainMetadataRepository _DomainMetadataRepository;
        protected readonly Data.IGlobal _Global;
        /// <summary>
        /// Identifiers of the tracked files, matched by site visit id or path; _Repositories maps
        /// the same site visit ids to their file paths, and both are updated together in
        /// AddRepository and RemoveRepository.
        /// </summary>
        protected readonly ICollection<RepositoryIdentifier> _Identifiers;
        protected readonly IMapper _Mapper;
        protected readonly IDictionary<Guid, string> _Repositories;
        protected readonly IRepositoryChangeEvent _RepositoryChangeEvent;
        protected readonly SYDAFEN.Common.Utility.Configuration.ISettings _Settings;
        protected readonly IAnnouncer _TownCrier;
        private readonly ISiteVisitChanged _siteVisitChanged;
        protected readonly ValidationManager _validationManager;
        protected
            TIRepository _ActiveRepository;
        /// <summary>
        /// Set before the open is attempted, so it can hold an id while _ActiveRepository is null
        /// if opening failed and no backup existed.
        /// </summary>
        protected Guid? _ActiveRepositoryId;

        protected MultiRepositoryProcessor(
            IDatabaseDirectoryWatcher directoryWatcher,
            IRepositoryChangeEvent repositoryChangeEvent,
            ISiteVisitChanged siteVisitChanged,
            IDataGlobal dataGlobal,
            Data.IGlobal global,
            SYDAFEN.Common.Utility.Configuration.ISettings settings,
            ValidationManager validationManager,
            IMapper mapper,
            IAnnouncer townCrier,
            IDomainMetadataRepository domainMetadataRepository)
            : base() {
            this._DirectoryWatcher = directoryWatcher;
            // Watcher events drive the tracked set; the watcher is disposed in OnDisposing so
            // these handlers stop firing.
            this._DirectoryWatcher.Added += (sender, args) => this.AddRepository(args.Path);
            this._DirectoryWatcher.Removed += (sender, args) => this.RemoveRepository(args.Path);
            this._RepositoryChangeEvent = repositoryChangeEvent;

            this._Identifiers = new List<RepositoryIdentifier>();
            this._Repositories = new Dictionary<Guid, string>();
            this._siteVisitChanged = siteVisitChanged;

            this._DataGlobal = dataGlobal;
            this._Global = global;

            this._Settings = settings;

            this._siteVisitChanged.Subscribe(this.OnSiteVisitChanged, int.MinValue);

            this._validationManager = validationManager;
            this._Mapper = mapper;
            this._TownCrier = townCrier;

            this._DomainMetadataRepository = domainMetadataRepository;
            // Must come last: loading calls AddRepository, which needs the watcher, both maps, the
            // mapper and the metadata repository already assigned.
            this.LoadRepositories();
        }
        #region abstract
        protected abstract RepositoryIdentifier GetIdentifier(string databasePath);

        protected abstract RepositoryIdentifier GetIdentifier(string databasePath, SiteVisit siteVisit, DomainMetadata domainMetadata);
        #endregion


        #region IRepository<TRepository> Members
        private void AddRepository(RepositoryIdentifier identifier, string path) {
            TIRepository repository;
            SiteVisit siteVisit;
            // Check if we already have it in our list
            if (!this._Identifiers.Any(id => id.HasIdentifier(identifier.SiteVisitId))) {
                // Add identifier to list
                this._Identifiers.Add(identifier);
            }

            // A site visit id that is already mapped stops here, so a second file for the same
            // site visit is neither stored nor announced.
            if (!this._Repositories.ContainsKey(identifier.SiteVisitId)) {
                // Add path/database to list
                this._Repositories.Add(identifier.SiteVisitId, path);
                // Remembered before DisconnectAllRepositories clears it, so SetRepository below
                // can reopen the same database.
                Guid? activeRepositoryId = this._ActiveRepositoryId;
                // Make sure we release the site visit
                this.DisconnectAllRepositories();

                // Add domain metadata to repository if does not exist.
                if (!this._DomainMetadataRepository.HasPath(path)) {
                    // A temporary repository for the new file, separate from the active one and
                    // disposed once its site visit status has been read.
                    repository = this.CreateRepository<IDomainRepository>(path);
                    DomainMetadata metadata = this._Mapper.Map<DomainMetadata>(identifier);
                    siteVisit = repository.SiteVisits.SingleOrDefault(sv => sv.Id == metadata.SiteVisitId);
                    // Status of the matching site visit in the file, or DRAFT when the file has no
                    // site visit with the metadata's id.
                    metadata.SiteVisitStatus = (siteVisit != null) ? siteVisit.Status : "DRAFT";
                    this._DomainMetadataRepository.Add(metadata);
                    repository.Dispose();
                }
                // Reopen the database that was active before the release.
                this.SetRepository(activeRepositoryId);
                // Publish event that the repository has been added
                this._RepositoryChangeEvent.Publish(new RepositoryChangePayload(path, RepositoryChangeType.Added));
            }
        }

        /// <summary>
        /// The type argument is not used: the call always resolves TIRepository for the path with a
        /// standard connect attempt.
        /// </summary>
        protected virtual TIRepository CreateRepository<TRepository>(string path) where TRepository : IDomainRepository {
            return this.InnerCreateRepository<TIRepository>(path, (int)ConnectAttempt.StandardDbConnection);
        }

        private TIRepository InnerCreateRepository<TRepository>(string path, int connectAttempt) where TRepository : IDomainRepository {
            TIRepository returnRepository = default(TIRepository);
            try {
                // The injector builds the repository with the path bound to its databasePath
                // constructor parameter.
                returnRepository = Injector.Resolve<TIRepository>(Injector.IsParameter(path, "databasePath"));
                if (returnRepository != null && connectAttempt != (int)ConnectAttempt.StandardDbConnection) {
                    string recoveryMessage = "Database required recovery: ";
                    switch (connectAttempt) {
                        case (int)ConnectAttempt.DbRecoveryDropCorruptTable:
                            recoveryMessage += "All corrupt data was removed.";
                            break;
                        case (int)ConnectAttempt.DbRecoveryParseInvalidXml:
                            recoveryMessage += "All possible data was recovered.";
                            break;
                        case (int)ConnectAttempt.DbRecoveryFromBackup:
                        default:
                            recoveryMessage += "Backup copy loaded - all changes lost.";
                            break;
                    }
                    Log.Error(recoveryMessage);
                }
            } catch {
                // Attempt to recover the backup version
                if (this.RecoverFromBackup(path)) {
                    returnRepository = Injector.Resolve<TIRepository>(Injector.IsParameter(path, "databasePath"));
                }
            }

            return returnRepository;
        }

        /// <summary>
        /// Unsubscribing and disposing the watcher come before closing, so no event can open a
        /// database again after DisconnectAllRepositories.
        /// </summary>
        protected override void OnDisposing() {
            this._siteVisitChanged.Unsubscribe();
            this._RepositoryChangeEvent.Unsubscribe();
            this._DirectoryWatcher.Dispose();
            this.DisconnectAllRepositories();
        }

        /// <summary>
        /// Builds domain metadata from the payload, reading the identifier from the file when the
        /// payload has none and the file exists.
        /// </summary>
        public virtual void OnRepositoryChange(RepositoryChangePayload payload) {
            if (payload.RepositoryIdentifier == null && File.Exists(payload.Path)) {
                payload.RepositoryIdentifier = this.GetIdentifier(payload.Path);
            }

            DomainMetadata metadata = this._Mapper.Map<DomainMetadata>(payload.RepositoryIdentifier);
            switch (payload.ChangeType) {
                case RepositoryChangeType.Loaded:
                    // Without a status the file is opened to read it; Single throws unless the
                    // file holds exactly one site visit with that id.
                    if (metadata.SiteVisitStatus == null) {
                        this.SetActiveRepository(metadata.Path);
                        metadata.SiteVisitStatus = this._ActiveRepository.SiteVisits.Single<SiteVisit>(sv => sv.Id == metadata.SiteVisitId).Status;
                        // Leaves no database active afterwards, even if one was active before the
                        // call.
                        this.DisconnectAllRepositories();
                    }

                    this._DomainMetadataRepository.Add(metadata);
                    break;
                // Removed needs nothing here; RemoveRepository already dropped the metadata before
                // publishing.
                case RepositoryChangeType.Removed:
                    break;
                case RepositoryChangeType.Deleted:
                    DomainMetadata oldMetadata = this._DomainMetadataRepository.GetMetadataUsingPath(payload.Path);
                    if (oldMetadata != null) {
                        this._DomainMetadataRepository.Remove(oldMetadata);
                    }
                    break;
                default:
                    break;
            }
        }

        private void OnSiteVisitChanged(Guid? siteVisitId) {
            this.SetActiveRepository(siteVisitId);
        }

        private bool RecoverFromBackup(string databasePath) {
            // The backup has the same file name as the database, placed in
            // DatabaseBackupDirectory; Backup and DeleteDatabase use the same rule.
            string backupPath = Path.Combine(this._Settings.DatabaseBackupDirectory, Path.GetFileName(databasePath));
            if (File.Exists(backupPath)) {
                File.Copy(backupPath, databasePath, true);
                return true;
            } else
                return false;
        }

        /// <summary>
        /// Closes the active repository, then opens the one for siteVisitId; a null id just leaves
        /// nothing open.
        /// </summary>
        private TIRepository SetRepository(Guid? siteVisitId) {
            // Be sure to release the repo first
            this._ActiveRepositoryId = siteVisitId;
            if (this._ActiveRepository != null) {
                this._ActiveRepository.Dispose();
                this._ActiveRepository = default(TIRepository);
                GC.Collect();
            }

            if (this._ActiveRepositoryId.HasValue) {
                // Throws KeyNotFoundException if the id has no entry in _Repositories.
                this._ActiveRepository = this.CreateRepository<TIRepository>(this._Repositories[this._ActiveRepositoryId.Value]);
            }
            return this._ActiveRepository;
        }

        public Guid? ActiveSiteVisitId {
            get { return this._ActiveRepositoryId; }
        }

        public void AddRepository(string path) {
            // Reading the file's identifier may close the open repository as well; it is reopened
            // at the end.
            Guid? activeRepositoryId = this._ActiveRepositoryId;
            try {
                RepositoryIdentifier identifier = this.GetIdentifier(path);
                this.AddRepository(identifier, path);
            } catch {
                // Lost exceptions here would hide a bad file from the caller; LoadRepositories
                // relies on this throw to skip such files.
                Log.Debug("Cannot fetch site info for " + path);
                // The failure is logged and then rethrown to the caller.
                throw;
            } finally {
                if (this._ActiveRepositoryId != activeRepositoryId) {
                    this.SetRepository(activeRepositoryId);
                }
            }
        }

        public void AddRepository(string path, SiteVisit siteVisit, DomainMetadata domainMetadata) {
            RepositoryIdentifier identifier = this.GetIdentifier(path, siteVisit, domainMetadata);
            this.AddRepository(identifier, path);
        }

        /// <summary>
        /// Closes the active database, copies it into the backup directory, then opens
        /// repositoryId; e.g. with A open, Backup(B) copies A's file and leaves B active. Nothing
        /// happens when the id is null or nothing is open.
        /// </summary>
        public void Backup(Guid? repositoryId) {
            if (repositoryId.HasValue && this._ActiveRepository != null) {
                string databasePath = this._ActiveRepository.DatabasePath;
                this.SetRepository(null);
                string backupPath = Path.Combine(this._Settings.DatabaseBackupDirectory, Path.GetFileName(databasePath));
                // The backup is always overwritten with the current database.
                File.Copy(databasePath, backupPath, true);
                this.SetRepository(repositoryId);
            }
        }

        public IEnumerable<string> DatabasePaths {
            get { return this._Repositories.Values; }
        }

        /// <summary>
        /// These forwarding methods need an active repository; with none open, _ActiveRepository is
        /// null.
        /// </summary>
        public bool Delete(ISelfTracking selfTracking) {
            bool ret = this._ActiveRepository.Delete(selfTracking);
            return ret;
        }

        /// <summary>
        /// The database is closed first so the file can be deleted; RemoveRepository also publishes
        /// Removed and drops its metadata.
        /// </summary>
        public void DeleteDatabase(string path, bool deleteBackups) {
            this.SetActiveRepository((string)null);
            this.RemoveRepository(path);
            File.Delete(path);
            if (deleteBackups) {
                string backupPath = Path.Combine(this._Settings.DatabaseBackupDirectory, Path.GetFileName(path));
                File.Delete(backupPath);
            }
        }

        public void DisconnectAllRepositories() {
            this.SetActiveRepository((Guid?)null);
        }

        /// <summary>
        /// Opens a separate repository that is not tracked as active, so the caller owns it and
        /// must dispose it; an unknown id throws KeyNotFoundException.
        /// </summary>
        public TIRepository GetRepository(Guid id) {
            TIRepository retRepository = this.CreateRepository<TIRepository>(this._Repositories[id]);
            return retRepository;
        }

        public bool HasSites {
            get { return this._Repositories.Any(); }
        }

        public RepositoryIdentifier Identifier(string path) {
            // Falls back to reading the file when it is not tracked, without adding the result to
            // _Identifiers; SingleOrDefault throws if two identifiers match the path.
            RepositoryIdentifier identifier = this._Identifiers.SingleOrDefault(id => id.HasPath(path));
            if (identifier == null && File.Exists(path)) {
                identifier = this.GetIdentifier(path);
            }
            return identifier;
        }

        public void LoadRepositories() {
            // Each file is added on its own and its failure is swallowed, so one unreadable file
            // does not stop the rest from loading.
            this._DirectoryWatcher.CurrentFiles.ForEach(path => { try { this.AddRepository(path); } catch { } });
        }


        public void RemoveRepository(string path) {
            // Matches on exact path equality, unlike the HasPath checks elsewhere, and leaves the
            // active repository open even if it is this file.
            RepositoryIdentifier identifier = this._Identifiers.SingleOrDefault(id => id.Path == path);
            if (identifier != null) {
                // Published before the identifier is removed so subscribers still receive it in
                // the payload.
                this._RepositoryChangeEvent.Publish(new RepositoryChangePayload(path, RepositoryChangeType.Removed, identifier));
                this._Identifiers.Remove(identifier);
                this._DomainMetadataRepository.Remove(path);
                Guid siteVisitId = identifier.SiteVisitId;
                this._Repositories.Remove(siteVisitId);
            }
        }

        public bool Save(ISelfTracking selfTracking) {
            bool ret = this._ActiveRepository.Save(selfTracking);
            return ret;
        }

        public bool Save<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking {
            bool ret = this._ActiveRepository.Save(selfTrackingCollection);
            return ret;
        }

        public bool SaveNoReset(ISelfTracking selfTracking) {
            bool ret = this._ActiveRepository.SaveNoReset(selfTracking);
            return ret;
        }

        public bool SaveNoReset<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking {
            bool ret = this._ActiveRepository.SaveNoReset(selfTrackingCollection);
            return ret;
        }

        public bool SaveResetOnlyMe(ISelfTracking selfTracking) {
            bool ret = this._ActiveRepository.SaveResetOnlyMe(selfTracking);
            return ret;
        }

        public bool SaveResetOnlyMe<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking {
            bool ret = this._ActiveRepository.SaveResetOnlyMe(selfTrackingCollection);
            return ret;
        }

        public void SetActiveRepository(string path) {
            bool backup = true;
            // Single throws if the file exists but is not tracked; a null, empty or missing path
            // gives a null id, which closes the active database.
            Guid? siteVisitId = (!string.IsNullOrEmpty(path) && File.Exists(path)) ? (Guid?)this._Identifiers.Single(identifier => identifier.HasPath(path)).SiteVisitId : (Guid?)null;

            // Backup runs before the switch, so it copies the database that was active until now;
            // e.g. with A open, setting B's path backs up A, opens B, then SetRepository reopens
            // B.
            if (backup) {
                this.Backup(siteVisitId);
            }
            this.SetRepository(siteVisitId);
        }

        public void SetActiveRepository(Guid? siteVisitId) {
            // An unknown id makes SingleOrDefault return null, which leaves no database active.
            RepositoryIdentifier found = siteVisitId.HasValue ? this._Identifiers.SingleOrDefault(identifier => identifier.HasIdentifier(siteVisitId.Value)) : null;
            Guid? retSiteVisitId = found != null ? (Guid?)found.SiteVisitId : (Guid?)null;
            this.SetRepository(retSiteVisitId);
            // Unlike the path overload, the backup here runs after the switch, so it copies the
            // newly opened database and then reopens it.
            if (retSiteVisitId.HasValue) {
                this.Backup(retSiteVisitId);
            }
        }

        #endregion
    }
}
