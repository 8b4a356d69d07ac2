using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Domain.Core
{
    /// <summary>
    /// Holds the current site, site visit and purpose selection, shared across the application.
    /// </summary>
    public interface IDataGlobal
    {
        bool LogStackTrace { get; set; }

        void LogStack(string msg);

        CalibrationCall CalibrationCall { get; set; }

        DomainMetadata DomainMetadata { get; set; }

        string PspSiteIdentifier { get; set; }

        PspSitePurpose? PspSitePurpose { get; set; }

        /// <summary>
        /// Ground plot id.
        /// </summary>
        /// <remarks>
        /// Had to change this from string to Guid because string was inefficient for sorting. Sorting was
        /// based on strings that represented Guids. Etc...
        /// </remarks>
        Guid? SiteId { get; set; }

        SitePurpose? SitePurpose { get; set; }

        int? SiteVisitCount { get; set; }

        /// <summary>
        /// Get-only, so an implementation builds the filter from the other selection properties.
        /// </summary>
        SiteVisitFilterArgument SiteVisitFilterArgument { get; }

        Guid? SiteVisitId { get; set; }

        SiteVisitPurpose? SiteVisitPurpose { get; set; }

        /// <summary>
        /// Get-only sequence of visit positions tied to the current site visit purpose.
        /// </summary>
        IEnumerable<SiteVisitSequence> SiteVisitPurposeSiteVisitSequence { get; }
    }
}
