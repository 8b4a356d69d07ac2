/*
 * Collects the names of the data grids as string constants, one per grid, as ViewName does for
 * views. The values are the identities, and several repeat ViewName values exactly, such as
 * "Access Notes", "Shrubs" and "Tree Details", so a string alone does not say whether a view or a
 * grid is meant. As const fields, the values are compiled into every caller.
 */
namespace SYDAFEN.Common.Processor.Validation.Metadata.Core
{
    /// <summary>
    /// GridName
    /// </summary>
    public static class GridName
    {
        public const string ACCESS_NOTES = "Access Notes";
        public const string COARSE_WOODY_DEBRIS = "Coarse Woody Debris";
        public const string GROUND_CALL_CALCULATED_LAYERS = "Ground Call Calculated Layers";
        public const string GROUND_CALL_IMPORTS = "Ground Call Imports";
        public const string GROUND_CALL_OCULAR_LAYERS = "Ground Call Ocular Layers";
        /// <summary>
        /// The name is singular but the value is plural, "Ground Call Plot Clusters"; PLOT_CORNER
        /// does the same with "Plot Corners".
        /// </summary>
        public const string GROUND_CALL_PLOT_CLUSTER = "Ground Call Plot Clusters";
        public const string GROUND_CALL_PROJECT = "Ground Call Project";
        public const string GROUND_CALL_TOTALS = "Ground Call Totals";
        public const string LEADING_SPECIES = "Leading Species";
        public const string LOG_ASSESSMENT_LIST = "Log Assessment List";
        public const string LOG_ASSESSMENTS = "Log Assessments";
        public const string NON_VEGETATED_COVER = "Non-Vegetated Cover";
        public const string ORGANIC_SOIL_DESCRIPTION = "Organic Soil Description";
        public const string PLOT_CORNER = "Plot Corners";
        /// <summary>
        /// The value adds "List", which the constant name lacks.
        /// </summary>
        public const string RANGE_MICROPLOTS = "Range Microplots List";
        public const string SHRUBS = "Shrubs";
        public const string SITE_ECOSYSTEM_LOCATIONS_LIST = "Site Ecosystem Locations List";
        /// <summary>
        /// Grid counterpart of ViewName.SMALL_TREE_TALLY, with " List" appended to the same base
        /// text.
        /// </summary>
        public const string SMALL_TREE_TALLY_LIST = "Small Tree Dot Tally List";
        public const string SMALL_WOODY_DEBRIS = "Small Woody Debris";
        public const string SOIL_DESCRIPTION = "Soil Description";
        public const string SOIL_HORIZON = "Soil Horizon";
        public const string SOIL_SAMPLE = "Soil Sample";
        public const string STUMP_TALLY_LIST = "Stump Tally List";
        /// <summary>
        /// The value shortens natural disturbance to "Nat Dist".
        /// </summary>
        public const string SUCCESSION_HISTORY_NATURAL_DISTURBANCE = "Succession History Nat Dist";
        public const string SUCCESSION_HISTORY_ORIGINS = "Succession History Origins";
        public const string SUCCESSION_HISTORY_TREATMENTS = "Succession History Treatments";
        public const string SURFACE_SUBSTRATE = "Surface Substrate";
        public const string TREE_DAMAGE = "Tree Damage";
        public const string TREE_DAMAGE_LIST = "Tree Damage List";
        public const string TREE_DETAILS = "Tree Details";
        public const string TREE_LOSS_INDICATOR = "Tree Loss Indicator";
        public const string TREE_LOSS_INDICATOR_LIST = "Tree Loss Indicator List";
        /// <summary>
        /// The value shortens view model to "Vm".
        /// </summary>
        public const string VEGETATIVE_PLOT_ITEM_VIEW_MODEL = "Vegetative Plot Item Vm";
        public const string WALK_THRU = "Walk Thru";
    }
}
