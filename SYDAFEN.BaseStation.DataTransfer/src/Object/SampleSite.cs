/*
 * Serializable transfer record for one sample site: ecological zone codes, location, identifiers
 * and the access notes, plots and visits recorded at it. Many administrative fields carry
 * GroundCallExportExclude, and both GroundCallFileTransfer and GroundSampleProject hold lists of
 * these sites. LastVisit picks the latest visit by VisitNumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.BaseStation.DataTransfer.Contract;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class SampleSite
    {
        public SampleSite()
        {
            // All three child lists start empty, so a new site can take notes, plots and visits
            // without null checks.
            AccessNotes = new List<AccessNote>();
            Plots = new List<Plot>();
            SampleSiteVisits = new List<SampleSiteVisit>();
        }

        [GroundCallExportExclude]
        public ICollection<AccessNote> AccessNotes { get; set; }

        public int? AuxiliaryPlotSpacing { get; set; }

        public string BecZoneCode { get; set; }

        public string BgcPhase { get; set; }

        public string BgcSubzone { get; set; }

        public string BgcVariant { get; set; }

        public string CommentText { get; set; }

        [GroundCallExportExclude]
        public int? Elevation { get; set; }

        /// <summary>
        /// EstablishmentYear and SiteIdentifier are plain ints, so an unset value reads as 0 rather
        /// than null.
        /// </summary>
        public int EstablishmentYear { get; set; }

        [GroundCallExportExclude]
        public DateTime? ExpectedRemeasurementDate { get; set; }

        [GroundCallExportExclude]
        public int? MeasurementInterval { get; set; }

        [GroundCallExportExclude]
        public int? OrgUnitNo { get; set; }

        public ICollection<Plot> Plots { get; set; }

        public PointLocation PointLocation { get; set; }

        /// <summary>
        /// The location is held both embedded and as a nullable GUID, and nothing here keeps the
        /// two in step.
        /// </summary>
        public Guid? PointLocationGuid { get; set; }

        [GroundCallExportExclude]
        public string PspSampleSiteTypeCode { get; set; }

        [GroundCallExportExclude]
        public string PspSiteIdentifier { get; set; }

        [GroundCallExportExclude]
        public string SampleSelectionMthdlgyCode { get; set; }

        public Guid SampleSiteGuid { get; set; }

        public ICollection<SampleSiteVisit> SampleSiteVisits { get; set; }

        [GroundCallExportExclude]
        public string SiteConditionCode { get; set; }

        public int SiteIdentifier { get; set; }

        public float? SiteIndex { get; set; }

        [GroundCallExportExclude]
        public int? SiteRanking { get; set; }

        [GroundCallExportExclude]
        public string SiteStatusCode { get; set; }

        [GroundCallExportExclude]
        public bool SuitableForRemeasureInd { get; set; }

        [GroundCallExportExclude]
        public int? TflNumber { get; set; }

        [GroundCallExportExclude]
        public string TimberSupplyAreaCode { get; set; }

        [GroundCallExportExclude]
        public string TimberSupplyBlockCode { get; set; }

        [GroundCallExportExclude]
        public string TsaSourceCode { get; set; }

        /// <summary>
        /// Returns the visit with the largest VisitNumber; visits numbered 1, 3, 2 give visit 3.
        /// OrderByDescending is stable, so on a tie the first such visit in collection order wins.
        /// With no visits First throws InvalidOperationException, and if SampleSiteVisits has been
        /// set to null the LINQ call throws ArgumentNullException.
        /// </summary>
        public SampleSiteVisit LastVisit()
        {
            return SampleSiteVisits.OrderByDescending(sv => sv.VisitNumber).First();
        }
    }
}
