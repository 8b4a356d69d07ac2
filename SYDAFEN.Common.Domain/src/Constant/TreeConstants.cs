/*
 * Holds fixed tree and plot measurement settings: plot radii in several sizes, count and size
 * limits, and a few string codes. Most are compile-time constants. The collections at the end are
 * built once, at type load, from several of those radii. Many radius names share the value 5.64
 * but are separate constants, so changing one does not change the others.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Domain.Constant
{
    public static class TreeConstants
    {
        public const float BREAST_HEIGHT = 1.3f;
        public const float CMI_PLOT_RADIUS = 11.28f;
        public const float CMI_SMALL_PLOT_DIAMETER_LIMIT = 9;
        public const float CMI_STUMP_TALLY_RADIUS = 2.52f;
        public const float ECO_PLOT_MAX_RADIUS = 25f;
        public const float ECO_PLOT_MEDIUM_RADIUS = 10f;
        public const float ECO_PLOT_MIN_RADIUS = 5.64f;
        public const int GROUND_CALL_OUT_SITE_TREE_MAX_NUMBER = 99;
        public const int GROUND_CALL_OUT_SITE_TREE_MIN_NUMBER = 80;
        public const float GROUND_CALL_PLOT_MAX_RADIUS = 5.64f;
        public const float GROUND_CALL_PLOT_MEDIUM_RADIUS = 3.99f;
        public const float GROUND_CALL_PLOT_MIN_RADIUS = 2.52f;
        /// <summary>
        /// PSP_SUB_PLOT_RADII, GroundCallPlotRadii, SmallTreeTallyRadii and EcoPlotSizes all read
        /// this constant, so changing it changes all four lists.
        /// </summary>
        public const float GROUND_CALL_PLOT_RADIUS = 5.64f;
        public const float GROUND_CALL_PLOT_TINY_RADIUS = 1.78f;
        public const float VARIABLE_RADIUS_INNER = 5.64f;
        public const float VARIABLE_RADIUS_OUTER = 10f;
        public const string EMPTY_TREE_ANOMALY_CODES = "DHN";
        public const int LAST_LOG_GRADE_LENGTH = 99;
        public const int MAX_DAMAGES = 5;
        public const int MAX_ELEVATION = 3500;
        public const int MAX_LOGS = 5;
        public const int MAX_LOSS_INDICATORS = 5;
        public const int MAX_SITE_VISITS = 3;
        public const int MAX_TAGGING_SECTOR = 8;
        public const float MIN_POSSIBLE_TREE_DIAMETER = 1;
        public const string OCULAR_LAYER_MEASUREMENT_TYPE = "Ocular";
        public const float SMALL_TREE_PLOT_MAX_RADIUS = 5.64f;
        public const float SMALL_TREE_PLOT_MEDIUM_RADIUS = 3.99f;
        public const float SMALL_TREE_PLOT_MIN_RADIUS = 2.52f;
        public const float TOP_HEIGHT_TREE_PLOT_RADIUS = 5.64f;
        public const string UNDAMAGED_CODE = "O";
        /// <summary>
        /// Ascending radii: 3.99, 5.64, 7.98, 9.77 and then CMI_PLOT_RADIUS at 11.28.
        /// </summary>
        public static readonly float[] PSP_SUB_PLOT_RADII = new [] { GROUND_CALL_PLOT_MEDIUM_RADIUS, GROUND_CALL_PLOT_RADIUS, 7.98f, 9.77f, CMI_PLOT_RADIUS };
        /// <summary>
        /// Ascending from the tiny to the full ground call radius: 1.78, 2.52, 3.99, 5.64.
        /// </summary>
        public static readonly float[] GroundCallPlotRadii = new [] { GROUND_CALL_PLOT_TINY_RADIUS, GROUND_CALL_PLOT_MIN_RADIUS, GROUND_CALL_PLOT_MEDIUM_RADIUS, GROUND_CALL_PLOT_RADIUS };
        public static readonly float[] SmallTreeTallyRadii = new [] { GROUND_CALL_PLOT_MIN_RADIUS, GROUND_CALL_PLOT_MEDIUM_RADIUS, GROUND_CALL_PLOT_RADIUS };
        /// <summary>
        /// Typed as IEnumerable, so callers see a sequence of 5.64, 10 and 25 rather than an array.
        /// </summary>
        public static readonly IEnumerable<float> EcoPlotSizes = new [] { GROUND_CALL_PLOT_RADIUS, ECO_PLOT_MEDIUM_RADIUS, ECO_PLOT_MAX_RADIUS };
    }
}
