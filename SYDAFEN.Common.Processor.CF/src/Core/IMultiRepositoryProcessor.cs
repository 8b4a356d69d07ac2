/*
 * Declares a processor that holds several repositories of type TIRepository and makes one of them
 * active. Repositories are reached by file path or by Guid, and it saves or deletes self-tracking
 * objects through them. It extends IDisposable, so whoever owns an instance should dispose it when
 * done.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Core
{
  public interface IMultiRepositoryProcessor<TIRepository> : IDisposable where TIRepository : class, IBaseRepository
  {
    /// <summary>
    /// The Guid is nullable, so callers must handle the case where no active site visit id is
    /// available.
    /// </summary>
    Guid? ActiveSiteVisitId { get; }
    IEnumerable<string> DatabasePaths { get; }
    bool HasSites { get; }
    void AddRepository(string path);
    /// <summary>
    /// The second overload takes a SiteVisit and DomainMetadata along with the path, while the
    /// first takes only the path.
    /// </summary>
    void AddRepository(string path, SiteVisit siteVisit, DomainMetadata domainMetadata);
    void Backup(Guid? repositoryId);
    bool Delete(ISelfTracking selfTracking);
    void DeleteDatabase(string path, bool deleteBackups);
    void DisconnectAllRepositories();
    TIRepository GetRepository(Guid id);
    RepositoryIdentifier Identifier(string path);
    void LoadRepositories();
    /// <summary>
    /// Save, SaveNoReset and SaveResetOnlyMe each come in the same two shapes: one takes a
    /// collection whose items are constrained to ISelfTracking, and one takes a single
    /// ISelfTracking. Every one returns a bool.
    /// </summary>
    bool Save<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking;
    bool Save(ISelfTracking selfTracking);
    bool SaveNoReset<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking;
    bool SaveNoReset(ISelfTracking selfTracking);
    bool SaveResetOnlyMe<T>(ISelfTrackingCollection<T> selfTrackingCollection) where T : ISelfTracking;
    bool SaveResetOnlyMe(ISelfTracking selfTracking);
    /// <summary>
    /// The backup flag defaults to true, so a call that passes only a path asks for a backup.
    /// </summary>
    void SetActiveRepository(string path, bool backup = true);
    void SetActiveRepository(Guid? siteVisitId);
  }
}
