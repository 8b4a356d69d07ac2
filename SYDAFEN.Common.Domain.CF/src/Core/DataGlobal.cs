namespace SYDAFEN.Common.Domain.Core
{
    #region Using Directives

    using System;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
    using SYDAFEN.Common.Domain.Metadata.Site;
    using SYDAFEN.Common.Domain.Enum;

    #endregion

    /// <summary>
    /// The global data cache
    /// </summary>
    public class DataGlobal : IDataGlobal
    {
        #region Member Variables

        private readonly ISiteVisitChanged _siteVisitChanged;

        private Guid? _siteVisitId;

        private SiteVisitFilterArgument _siteVisitFilterArgument;

        #endregion

        /// <summary>
        /// Initializes a data global
        /// </summary>
        /// <param name="siteVisitChanged"></param>
        public DataGlobal(ISiteVisitChanged siteVisitChanged)
        {
            _siteVisitChanged = siteVisitChanged;
        }

        /// <summary>
        /// Gets or sets the domain metadata for the site
        /// </summary>
        public DomainMetadata DomainMetadata { get; set; }

        /// <summary>
        /// Gets or sets the site identifier assigned by PSP for tracking PSP Sampleable Regions
        /// </summary>
        public string PspSiteIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the nature of the samples placed in a specific PSP site
        /// </summary>
        public PspSitePurpose? PspSitePurpose { get; set; }

        /// <summary>
        /// Gets or sets the site ID.
        /// </summary>
        public Guid? SiteId { get; set; }

        /// <summary>
        /// Gets or sets the site purpose.
        /// </summary>
        public SitePurpose? SitePurpose { get; set; }

        /// <summary>
        /// Gets or sets the site visit count
        /// </summary>
        public int? SiteVisitCount { get; set; }

        /// <summary>
        /// Gets the site visit filter argument for the current site and site visit purpose
        /// </summary>
        public SiteVisitFilterArgument SiteVisitFilterArgument
        {
            get
            {
                // The filter is built lazily and then cached, and changes to SitePurpose or
                // SiteVisitPurpose alone never reset it; only a change of SiteVisitId does. While
                // either purpose is null the result is null and nothing is cached, so a later read
                // can still build it.
                return _siteVisitFilterArgument ?? (_siteVisitFilterArgument = SitePurpose != null && SiteVisitPurpose != null
                    ? new SiteVisitFilterArgument(SitePurpose.Value, SiteVisitPurpose.Value) : null);
            }
        }

        /// <summary>
        /// Gets or sets the site visit ID.
        /// </summary>
        public Guid? SiteVisitId
        {
            get
            {
                return _siteVisitId;
            }
            set
            {
                // Setting the same id again, including null over null, neither clears the cache
                // nor publishes.
                if (_siteVisitId != value)
                {
                    _siteVisitId = value;
                    // Clearing the cache makes the next read rebuild the filter from the current
                    // SitePurpose and SiteVisitPurpose.
                    _siteVisitFilterArgument = null;
                    // Subscribers are notified only after the new id is stored and the cached
                    // filter is cleared, so a handler that reads SiteVisitId or
                    // SiteVisitFilterArgument sees the new visit rather than the old one.
                    _siteVisitChanged.Publish(_siteVisitId);
                }
            }
        }

        /// <summary>
        /// Gets or sets the site visit purpose.
        /// </summary>
        public SiteVisitPurpose? SiteVisitPurpose { get; set; }

        /// <summary>
        /// Gets the probable sequences for the current site visit purpose.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SiteVisitSequence> SiteVisitPurposeSiteVisitSequence
        {
            get
            {
                var result = new System.Collections.Generic.List<SiteVisitSequence>();

                // SiteVisitPurpose and SiteVisitCount must both have values here, or .Value
                // throws. Any purpose without a case returns an empty list.
                switch (SiteVisitPurpose.Value)
                {
                    case SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.QualityAssurance:
                        // The oldest visit is added only when the count is exactly 3; for example,
                        // 3 - 1 == 2 gives Current, Previous and Oldest, while 2 gives Current and
                        // Previous.
                        if (SiteVisitCount.Value - 1 == 2)
                        {
                            result.AddRange(new[] { SiteVisitSequence.Current, SiteVisitSequence.Previous, SiteVisitSequence.Oldest });
                        }
                        else
                        { 
                            result.AddRange(new[] { SiteVisitSequence.Current, SiteVisitSequence.Previous });
                        }
                        break;

                    case SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.Remeasurement:
                        result.AddRange(new[] { SiteVisitSequence.Current, SiteVisitSequence.Previous });
                        break;

                    case SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.Establishment:
                        result.AddRange(new[] { SiteVisitSequence.Current });
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets the calibration call
        /// </summary>
        public CalibrationCall CalibrationCall { get; set; }
    }
}
