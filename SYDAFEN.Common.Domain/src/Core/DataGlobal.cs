/*
 * Holds shared session state for the current site and site visit, and tells listeners when the
 * visit changes. Setting SiteVisitId to a different value drops the cached filter argument and
 * publishes the new id through the injected ISiteVisitChanged. SiteVisitFilterArgument is built
 * lazily from SitePurpose and SiteVisitPurpose. SiteVisitPurposeSiteVisitSequence turns the visit
 * purpose and visit count into the visit sequences to use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Common.Domain.Core
{
    public class DataGlobal : IDataGlobal
    {
        private readonly ISiteVisitChanged _siteVisitChanged;
        private Guid? _siteVisitId;
        /// <summary>
        /// Cache behind SiteVisitFilterArgument. It is cleared only when SiteVisitId changes, so
        /// changing SitePurpose or SiteVisitPurpose alone keeps the old value.
        /// </summary>
        private SiteVisitFilterArgument _siteVisitFilterArgument;

        public DataGlobal(ISiteVisitChanged siteVisitChanged)
        {
            _siteVisitChanged = siteVisitChanged;
        }

        public bool LogStackTrace { get; set; }

        /// <summary>
        /// Writes at debug level only when LogStackTrace is true; otherwise it does nothing.
        /// </summary>
        public void LogStack(string msg)
        {
            if (LogStackTrace)
            {
                // Skipping one frame leaves LogStack itself out of the trace, and true asks for
                // file and line details where symbols allow.
                StackTrace stackTrace = new StackTrace(1, true);
                Log.Debug(string.Format("STACK TRACE : {0}\r\n{1}", msg, stackTrace.ToString()));
            }
        }

        public DomainMetadata DomainMetadata { get; set; }

        public string PspSiteIdentifier { get; set; }

        public PspSitePurpose? PspSitePurpose { get; set; }

        public Guid? SiteId { get; set; }

        public SitePurpose? SitePurpose { get; set; }

        public int? SiteVisitCount { get; set; }

        public SiteVisitFilterArgument SiteVisitFilterArgument
        {
            get
            {
                // When either purpose is unset the result is null. Since null is what gets stored,
                // the next read tries again.
                return _siteVisitFilterArgument ??
                       (_siteVisitFilterArgument = !SitePurpose.HasValue || !SiteVisitPurpose.HasValue
                           ? null
                           : new SiteVisitFilterArgument(SitePurpose.Value, SiteVisitPurpose.Value));
            }
        }

        public Guid? SiteVisitId
        {
            get { return _siteVisitId; }
            set
            {
                // Assigning the current value, including null over null, publishes nothing.
                if (_siteVisitId != value)
                {
                    _siteVisitId = value;
                    // Dropped so that the next read rebuilds it from the current purposes.
                    _siteVisitFilterArgument = null;
                    _siteVisitChanged.Publish(_siteVisitId);
                }
            }
        }

        public SiteVisitPurpose? SiteVisitPurpose { get; set; }

        public IEnumerable<SiteVisitSequence> SiteVisitPurposeSiteVisitSequence
        {
            get
            {
                List<SiteVisitSequence> psiteVisitSequences = new List<SiteVisitSequence>();
                // Reading Value throws InvalidOperationException if SiteVisitPurpose is unset. A
                // purpose not matched below yields an empty list.
                switch (SiteVisitPurpose.Value)
                {
                    case SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.QualityAssurance:
                        // SiteVisitCount must be set here. A count of 3 gives 3 - 1 == 2 and three
                        // sequences: Current, Previous and Oldest. A count of 2 or 4 gives only
                        // Current and Previous.
                        if ((SiteVisitCount.Value - 1) == 2)
                        {
                            psiteVisitSequences.AddRange(new[]
                                                             {
                                                                 SiteVisitSequence.Current,
                                                                 SiteVisitSequence.Previous,
                                                                 SiteVisitSequence.Oldest
                                                             });
                        }
                        else
                        {
                            psiteVisitSequences.AddRange(new[]
                                                             {
                                                                 SiteVisitSequence.Current,
                                                                 SiteVisitSequence.Previous
                                                             });
                        }
                        break;
                    case SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.Remeasurement:
                        psiteVisitSequences.AddRange(new[]
                                                         {
                                                             SiteVisitSequence.Current,
                                                             SiteVisitSequence.Previous
                                                         });
                        break;
                    case SYDAFEN.Common.Domain.Enum.SiteVisitPurpose.Establishment:
                        psiteVisitSequences.AddRange(new[]
                                                         {
                                                             SiteVisitSequence.Current
                                                         });
                        break;
                }
                return psiteVisitSequences;
            }
        }

        public CalibrationCall CalibrationCall { get; set; }
    }
}
