/*
 * Converts between RepositoryIdentifier, which holds ids and enum values as strings, and
 * DomainMetadata, which holds them as Guid and enum types. DomainToEntity is registered for
 * RepositoryIdentifier to DomainMetadata and parses the strings. EntityToDomain is registered for
 * the reverse and formats the values with ToString. Both fill a target object they are handed.
 * Plain fields such as Path, ProjectName and the site visit numbers pass across unchanged.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.Utility.Map;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class DomainMetadataMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(RepositoryIdentifier), typeof(DomainMetadata)), DomainToEntity },
                    { new MapKey(typeof(DomainMetadata), typeof(RepositoryIdentifier)), EntityToDomain }
                };
            }
        }

        /// <summary>
        /// Parsing can throw. new Guid throws ArgumentNullException on null and FormatException on
        /// text that is not a Guid. Enum.Parse throws on null, empty or unknown names, and it is
        /// case-sensitive. Enum.Parse also accepts numeric text, so "7" parses to the value 7 even
        /// when no member has that value.
        /// </summary>
        public void DomainToEntity(object domain, object entity)
        {
            var objectEntity = (RepositoryIdentifier)domain;
            var objectDomain = (DomainMetadata)entity;
            objectDomain.Path = objectEntity.Path;
            objectDomain.MeasurementStatus = objectEntity.MeasurementStatus;
            objectDomain.ProjectId = new Guid(objectEntity.ProjectId);
            objectDomain.ProjectName = objectEntity.ProjectName;
            objectDomain.SitePurpose = (SitePurpose)Enum.Parse(typeof(SitePurpose), objectEntity.SitePurpose);
            objectDomain.PspSiteIdentifier = objectEntity.PspSiteIdentifier;
            // PspSitePurpose is parsed only for PSP sites whose text is non-empty. Otherwise the
            // target keeps whatever PspSitePurpose it already held; it is not reset.
            if (objectDomain.SitePurpose == SitePurpose.PSP
                && !string.IsNullOrEmpty(objectEntity.PspSitePurpose))
                objectDomain.PspSitePurpose = (PspSitePurpose)Enum.Parse(typeof(PspSitePurpose), objectEntity.PspSitePurpose);
            objectDomain.SiteId = new Guid(objectEntity.SiteId);
            objectDomain.SiteIdentifier = objectEntity.SiteIdentifier;
            objectDomain.SiteVisitId = objectEntity.SiteVisitId;
            objectDomain.SiteVisitNumber = objectEntity.SiteVisitNumber;
            objectDomain.SiteVisitPolygonNumber = objectEntity.SiteVisitPolygonNumber;
            objectDomain.SiteVisitPurpose = (SiteVisitPurpose)Enum.Parse(typeof(SiteVisitPurpose), objectEntity.SiteVisitPurpose);
        }

        /// <summary>
        /// Guids are written with ToString, which gives the hyphenated 36-character form that new
        /// Guid accepts on the way back. Enums are written by member name, or as a number for an
        /// undefined value, and both forms parse back.
        /// </summary>
        public void EntityToDomain(object domain, object entity)
        {
            var objectDomain = (DomainMetadata)domain;
            var objectEntity = (RepositoryIdentifier)entity;
            objectEntity.MeasurementStatus = objectDomain.MeasurementStatus;
            objectEntity.Path = objectDomain.Path;
            objectEntity.ProjectId = objectDomain.ProjectId.ToString();
            objectEntity.ProjectName = objectDomain.ProjectName;
            objectEntity.SitePurpose = objectDomain.SitePurpose.ToString();
            objectEntity.PspSiteIdentifier = objectDomain.PspSiteIdentifier;
            // Non-PSP sites store null, and the reverse converter skips parsing for them. A
            // PspSitePurpose set on a non-PSP DomainMetadata therefore does not survive a round
            // trip.
            objectEntity.PspSitePurpose = objectDomain.SitePurpose == SitePurpose.PSP
                ? objectDomain.PspSitePurpose.ToString()
                : null;
            objectEntity.SiteId = objectDomain.SiteId.ToString();
            objectEntity.SiteIdentifier = objectDomain.SiteIdentifier;
            objectEntity.SiteVisitId = objectDomain.SiteVisitId;
            objectEntity.SiteVisitNumber = objectDomain.SiteVisitNumber;
            objectEntity.SiteVisitPolygonNumber = objectDomain.SiteVisitPolygonNumber;
            objectEntity.SiteVisitPurpose = objectDomain.SiteVisitPurpose.ToString();
        }
    }
}
