/*
 * Contract for a disposable store of DomainMetadata entries opened from an XML file path. It lists
 * file names, paths, project names and site purpose codes. It finds entries by file name, path,
 * project name or site visit id, and it adds, removes and saves them.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.IO.Repository;

namespace SYDAFEN.Common.Data.Repository
{
    public interface IDomainMetadataRepository : IDisposable
    {
        IEnumerable<string> FileNames { get; }
        bool HasMetadata { get; }
        ICollection<DomainMetadata> Metadata { get; }
        IEnumerable<string> Paths { get; }
        IEnumerable<string> ProjectNames { get; }
        IEnumerable<string> SitePurposeCodes { get; }
        void Add(DomainMetadata metadata);
        void Close();
        DomainMetadata GetMetadataUsingFileName(string fileName);
        DomainMetadata GetMetadataUsingPath(string path);
        DomainMetadata GetMetadataUsingProjectName(string projectName);
        /// <summary>
        /// The site visit id is nullable, so null is an allowed argument.
        /// </summary>
        DomainMetadata GetMetadataUsingSiteVisitId(Guid? siteVisitId);
        bool HasFileName(string fileName);
        bool HasPath(string path);
        RepositoryIdentifier Identifier(string path);
        void Open(string xmlFilePath);
        void Remove(string path);
        void Remove(DomainMetadata metadata);
        void Save();
    }
}
