/*
 * Fills a header of site and visit details from one 21-column row and returns 21. Map reads
 * columns in an order of its own, unrelated to the property order, so the row must follow Map, not
 * the declarations.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
	internal class VriHeaderQm : IQueryModel
	{
		public string BgcPhase { get; set; }
		public string BgcSubzone { get; set; }
		public string BgcVariant { get; set; }
		public string BgcZone { get; set; }
		public string Comments { get; set; }
		public DateTime? EndDate { get; set; }
		public string HasTypicalTrees { get; set; }
		public bool? IsStemMapped { get; set; }
		public bool? IsStemMapRequired { get; set; }
		public string IsTypicalEcology { get; set; }
		public string MeasurementStatus { get; set; }
		public string NotesToCrew { get; set; }
		public string SiCalcLocationCode { get; set; }
		public string SiteAccessCodes { get; set; }
		public string SiteAccessIssueCodes { get; set; }
		public Guid SiteId { get; set; }
		public int SitePurpose { get; set; }
		public Guid SiteVisitId { get; set; }
		public string StandDisturbance { get; set; }
		public DateTime? StartDate { get; set; }
		public string Status { get; set; }

		public virtual int Map(object[] results)
		{
			var mapper = 0;

			// SiteId at index 0, SitePurpose at 15 and SiteVisitId at 16 are the only columns cast
			// without DbNullable, so they must be present as a Guid, an int and a Guid.
			SiteId = (Guid)results[mapper++];
			// The four biogeoclimatic codes are held as separate strings, read in phase, subzone,
			// variant, zone order.
			BgcPhase = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			BgcSubzone = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			BgcVariant = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			BgcZone = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			SiCalcLocationCode = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			Comments = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			HasTypicalTrees = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			Status = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			// IsStemMapped at index 9 and IsStemMapRequired at index 19 are nullable, so a missing
			// flag stays null instead of becoming false.
			IsStemMapped = (bool?)QueryModelExtensions.DbNullable(results[mapper++]);
			IsTypicalEcology = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			MeasurementStatus = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			NotesToCrew = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			SiteAccessCodes = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			SiteAccessIssueCodes = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			// SitePurpose is kept as a raw int here rather than an enum.
			SitePurpose = (int)results[mapper++];
			SiteVisitId = (Guid)results[mapper++];
			StandDisturbance = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			StartDate = (DateTime?)QueryModelExtensions.DbNullable(results[mapper++]);
			IsStemMapRequired = (bool?)QueryModelExtensions.DbNullable(results[mapper++]);
			EndDate = (DateTime?)QueryModelExtensions.DbNullable(results[mapper++]);

			return mapper;
		}
	}
}
