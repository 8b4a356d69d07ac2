/*
 * Carries one sample site visit as one serializable object graph. It holds the visit's own values,
 * a CalibrationCall, a SiteNavigation, and child collections of plot, tree, measurement, crew,
 * boundary, transect and validation records. The constructor creates every collection empty, so a
 * new instance can be filled by Add calls without null checks. Many members carry
 * GroundCallExportExclude, which splits the type into a tagged group and an untagged group. The
 * untagged group holds the visit keys, dates, status, comments, access codes, navigation,
 * calibration call, plot details, sample measurements and tree details.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using SYDAFEN.BaseStation.DataTransfer.Contract;
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class SampleSiteVisit {
        /// <summary>
        /// All nine collections start as empty List instances. The setters stay public, so a later
        /// assignment of null brings back the null case this constructor avoids, and code that
        /// reads these collections must still handle it.
        /// </summary>
        public SampleSiteVisit() {
            GroundSampleCrewActivities = new List<GroundSampleCrewActvty>();
            PlotDetails = new List<PlotDetail>();
            PolygonBoundaries = new List<PolygonBoundary>();
            SampleMeasurements = new List<SampleMeasurement>();
            SiteAccessCodes = new List<string>();
            SiteAccessIssueCodes = new List<string>();
            TreeDetails = new List<TreeDetail>();
            ValidationResults = new List<ValidationResult>();
            VriTransects = new List<VriTransect>();
        }

        /// <summary>
        /// Adding or removing GroundCallExportExclude on a member moves that member from one group
        /// to the other, so decide it deliberately for each new property.
        /// </summary>
        [GroundCallExportExclude]
        public string AirPhotoFlightNumber { get; set; }
        [GroundCallExportExclude]
        public int? AirPhotoNumber { get; set; }
        [GroundCallExportExclude]
        public int? BatchNumber { get; set; }
        /// <summary>
        /// Unlike the collections, this reference is not created by the constructor and stays null
        /// until it is assigned; the same holds for SiteNavigation.
        /// </summary>
        public CalibrationCall CalibrationCall { get; set; }
        [GroundCallExportExclude]
        public bool CallGradesReqdInd { get; set; }
        [GroundCallExportExclude]
        public bool? CenterStakeOkInd { get; set; }
        public string CollectionSoftware { get; set; }
        public string CollectionSoftwareVersion { get; set; }
        public string CommentText { get; set; }
        [GroundCallExportExclude]
        public float? DistanceToDisturbance { get; set; }
        [GroundCallExportExclude]
        public ICollection<GroundSampleCrewActvty> GroundSampleCrewActivities { get; set; }
        [GroundCallExportExclude]
        public Guid GroundSampleProjectGuid { get; set; }
        [GroundCallExportExclude]
        public int? GrowingSeasonYear { get; set; }
        [GroundCallExportExclude]
        public DateTime? GrowthSeasonEndDate { get; set; }
        [GroundCallExportExclude]
        public DateTime? GrowthSeasonStartDate { get; set; }
        [GroundCallExportExclude]
        public float? GrowthYearFraction { get; set; }
        [GroundCallExportExclude]
        public string NotesToCrew { get; set; }
        [GroundCallExportExclude]
        public bool? Photo70mmInd { get; set; }
        [GroundCallExportExclude]
        public int? PhotoGridXCoord { get; set; }
        [GroundCallExportExclude]
        public int? PhotoGridYCoord { get; set; }
        public ICollection<PlotDetail> PlotDetails { get; set; }
        [GroundCallExportExclude]
        public ICollection<PolygonBoundary> PolygonBoundaries { get; set; }
        [GroundCallExportExclude]
        public int? PolygonNumber { get; set; }
        [GroundCallExportExclude]
        public float? SampleBreakPoint { get; set; }
        [GroundCallExportExclude]
        public string SampleBreakPointType { get; set; }
        public ICollection<SampleMeasurement> SampleMeasurements { get; set; }
        /// <summary>
        /// A non-nullable Guid reads Guid.Empty until it is assigned, so an unset key is not null
        /// and cannot be caught by a null check.
        /// </summary>
        public Guid SampleSiteGuid { get; set; }
        public string SampleSitePurposeTypeCode { get; set; }
        public DateTime? SampleSiteVisitEndDate { get; set; }
        /// <summary>
        /// TreeDetail and SiteNavigation each have a SampleSiteVisitGuid of the same type, so child
        /// records can point back to a visit by this key. Nothing in this class keeps those values
        /// equal to this one.
        /// </summary>
        public Guid SampleSiteVisitGuid { get; set; }
        public DateTime? SampleSiteVisitStartDate { get; set; }
        public string SampleSiteVisitStatusCode { get; set; }
        [GroundCallExportExclude]
        public bool? SelectivelyLoggedInd { get; set; }
        /// <summary>
        /// Both access lists hold bare code strings, and a List accepts duplicate codes.
        /// </summary>
        public ICollection<string> SiteAccessCodes { get; set; }
        public ICollection<string> SiteAccessIssueCodes { get; set; }
        public string SiteEventPurposeCode { get; set; }
        public SiteNavigation SiteNavigation { get; set; }
        [GroundCallExportExclude]
        public string StandDisturbanceCode { get; set; }
        [GroundCallExportExclude]
        public string StandStructureCode { get; set; }
        [GroundCallExportExclude]
        public bool? StemMappedInd { get; set; }
        [GroundCallExportExclude]
        public bool StemMapReqdInd { get; set; }
        [GroundCallExportExclude]
        public bool StumpsReqdInd { get; set; }
        public ICollection<TreeDetail> TreeDetails { get; set; }
        [GroundCallExportExclude]
        public bool? TypicalEcologyInd { get; set; }
        [GroundCallExportExclude]
        public bool? TypicalTreesInd { get; set; }
        [GroundCallExportExclude]
        public bool UseAuxDeadFallenInd { get; set; }
        [GroundCallExportExclude]
        public ICollection<ValidationResult> ValidationResults { get; set; }
        [GroundCallExportExclude]
        public string ValidationRulesetVersion { get; set; }
        [GroundCallExportExclude]
        public DateTime? ValidationRunDate { get; set; }
        /// <summary>
        /// VisitNumber is a plain int, so an unset value reads 0 and cannot be told apart from a
        /// recorded 0.
        /// </summary>
        [GroundCallExportExclude]
        public int VisitNumber { get; set; }
        [GroundCallExportExclude]
        public ICollection<VriTransect> VriTransects { get; set; }
    }
}
