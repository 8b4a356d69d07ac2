/*
 * Serializable transfer record for one calibration call, tied to a site visit through
 * SampleSiteVisitGuid, holding site and cover values plus child Layers and NonVegetatedCovers.
 * Nullable numbers let an unrecorded value stay null rather than zero.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class CalibrationCall
    {
        public float? BasalAreaFactor { get; set; }

        public int? BryoidCoverPercent { get; set; }

        public Guid CalibrationCallGuid { get; set; }

        public string CallIdentifier { get; set; }

        public int? DeadStemsPerHectare { get; set; }

        public int? HerbCoverPercent { get; set; }

        public string HerbCoverTypeCode { get; set; }

        public string LandCoverClassCode { get; set; }

        /// <summary>
        /// No constructor creates this collection or NonVegetatedCovers, so both are null on a new
        /// instance until assigned; each Layer and NonVegetatedCover points back through
        /// CalibrationCallGuid.
        /// </summary>
        public ICollection<Layer> Layers { get; set; }

        public string ModifyingProcessCode { get; set; }

        public int? NonVegetatedCoverPercent { get; set; }

        public ICollection<NonVegetatedCover> NonVegetatedCovers { get; set; }

        public int? NumberOfPoints { get; set; }

        public Guid SampleSiteVisitGuid { get; set; }

        public int? ShrubCrownClosurePercent { get; set; }

        public float? ShrubHeight { get; set; }

        public string SitePositionMesoCode { get; set; }

        public string SoilMoistureRegimeCode { get; set; }

        public string SoilNutrientRegimeCode { get; set; }

        public string SurfaceExpressionCode { get; set; }

        public float? TotalBasalArea { get; set; }

        public int? TotalDensity { get; set; }
    }
}
