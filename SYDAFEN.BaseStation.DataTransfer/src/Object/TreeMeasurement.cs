/*
 * Carries one tree's measurement record as a data transfer object: ages, diameters, heights, crown
 * and stance codes, indicator flags, and child collections of damage occurrences and loss
 * indicators. Most members carry the GroundCallExportExclude attribute from the Contract
 * namespace. The unmarked ones are the ages and age correction, the diameters, length, prorate
 * values, comment, crown class code and the identifying Guids. The record links to its layer, tree
 * and sample measurement through Guid properties, and to an optional VriTreeMeasurement object.
 */
using SYDAFEN.BaseStation.DataTransfer.Contract;
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class TreeMeasurement
    {
        /// <summary>
        /// Both child collections start as empty lists, so code can add to them or loop over them
        /// without first checking for null.
        /// </summary>
        public TreeMeasurement()
        {
            TreeDamageOccurrences = new List<TreeDamageOccurrence>();
            TreeLossIndicators = new List<TreeLossIndicator>();
        }

        /// <summary>
        /// Nullable members keep an unrecorded value apart from zero, while the plain bool flags
        /// read as false whenever nothing has set them.
        /// </summary>
        [GroundCallExportExclude]
        public int? AgeCoreMissedYears { get; set; }

        [GroundCallExportExclude]
        public int? AgeCoreMissedYearsLab { get; set; }

        [GroundCallExportExclude]
        public bool AgeCoreTakenInd { get; set; }

        /// <summary>
        /// AgeCorrection, BoringAge, TotalAge and the other age values are stored independently,
        /// and the class computes none of them from the others.
        /// </summary>
        public int? AgeCorrection { get; set; }

        public float? AgeMeasmtHeight { get; set; }

        [GroundCallExportExclude]
        public string AgeMeasureCode { get; set; }

        [GroundCallExportExclude]
        public bool AgeRepresentativeInd { get; set; }

        public int? BoringAge { get; set; }

        [GroundCallExportExclude]
        public bool BrokenTopInd { get; set; }

        public string CommentText { get; set; }

        public string CrownClassCode { get; set; }

        public float? Diameter { get; set; }

        public float? DiameterAtBoringHeight { get; set; }

        [GroundCallExportExclude]
        public float? DiameterMeasmtHeight { get; set; }

        [GroundCallExportExclude]
        public bool DiameterRepresentativeInd { get; set; }

        [GroundCallExportExclude]
        public string DiameterSourceCode { get; set; }

        [GroundCallExportExclude]
        public bool ExtraTreeInd { get; set; }

        [GroundCallExportExclude]
        public bool FallingHazardInd { get; set; }

        [GroundCallExportExclude]
        public string HeightCrownSourceCode { get; set; }

        [GroundCallExportExclude]
        public string HeightSourceCode { get; set; }

        [GroundCallExportExclude]
        public float? HeightToLeaningTip { get; set; }

        [GroundCallExportExclude]
        public float? HeightToLiveCrown { get; set; }

        /// <summary>
        /// A null LayerGuid means no layer is set, unlike the non-nullable Guid keys, which hold
        /// Guid.Empty when nothing assigns them.
        /// </summary>
        public Guid? LayerGuid { get; set; }

        [GroundCallExportExclude]
        public bool LeadingSpeciesTreeInd { get; set; }

        [GroundCallExportExclude]
        public int? LeaningTreeBearing { get; set; }

        public float? Length { get; set; }

        [GroundCallExportExclude]
        public int? LiveCrownPercent { get; set; }

        [GroundCallExportExclude]
        public string MeasurementAnomalyCode { get; set; }

        [GroundCallExportExclude]
        public int? MicroscopeAge { get; set; }

        [GroundCallExportExclude]
        public bool OtherTreeInd { get; set; }

        public float? ProrateLength { get; set; }

        public int? ProrateRingCount { get; set; }

        [GroundCallExportExclude]
        public int? RadialIncrementLast10Yr { get; set; }

        [GroundCallExportExclude]
        public int? RadialIncrementLast20Yr { get; set; }

        [GroundCallExportExclude]
        public int? RadialIncrementLast5Yr { get; set; }

        [GroundCallExportExclude]
        public bool RandomTreeInd { get; set; }

        [GroundCallExportExclude]
        public int? RemainingBarkPercent { get; set; }

        [GroundCallExportExclude]
        public bool ResidualInd { get; set; }

        /// <summary>
        /// Same name and type as the key on VriSampleMeasurement, which lets a tree measurement be
        /// matched to its sample measurement.
        /// </summary>
        public Guid SampleMeasurementGuid { get; set; }

        [GroundCallExportExclude]
        public bool SecondSpeciesTreeInd { get; set; }

        [GroundCallExportExclude]
        public float? SiteIndex { get; set; }

        [GroundCallExportExclude]
        public bool SpeciesChangeInd { get; set; }

        [GroundCallExportExclude]
        public bool SpiralGrainInd { get; set; }

        [GroundCallExportExclude]
        public bool? SuitableForHeightInd { get; set; }

        [GroundCallExportExclude]
        public bool TopHeightTreeInd { get; set; }

        public int? TotalAge { get; set; }

        [GroundCallExportExclude]
        public ICollection<TreeDamageOccurrence> TreeDamageOccurrences { get; set; }

        [GroundCallExportExclude]
        public string TreeExtantCode { get; set; }

        public Guid TreeGuid { get; set; }

        [GroundCallExportExclude]
        public ICollection<TreeLossIndicator> TreeLossIndicators { get; set; }

        /// <summary>
        /// VriTreeMeasurement carries this same Guid in its own TreeMeasurementGuid property, which
        /// pairs the two records.
        /// </summary>
        public Guid TreeMeasurementGuid { get; set; }

        [GroundCallExportExclude]
        public string TreeStanceCode { get; set; }

        [GroundCallExportExclude]
        public string TreeSuppressionCode { get; set; }

        [GroundCallExportExclude]
        public bool VertDistanceMeasReqInd { get; set; }

        [GroundCallExportExclude]
        public bool VeteranInd { get; set; }

        /// <summary>
        /// Refers to the VriTreeMeasurement type in the Object namespace, which lacks the
        /// WildlifeUseCode property of the NVAF class with the same name.
        /// </summary>
        [GroundCallExportExclude]
        public VriTreeMeasurement VriTreeMeasurement { get; set; }
    }
}
