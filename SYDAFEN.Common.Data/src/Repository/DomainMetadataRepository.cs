/*
 * Keeps DomainMetadata records in an in-memory list, loaded lazily from the XML file named in the
 * settings and rewritten to that file after each add or remove. Lookups reach the list through
 * Metadata, whose first read calls Open. Close saves, then drops the list, path and caches so that
 * the next read reloads. Add and Remove take a shared lock, save, then notify the
 * IDbMetadataChange listener, while lookups read without the lock. Disposing calls Close.
 */
namespace SYDAFEN.Common.Data.Repository {
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange;
    using SYDAFEN.Common.Domain.Metadata.Site;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.IO.Repository;
    using SYDAFEN.Common.Utility.Map;
    using SYDAFEN.Common.Utility.Configuration;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Strings;

    public class DomainMetadataRepository : Disposable, IDomainMetadataRepository {
        private readonly IDbMetadataChange _dbMetadataChange;
        private readonly IMapper _mapper;
        private readonly ISettings _settings;
        private ICollection<DomainMetadata> _metadata;
        private IEnumerable<string> _projectNames;
        private IEnumerable<string> _sitePurposeCode;
        /// <summary>
        /// Holds the path of the loaded file. Save writes nothing while it is unset, and Open
        /// compares against it to skip reloading the same file.
        /// </summary>
        private string _xmlFilePath;
        /// <summary>
        /// Guards Add and Remove only; reads do not take it.
        /// </summary>
        private readonly object _lockObj = new object();

        public DomainMetadataRepository(IMapper mapper, IDbMetadataChange dbMetadataChange, ISettings settings) {
            _mapper = mapper;
            _dbMetadataChange = dbMetadataChange;
            _settings = settings;
        }

        protected override void OnDisposing() {
            Close();
        }

        public void Add(DomainMetadata metadata) {
            lock (_lockObj) {
                // Records are unique by Path, so adding one with an existing path does nothing,
                // not even a notification.
                if (!HasPath(metadata.Path)) {
                    // A time the caller has already set is kept; only a missing one is filled with
                    // the current UTC time.
                    if (!metadata.LastModifiedTime.HasValue) {
                        metadata.LastModifiedTime = System.DateTime.UtcNow;
                    }

                    Metadata.Add(metadata);

                    // Listeners are told only after the file is written. If Save throws, the
                    // record stays in memory but no one is notified.
                    Save();

                    _dbMetadataChange.Added(metadata);
                }
            }
        }

        public void Close() {
            Save();

            // Clearing the path as well makes the next Metadata read reload the file, even if it
            // is the same one.
            _metadata = null;
            _projectNames = null;
            _sitePurposeCode = null;
            _xmlFilePath = null;
        }

        public IEnumerable<string> FileNames => Metadata.Select(metadata => metadata.FileName);

        public DomainMetadata GetMetadataUsingFileName(string fileName) {
            // SingleOrDefault throws InvalidOperationException if two records share the name,
            // since Add checks only Path.
            return Metadata.SingleOrDefault(meta => meta.FileName == fileName);
        }

        public DomainMetadata GetMetadataUsingPath(string path) {
            return Metadata.SingleOrDefault(meta => meta.Path == path);
        }

        public DomainMetadata GetMetadataUsingProjectName(string projectName) {
            // Only a record with a blank Path matches; records of that project that have a path
            // are ignored.
            return Metadata.SingleOrDefault(meta => meta.ProjectName == projectName && meta.Path.IsNullOrWhiteSpace());
        }

        public DomainMetadata GetMetadataUsingSiteVisitId(System.Guid? siteVisitId) {
            // A null id returns null without searching, so it never matches any record.
            if (!siteVisitId.HasValue) {
                return null;
            }

            return Metadata.SingleOrDefault(meta => meta.SiteVisitId == siteVisitId);
        }

        public bool HasFileName(string fileName) {
            return Metadata.Any(domainMetadata => domainMetadata.FileName == fileName);
        }

        public bool HasMetadata => Metadata.Any();

        public bool HasPath(string path) {
            return Metadata.Any(domainMetadata => domainMetadata.Path == path);
        }

        public RepositoryIdentifier Identifier(string path) {
            // When nothing matches, null is passed to the mapper as is.
            var data = Metadata.SingleOrDefault(metadata => metadata.Path == path);
            return _mapper.Map<RepositoryIdentifier>(data);
        }

        public ICollection<DomainMetadata> Metadata {
            get {
                if (_metadata == null) {
                    // The empty list is a placeholder that Open replaces. Open's Close finds no
                    // file path yet, so nothing is saved over the file before it is read.
                    _metadata = new List<DomainMetadata>();
                    Open(_settings.MetadataDatabase);
                }

                return _metadata;
            }
        }

        public void Open(string xmlFilePath) {
            // Reopening the loaded path does nothing and keeps in-memory changes. A new path first
            // closes, which saves the current list to the old file, then loads.
            if (_xmlFilePath != xmlFilePath) {
                Close();

                var deserializer = new XmlSerializer(typeof(List<DomainMetadata>));
                using (var fs = File.OpenRead(xmlFilePath)) {
                    _metadata = (ICollection<DomainMetadata>)deserializer.Deserialize(fs);
                }

                _xmlFilePath = xmlFilePath;
            }
        }

        public IEnumerable<string> Paths => Metadata.Select(metadata => metadata.Path);

        /// <summary>
        /// The cache is a deferred Distinct query over the list current when first read, so it
        /// reflects later adds and removes until Close clears it.
        /// </summary>
        public IEnumerable<string> ProjectNames => _projectNames ?? (_projectNames = Metadata.Select(dm => dm.ProjectName).Distinct());

        public void Remove(DomainMetadata metadata) {
            lock (_lockObj) {
                if (metadata != null) {
                    // Removal goes by Path, so another object with the same path removes the
                    // stored record.
                    Remove(metadata.Path);
                }
            }
        }

        /// <summary>
        /// Takes the lock itself; the overload above also calls it inside the lock.
        /// </summary>
        public void Remove(string path) {
            // The lock is reentrant for the same thread, so the nested call from
            // Remove(DomainMetadata) does not block.
            lock (_lockObj) {
                var metadata = Metadata.SingleOrDefault(meta => meta.Path == path);
                if (metadata != null) {
                    Metadata.Remove(metadata);

                    Save();

                    _dbMetadataChange.Removed(metadata);
                }
            }
        }

        public void Save() {
            // Save does nothing before a file has been loaded. Otherwise it rewrites the whole
            // list, replacing the file's contents.
            if (_metadata != null && !_xmlFilePath.IsNullOrWhiteSpace()) {
                var processSerializer = new XmlSerializer(typeof(List<DomainMetadata>));
                using (var writer = new StreamWriter(_xmlFilePath)) {
                    processSerializer.Serialize(writer, _metadata);
                }
            }
        }

        /// <summary>
        /// Distinct runs on the SitePurpose values before they are turned into strings, and the
        /// result is cached like ProjectNames.
        /// </summary>
        public IEnumerable<string> SitePurposeCodes => _sitePurposeCode ?? (_sitePurposeCode = Metadata.Select(metadata => metadata.SitePurpose).Distinct().Select(code => code.ToString()));

    }

}
