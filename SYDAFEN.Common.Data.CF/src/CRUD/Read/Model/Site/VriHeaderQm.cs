/*
 * Fills a site-visit header from one positional result row, reading 21 columns in a fixed order
 * and returning 21 as the count consumed.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    class VriHeaderQm : IQueryModel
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

        #region IQueryModel Members

        public virtual int Map(object[] results)
        {
            // The read order differs from the property order and must follow the column order of
            // the query that produced the row; a reordered select list would put values in the
            // wrong properties or fail a cast.
            var i = 0;

            // SiteId, SitePurpose and SiteVisitId are cast directly without DbNullable, so a
            // database null in those columns throws InvalidCastException; every other column goes
            // through DbNullable first and targets a nullable or reference type.
            SiteId = (Guid)results[i++];
            BgcPhase = (string)results[i++].DbNullable();
            BgcSubzone = (string)results[i++].DbNullable();
            BgcVariant = (string)results[i++].DbNullable();
            BgcZone = (string)results[i++].DbNullable();
            SiCalcLocationCode = (string)results[i++].DbNullable();
            Comments = (string)results[i++].DbNullable();
            HasTypicalTrees = (string)results[i++].DbNullable();
            Status = (string)results[i++].DbNullable();
            IsStemMapped = (bool?)results[i++].DbNullable();
            IsTypicalEcology = (string)results[i++].DbNullable();
            MeasurementStatus = (string)results[i++].DbNullable();
            NotesToCrew = (string)results[i++].DbNullable();
            SiteAccessCodes = (string)results[i++].DbNullable();
            SiteAccessIssueCodes = (string)results[i++].DbNullable();
            SitePurpose = (int)results[i++];
            SiteVisitId = (Guid)results[i++];
            StandDisturbance = (string) results[i++].DbNullable();
            StartDate = (DateTime?)results[i++].DbNullable();
            IsStemMapRequired = (bool?)results[i++].DbNullable();
            EndDate = (DateTime?)results[i++].DbNullable();

            return i;
        }

        #endregion
    }
}
