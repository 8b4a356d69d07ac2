/*
 * Builds lists of transferable sites: local ones from the database files in a directory, external
 * ones supplied by subclasses, and the local sites that also appear externally. Internal turns
 * each current file path into a TransferableSite. It uses stored metadata where the repository has
 * it, and otherwise opens the database through the domain processor. Once every path is read, it
 * disconnects the processor's repositories and sorts by project, site and purpose fields.
 * Subclasses implement download and upload.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.BaseStation.Domain.Model;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Transfer;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;

namespace SYDAFEN.BaseStation.Proxy.Core
{
    public interface ITransferableSiteProxy
    {
        IEnumerable<TransferableSite> External { get; }
        IEnumerable<TransferableSite> Internal { get; }
        IEnumerable<TransferableSite> Intersection { get; }

        bool Download(IEnumerable<TransferableSite> transferableSites, TransferProgress progress);
        void Upload(IEnumerable<TransferableSite> transferableSites, bool includeFiles, TransferProgress progress);
    }

    public abstract class TransferableSiteProxy : Disposable
    {
        /// <summary>
        /// Source of the file paths listed by Internal; subclasses cannot reach it.
        /// </summary>
        private readonly IDatabaseDirectoryInfo _directory;
        protected readonly IDomainMetadataRepository _DomainMetadataRepository;
        protected readonly ISettings _Settings;
        protected readonly IDomainProcessor _DomainProcessor;

        public abstract IEnumerable<TransferableSite> External { get; }
        /// <summary>
        /// Rebuilt from disk on every read, so each access looks up every path again; repeated use,
        /// as in Intersection, repeats that work.
        /// </summary>
        public virtual IEnumerable<TransferableSite> Internal
        {
            get
            {
                var paths = this._directory.CurrentFiles;
                return this.GetSiteInfoFromPath(paths);
            }
        }
        /// <summary>
        /// Keeps the local entry for each external site that TransferableSiteComparer counts as
        /// equal; an external list with two matching entries yields that local site twice, and
        /// ToList fixes the result at call time.
        /// </summary>
        public virtual IEnumerable<TransferableSite> Intersection => Internal.Join(External, local => local,
            external => external, (local, external) => local, new TransferableSiteComparer()).ToList();


        public abstract bool Download(IEnumerable<TransferableSite> transferableSites, TransferProgress progress);
        public abstract void Upload(IEnumerable<TransferableSite> transferableSites, bool includeFiles, TransferProgress progress);

        protected TransferableSiteProxy(IDatabaseDirectoryInfo directory, IDomainMetadataRepository domainMetadataRepository,
            ISettings settings, IDomainProcessor domainProcessor)
        {
            this._directory = directory;
            this._Settings = settings;
            this._DomainMetadataRepository = domainMetadataRepository;
            this._DomainProcessor = domainProcessor;
        }

        protected IEnumerable<TransferableSite> GetSiteInfoFromPath(IEnumerable<string> paths)
        {
            // The ToList on this projection matters: Select is lazy, so without it
            // DisconnectAllRepositories would run before any database was opened, and repositories
            // opened later during enumeration would stay connected.
            var sites = paths.Select(path => 
            {
                TransferableSite site;
                var domainSite = this._DomainMetadataRepository.GetMetadataUsingPath(path);
                // Paths with stored metadata are described from it without opening the database.
                if (domainSite != null)
                {
                    site = new TransferableSite
                               {
                                   Path = path,
                                   Project = domainSite.ProjectName,
                                   PspSitePurposeName = domainSite.PspSitePurposeCode,
                                   SiteIdentifier = domainSite.SiteIdentifier,
                                   SitePurposeName = domainSite.SitePurposeCode,
                                   SiteVisitPurpose = domainSite.SiteVisitPurpose.ToString(),
                                   SiteVisitStatus = domainSite.SiteVisitStatus
                               };
                }
                else
                {
                    // Switches the processor to this path's database before reading the site with
                    // its visits; each fallback path does this in turn.
                    this._DomainProcessor.SetActiveRepository(path, true);
                    var moreDetailedSite = this._DomainProcessor.SiteWithSiteVisits;
                    // Takes the first visit as the latest one, which relies on SiteVisits being
                    // ordered newest first. A site with no visits gets no visit details.
                    var latestSiteVisit = moreDetailedSite.SiteVisits.FirstOrDefault();
                    // Unlike the metadata branch, the site purpose here comes from the latest
                    // visit, while PspSitePurpose comes from the site itself.
                    site = new TransferableSite
                    {
                        Path = path,
                        Project = moreDetailedSite.ProjectName,
                        PspSitePurposeName = moreDetailedSite.PspSitePurpose.ToString(),
                        SiteIdentifier = moreDetailedSite.SiteIdentifier,
                        SitePurposeName = latestSiteVisit?.SitePurpose.ToString(),
                        SiteVisitPurpose = latestSiteVisit?.Purpose.ToString(),
                        SiteVisitStatus = latestSiteVisit?.Status
                    };
                }
                return site;
            }).ToList();
            this._DomainProcessor.DisconnectAllRepositories();
            // The sort is lazy over the already built list, so it runs again on each enumeration,
            // but no database is reopened.
            return sites
                .OrderBy(p => p.Project).ThenBy(p => p.SiteIdentifier)
                .ThenBy(p => p.SitePurposeCategory).ThenBy(p => p.SitePurpose).ThenBy(p => p.PspSitePurposeName)
                .ThenBy(p => p.SiteVisitPurpose);
        }
    }
}
