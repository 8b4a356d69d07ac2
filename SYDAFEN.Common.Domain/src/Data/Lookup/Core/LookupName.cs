/*
 * Holds the string name of every lookup list as a public constant and exposes them all as one list
 * through reflection. Domain classes tag properties with LookupSource attributes whose strings
 * equal these values, for example LogGrade and TreeSpecies, so an attribute string and a value
 * here must be spelled the same to line up. Values reflects over the class's public fields on each
 * read, so any public field added here becomes part of that list.
 */
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Domain.Data.Lookup.Core
{
    /// <summary>
    /// Constant names are not always the same as their values, so compare against the value string,
    /// which is what Values returns and what LookupSource attributes hold.
    /// </summary>
    public static class LookupName
    {
        public const string ACCESS_ISSUE = "AccessIssue";
        public const string ACCESS_TYPE = "AccessType";
        public const string AGE_MEASURE = "AgeMeasure";
        /// <summary>
        /// A distinct name from AGE_MEASURE, and the two are separate entries in Values.
        /// </summary>
        public const string AGE_MEASURE_GROUND_CALL = "AgeMeasureGroundCall";
        public const string AGE_SOURCE = "AgeSource";
        public const string ASSESSMENT_TYPE = "AssessmentType";
        public const string BARK_RETENTION = "BarkRetention";
        /// <summary>
        /// Same string as the BasalAreaFactorValue class name in Lookup.Manual.
        /// </summary>
        public const string BASAL_AREA_FACTOR_VALUE = "BasalAreaFactorValue";
        /// <summary>
        /// A separate entry from BASAL_AREA_FACTOR_VALUE, like the other GroundCall names.
        /// </summary>
        public const string BASAL_AREA_FACTOR_VALUE_GROUND_CALL = "BasalAreaFactorValueGroundCall";
        public const string BASAL_DIAMETER_CLASS = "BasalDiameterClass";
        /// <summary>
        /// Same string as the BioGeoClimatic class name in Lookup.Manual.
        /// </summary>
        public const string BIO_GEO_CLIMATIC = "BioGeoClimatic";
        /// <summary>
        /// Named by the LookupSource attribute on ProgramPurpose.BusinessProgram.
        /// </summary>
        public const string BUSINESS_PROGRAM = "BusinessProgram";
        /// <summary>
        /// Same string as the CallGradeCriteria class name.
        /// </summary>
        public const string CALL_GRADE_CRITERIA = "CallGradeCriteria";
        public const string CANOPY_GAPS = "CanopyGaps";
        public const string CERTAINTY_RATING = "CertaintyRating";
        public const string CERTIFICATION_TYPE = "CertificationType";
        public const string COORDINATE_SOURCE = "CoordinateSource";
        public const string CROWN_CLASS = "CrownClass";
        public const string CROWN_CONDITION = "CrownCondition";
        public const string CROWN_LAYER = "CrownLayer";
        /// <summary>
        /// Named by the LookupSource attribute on DamageAgentSeverityRating.DamageAgent.
        /// </summary>
        public const string DAMAGE_AGENT = "DamageAgent";
        /// <summary>
        /// Named by SeverityRatingAllowedValue.DamageAgentSeverity, while
        /// DamageAgentSeverityRating's DamageAgentSeverity property names SEVERITY_RATING instead.
        /// </summary>
        public const string DAMAGE_AGENT_SEVERITY = "DamageAgentSeverity";
        /// <summary>
        /// Same string as the DamageAgentSeverityRating class name.
        /// </summary>
        public const string DAMAGE_AGENT_SEVERITY_RATING = "DamageAgentSeverityRating";
        /// <summary>
        /// The constant name puts ALL first but the value puts All last, so a search by the value
        /// must use DamageAgentSeverityRatingAll.
        /// </summary>
        public const string ALL_DAMAGE_AGENT_SEVERITY_RATING = "DamageAgentSeverityRatingAll";
        public const string DECAY_CLASS = "DecayClass";
        public const string DECAY_SHAPE = "DecayShape";
        public const string DECAY_TYPE = "DecayType";
        public const string DIAMETER_SOURCE = "DiameterSource";
        /// <summary>
        /// Same string as the DimensionLimits class name.
        /// </summary>
        public const string DIMENSION_LIMITS = "DimensionLimits";
        public const string DISTURBANCE = "Disturbance";
        public const string DOWN_TREE_POSITION = "DownTreePosition";
        public const string ECOLOGICAL_LAYER = "EcologicalLayer";
        public const string ENTRANCE = "Entrance";
        public const string FLOOD_HAZARD = "FloodHazard";
        /// <summary>
        /// Named by the LookupSource attribute on VegetativeLayerSummary.ForestCoverLayer.
        /// </summary>
        public const string FOREST_COVER_LAYER = "ForestCoverLayer";
        public const string FOREST_INVENTORY_ZONE = "ForestInventoryZone";
        public const string FORM = "Form";
        public const string FORM_SEVERITY_IMPACT = "FormSeverityImpact";
        public const string GROUND_CALL_MEASURE = "GroundCallMeasure";
        public const string GROUND_PHOTO_TYPE = "GroundPhotoType";
        public const string HEIGHT_CROWN_SOURCE = "HeightCrownSource";
        public const string HEIGHT_DIAMETER_CURVE_USE = "HeightDiameterCurveUse";
        public const string HEIGHT_SOURCE = "HeightSource";
        public const string HERB_AND_MOSS_SPECIES = "HerbAndMossSpecies";
        public const string HERB_COVER_TYPE = "HerbCoverType";
        public const string HERBACEOUS_FORAGE_DEGREE = "HerbaceousForageDegree";
        public const string HORIZON_MEASUREMENT_TYPE = "HorizonMeasurementType";
        public const string HUMUS_FORM = "HumusForm";
        public const string INSTALLATION_STATUS = "InstallationStatus";
        /// <summary>
        /// Named by the LookupSource attribute on LandCoverClassification.LandBaseType.
        /// </summary>
        public const string LAND_BASE_TYPE = "LandBaseType";
        public const string LAND_COVER_CLASS = "LandCoverClass";
        /// <summary>
        /// Same string as the LandCoverClassification class name, and a different string from
        /// LAND_COVER_CLASS above.
        /// </summary>
        public const string LAND_COVER_CLASSIFICATION = "LandCoverClassification";
        /// <summary>
        /// Named by LandCoverClassification.LandCoverComponent.
        /// </summary>
        public const string LAND_COVER_COMPONENT = "LandCoverComponent";
        /// <summary>
        /// Named by LandCoverClassification.LandCoverType.
        /// </summary>
        public const string LAND_COVER_TYPE = "LandCoverType";
        /// <summary>
        /// Named by LandCoverClassification.LandscapePosition.
        /// </summary>
        public const string LANDSCAPE_POSITION = "LandscapePosition";
        public const string LAYER = "Layer";
        public const string LEADER_CONDITION = "LeaderCondition";
        /// <summary>
        /// Named by the LookupSource attribute on CallGradeCriteria.LogGrade.
        /// </summary>
        public const string LOG_GRADE = "LogGrade";
        public const string MEASUREMENT_ANOMALY = "MeasurementAnomaly";
        public const string MEASUREMENT_LOCATION = "MeasurementLocation";
        public const string MEASUREMENT_STATUS = "MeasurementStatus";
        public const string MICRO_PLOT_LAYER = "MicroPlotLayer";
        /// <summary>
        /// The value spells Microtopography as one word with a lower-case t, unlike the constant
        /// name.
        /// </summary>
        public const string MICRO_TOPOGRAPHY = "Microtopography";
        public const string MODIFYING_PROCESS = "ModifyingProcess";
        public const string MORTALITY_BASIS = "MortalityBasis";
        public const string NATURAL_DISTURBANCE = "NaturalDisturbance";
        /// <summary>
        /// Named by LandCoverClassification.NonVegetatedCategory.
        /// </summary>
        public const string NON_VEGETATED_CATEGORY = "NonVegetatedCategory";
        public const string NVAF_PATHOLOGY_TYPE = "NvafPathologyType";
        public const string NVAF_PURPOSE = "NvafPurpose";
        public const string OLD_GROWTH_FOREST = "OldGrowthForest";
        public const string PARTIAL_PLOT_REASON = "PartialPlotReason";
        public const string PIECE_SHAPE = "PieceShape";
        public const string PLOT_CATEGORY = "PlotCategory";
        public const string PLOT_DIAGRAM_TYPE = "PlotDiagramType";
        /// <summary>
        /// Named by the LookupSource attribute on PurposeMeasurementType.PlotMeasurementType.
        /// </summary>
        public const string PLOT_MEASUREMENT_TYPE = "PlotMeasurementType";
        public const string PLOT_SEGMENT = "PlotSegment";
        public const string PLOT_SHAPE = "PlotShape";
        public const string PLOT_TREATMENT_TYPE = "PlotTreatmentType";
        public const string POINT_LOCATION_TYPE = "PointLocationType";
        /// <summary>
        /// Same string as the ProgramPurpose class name.
        /// </summary>
        public const string PROGRAM_PURPOSE = "ProgramPurpose";
        public const string PROJECT_ROLE = "ProjectRole";
        public const string PROJECT_STATUS = "ProjectStatus";
        public const string PRUNE_TREE_CONDITION = "PruneTreeCondition";
        /// <summary>
        /// The value differs from the constant name: it reads PspSitePurpose.
        /// </summary>
        public const string PSP_SAMPLE_TYPE = "PspSitePurpose";
        public const string REFERENCE_FEATURE_TYPE = "ReferenceFeatureType";
        public const string RESIDUAL_TREE = "ResidualTree";
        public const string SAMPLE_SELECTION_METHODOLOGY = "SampleSelectionMethodology";
        public const string SCAR = "Scar";
        /// <summary>
        /// Named by the LookupSource attribute on DamageAgentSeverityRating.DamageAgentSeverity.
        /// </summary>
        public const string SEVERITY_RATING = "SeverityRating";
        /// <summary>
        /// Same string as the SeverityRatingAllowedValue class name.
        /// </summary>
        public const string SEVERITY_RATING_ALLOWED_VALUE = "SeverityRatingAllowedValue";
        public const string SHOOTS_VIGOUR = "ShootsVigour";
        /// <summary>
        /// The value keeps the Extance spelling, and any key compared with it must match exactly.
        /// </summary>
        public const string SHRUB_EXTANCE = "ShrubExtance";
        public const string SHRUB_SPECIES = "ShrubSpecies";
        public const string SILVICULTURAL_SYSTEM = "SilviculturalSystem";
        public const string SITE_CONDITION = "SiteCondition";
        public const string SITE_DESCRIPTION_LOCATION = "SiteDescriptionLocation";
        public const string SITE_INDEX_SOURCE = "SiteIndexSource";
        public const string SITE_POSITION_MESO = "SitePositionMeso";
        /// <summary>
        /// Named by both ProgramPurpose.SitePurposeType and PurposeMeasurementType.SitePurposeType.
        /// </summary>
        public const string SITE_PURPOSE_TYPE = "SitePurposeType";
        /// <summary>
        /// Same string as the SiteSeries class name.
        /// </summary>
        public const string SITE_SERIES = "SiteSeries";
        public const string SITE_STATUS = "SiteStatus";
        public const string SITE_UNIFORMITY = "SiteUniformity";
        public const string SITE_VISIT_PURPOSE = "SiteVisitPurpose";
        public const string SITE_VISIT_RESPONSIBILITY = "SiteVisitResponsibility";
        public const string SITE_VISIT_STATUS = "SiteVisitStatus";
        public const string SMALL_TREE_TALLY_CLASS = "SmallTreeTallyClass";
        public const string SMALL_WOODY_DEBRIS_CLASS = "SmallWoodyDebrisClass";
        public const string SNAGS = "Snags";
        public const string SNAGS_CWD_RATING = "SnagsCwdRating";
        /// <summary>
        /// The value uses the Colour spelling while the constant name uses COLOR.
        /// </summary>
        public const string SOIL_COLOR = "SoilColour";
        public const string SOIL_COMPOSITION = "SoilComposition";
        public const string SOIL_DRAINAGE = "SoilDrainage";
        public const string SOIL_MOISTURE = "SoilMoisture";
        public const string SOIL_MOISTURE_REGIME = "SoilMoistureRegime";
        public const string SOIL_NUTRIENT_REGIME = "SoilNutrientRegime";
        public const string SOIL_PIT_LOCATION = "SoilPitLocation";
        public const string SOIL_SAMPLE_METHOD = "SoilSampleMethod";
        public const string SOIL_SAMPLE_TYPE = "SoilSampleType";
        public const string SOIL_TEXTURE = "SoilTexture";
        /// <summary>
        /// Named by VegetativePlotItem.Species, and a separate string from TREE_SPECIES.
        /// </summary>
        public const string SPECIES = "Species";
        public const string STAND_AGE = "StandAge";
        public const string STAND_DISTURBANCE = "StandDisturbance";
        public const string STAND_ORIGIN = "StandOrigin";
        public const string STAND_STRUCTURE = "StandStructure";
        public const string STEM_MAP_TYPE = "StemMapType";
        public const string STEM_SCAR = "StemScar";
        public const string STEM_SCAR_SEVERITY = "StemScarSeverity";
        public const string STRUCTURAL_STAGES = "StructuralStages";
        public const string SUBSTRATE_LIMIT = "SubstrateLimit";
        public const string SUBSTRATE_TYPE = "SubstrateType";
        public const string SUCCESSION_STAGE = "SuccessionStage";
        public const string SUCCESSION_STAND_STRUCTURE = "SuccessionStandStructure";
        public const string SUCCESSION_WETLAND_CLASS = "SuccessionWetlandClass";
        public const string SUCCESSIONAL_STABILITY = "SuccessionalStability";
        public const string SURFACE_EXPRESSION = "SurfaceExpression";
        public const string SURFACE_SHAPE = "SurfaceShape";
        public const string SURFICIAL_MATERIAL = "SurficialMaterial";
        public const string SWEEP = "Sweep";
        public const string DISTANCE_TARGET = "DistanceTarget";
        public const string TIMBER_SUPPLY_AREA = "TimberSupplyArea";
        public const string TIMBER_SUPPLY_AREA_SOURCE = "TimberSupplyAreaSource";
        public const string TIMBER_SUPPLY_BLOCK = "TimberSupplyBlock";
        public const string TOP_HEIGHT_SECTOR = "TopHeightSector";
        public const string TRANSECT_TYPE = "TransectType";
        public const string TREE_AGE = "TreeAge";
        public const string TREE_AND_SHRUB_SPECIES = "TreeAndShrubSpecies";
        public const string TREE_CLASS = "TreeClass";
        public const string TREE_EXTANT = "TreeExtant";
        public const string TREE_EXTANT_STANCE = "TreeExtantStance";
        public const string TREE_HARVESTING = "TreeHarvesting";
        /// <summary>
        /// Named by DamageAgentSeverityRating.TreeLossIndicator.
        /// </summary>
        public const string TREE_LOSS_INDICATOR = "TreeLossIndicator";
        public const string TREE_LOSS_INDICATOR_LOCATION = "TreeLossIndicatorLocation";
        public const string TREE_SIZE = "TreeSize";
        /// <summary>
        /// Named by both VegetativeSpecies.TreeSpecies and TreeSpeciesGradingXRef.TreeSpecies.
        /// </summary>
        public const string TREE_SPECIES = "TreeSpecies";
        /// <summary>
        /// Named by both CallGradeCriteria.TreeSpeciesGrading and
        /// TreeSpeciesGradingXRef.TreeSpeciesGrading.
        /// </summary>
        public const string TREE_SPECIES_GRADING = "TreeSpeciesGrading";
        /// <summary>
        /// Same string as the TreeSpeciesGradingXRef class name.
        /// </summary>
        public const string TREE_SPECIES_GRADING_XREF = "TreeSpeciesGradingXRef";
        public const string TREE_STANCE = "TreeStance";
        public const string TREE_SUPPRESSION = "TreeSuppression";
        public const string TREE_TAG_CONDITION = "TreeTagCondition";
        public const string VALIDATION_RESULT_TYPE = "ValidationResultType";
        public const string VEGETATIVE_COVER_ORIGIN = "VegetativeCoverOrigin";
        /// <summary>
        /// Shares its value with VEGETATIVE_LIFEFORMS on the next line, so Values contains
        /// VegetativeLifeforms twice. VegetativeSpecies.Lifeform names this string.
        /// </summary>
        public const string VEGETATIVE_LIFE_FORMS = "VegetativeLifeforms";
        public const string VEGETATIVE_LIFEFORMS = "VegetativeLifeforms";
        /// <summary>
        /// Same string as the VegetativePhenologicalClass class name.
        /// </summary>
        public const string VEGETATIVE_PHENOLOGICAL_CLASS = "VegetativePhenologicalClass";
        public const string VEGETATIVE_REGENERATION = "VegetativeRegeneration";
        /// <summary>
        /// Same string as the VegetativeSpecies class name.
        /// </summary>
        public const string VEGETATIVE_SPECIES = "VegetativeSpecies";
        public const string VERTICAL_COMPLEXITY = "VerticalComplexity";
        public const string VERTICAL_STRUCTURE = "VerticalStructure";
        public const string WALKTHROUGH_TREE = "WalkthroughTree";
        public const string WILDLIFE_SPECIES = "WildlifeSpecies";
        public const string WILDLIFE_USE = "WildlifeUse";
        public const string WOOD_CONDITION = "WoodCondition";
        public const string YES_NO = "YesNo";
        public const string YES_BLANK = "YesBlank";

        /// <summary>
        /// Builds a new list on each read, so callers may change the returned list without
        /// affecting later reads. Because of the cast to string, a public field of any other type
        /// added here would make every read throw InvalidCastException.
        /// </summary>
        public static IList<string> Values
        {
            get
            {
                // GetFields with no flags returns public static and instance fields. Each const is
                // a public static field, so GetValue(null) reads it without an instance.
                // Reflection promises no field order, so don't rely on the list following
                // declaration order.
                return typeof (LookupName).GetFields()
                    .Select(fieldInfo => (string) fieldInfo.GetValue(null)).ToList();
            }
        }
    }
}
