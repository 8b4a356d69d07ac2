/*
 * Holds the plain values of a site visit for display and XML serialization, with lookup sources
 * naming the value lists for its coded fields.
 */
using System;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.ViewModel.Model.Site
{
    public class SiteVisitVm : BaseData
    {
        /// <summary>
        /// With IsNullable = true, XmlSerializer writes a null value as an element marked xsi:nil
        /// instead of leaving the element out.
        /// </summary>
        [XmlElement(IsNullable = true)] public String Comments { get; set; }
        public DateTime? LastModifiedTime { get; set; }
        [XmlElement(IsNullable = true)] public String MeasurementStatus { get; set; }
        public Int32 Number { get; set; }
        [XmlElement(IsNullable = true)] public Int32? PolygonNumber { get; set; }
        public Guid ProjectId { get; set; }
        [XmlElement(IsNullable = true)] public String PspSiteIdentifier { get; set; }

        [LookupSource("PspSitePurpose")]
        [XmlElement(IsNullable = true)]
        public PspSitePurpose? PspSitePurpose { get; set; }

        /// <summary>
        /// Purpose is a non-nullable enum, so it always serializes a value, unlike the nullable
        /// PspSitePurpose above.
        /// </summary>
        [LookupSource("SiteVisitPurpose")] public SiteVisitPurpose Purpose { get; set; }
        public Guid SiteId { get; set; }
        /// <summary>
        /// The element is not marked nullable, as the property is a plain Int32 and always carries a
        /// value.
        /// </summary>
        [XmlElement] public Int32 SiteIdentifier { get; set; }

        [LookupSource("SitePurposeType")]
        public SitePurpose SitePurpose { get; set; }

        [LookupSource("SiteVisitStatus")]
        [XmlElement(IsNullable = true)]
        public String Status { get; set; }
    }
}
