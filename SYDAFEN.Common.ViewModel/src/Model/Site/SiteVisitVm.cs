using System;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    ///     Represents SiteVisit plus a few extra properties that are used for UI-specific
    ///     things
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class SiteVisitVm : BaseData
        // ReSharper restore InconsistentNaming
    {
        /// <summary>
        /// Serialized with xsi:nil when null, so a missing comment round-trips as null rather than
        /// an empty element.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string Comments { get; set; } 

        public DateTime? LastModifiedTime { get; set; }

        [XmlElement(IsNullable = true)]
        public string MeasurementStatus { get; set; }

        public int Number { get; set; }

        [XmlElement(IsNullable = true)]
        public int? PolygonNumber { get; set; }

        public Guid ProjectId { get; set; }

        [XmlElement(IsNullable = true)]
        public string PspSiteIdentifier { get; set; }

        [XmlElement(IsNullable = true)]
        [LookupSource(LookupEntities.PspSitePurpose)]
        public PspSitePurpose? PspSitePurpose { get; set; }

        [LookupSource(LookupEntities.SiteVisitPurpose)]
        public SiteVisitPurpose Purpose { get; set; }

        public Guid SiteId { get; set; }

        /// <summary>
        /// A non-nullable int cannot be marked nullable; the element is always written.
        /// </summary>
        [XmlElement(IsNullable = false)]
        public int SiteIdentifier { get; set; }

        /// <summary>
        /// This lookup key is a literal string, unlike the LookupEntities constants used on the
        /// other properties.
        /// </summary>
        [LookupSource("SitePurposeType")]
        public SitePurpose SitePurpose { get; set; }

        [LookupSource(LookupEntities.SiteVisitStatus)]
        [XmlElement(IsNullable = true)]
        public string Status { get; set; }
    }
}
