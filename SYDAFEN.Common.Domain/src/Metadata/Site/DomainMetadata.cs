/*
 * Serializable record of one site visit's file, holding the project, site and visit identifiers,
 * purposes, statuses, path and last change time. The properties marked XmlIgnore are worked out
 * when read and are not written by XmlSerializer. They are the file name taken from Path, the
 * local-time text of LastModifiedTime and the purpose codes, which are enum names cached on their
 * first read.
 */
namespace SYDAFEN.Common.Domain.Metadata.Site {

	using System;
	using System.IO;
	using System.Xml.Serialization;
	using SYDAFEN.Common.Utility.Strings;
	using DomainType = SYDAFEN.Common.Domain.Enum.SitePurpose;
	using PspDomainType = SYDAFEN.Common.Domain.Enum.PspSitePurpose;
	using SiteVisitDomainType = SYDAFEN.Common.Domain.Enum.SiteVisitPurpose;

	[Serializable]
	public class DomainMetadata {
		/// <summary>
		/// Caches for the three purpose code properties; each stays null until its property is
		/// first read.
		/// </summary>
		private String _pspSitePurposeCode;
		private String _sitePurposeCode;
		private String _siteVisitPurposeCode;

		[XmlIgnore]
		public String FileName {
			get {
				// A blank Path gives null; otherwise the name after the last separator.
				// System.IO.Path is written out in full because inside this class the Path
				// property hides that type.
				if (Path.IsNullOrWhiteSpace())
					return null;
				return System.IO.Path.GetFileName(Path);
			}
		}

		public DateTime? LastModifiedTime { get; set; }

		/// <summary>
		/// From the mobile copy (SYDAFEN.Common.Domain.CF): the local time of LastModifiedTime as text, empty when there is none; the
		/// handheld's sample list shows it.
		/// </summary>
		[XmlIgnore]
		public String LastModifiedTimeString {
			get {
				var time = SYDAFEN.Common.Utility.Extensions.DateTimeExtension.ToNullableLocalTime(LastModifiedTime);
				return time == null ? string.Empty : time.ToString();
			}
		}

		public String MeasurementStatus { get; set; }

		public String Path { get; set; }

		public Guid ProjectId { get; set; }

		public String ProjectName { get; set; }

		public String PspSiteIdentifier { get; set; }

		public PspDomainType? PspSitePurpose { get; set; }

		/// <summary>
		/// Fixed at the first read: a later change to PspSitePurpose does not change it. A null
		/// purpose caches an empty string, since a Nullable without a value gives "" from ToString.
		/// </summary>
		[XmlIgnore]
		public String PspSitePurposeCode => _pspSitePurposeCode ?? (_pspSitePurposeCode = PspSitePurpose.ToString());

		public Guid SiteId { get; set; }

		public Int32 SiteIdentifier { get; set; }

		public DomainType SitePurpose { get; set; }

		[XmlIgnore]
		public String SitePurposeCode => _sitePurposeCode ?? (_sitePurposeCode = SitePurpose.ToString());

		public Guid SiteVisitId { get; set; }

		public Int32 SiteVisitNumber { get; set; }

		public Int32? SiteVisitPolygonNumber { get; set; }

		public SiteVisitDomainType SiteVisitPurpose { get; set; }

		[XmlIgnore]
		public String SiteVisitPurposeCode => _siteVisitPurposeCode ?? (_siteVisitPurposeCode = SiteVisitPurpose.ToString());

		public String SiteVisitStatus { get; set; }

	} // DomainMetadata
} // SYDAFEN.Common.Domain.Metadata.Site
