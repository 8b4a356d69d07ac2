/*
 * Holds the display names of the application's views as string constants, one per screen or
 * dialog, so code can name a view by a constant instead of a literal. Nothing here computes or
 * looks anything up: the string values themselves identify each view, and they are the text any
 * matching code sees. These are const fields, so C# copies each value into every compiled caller,
 * and changing a value means rebuilding the code that uses it.
 */
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.Validation.Core
{
    /// <summary>
    /// Static, so it only groups constants and can never be instantiated.
    /// </summary>
    public static class ViewName 
    {

       


        public const string SITE_ACCESS = "Site Access";
        public const string LOOKUP_CODE = "Lookup Code";
        public const string CANNED_NOTES = "Canned Notes";
        public const string ACCESS_NOTES = "Access Notes";
        public const string ACCESS_NOTES_DLG = "Access Notes Dialog";
        public const string AGE_CORRECTION = "Age Correction";
        public const string ALL_COMMENTS = "All Comments";
        public const string BEC_DLG = "BEC Dialog";
        /// <summary>
        /// The value does not repeat the constant name: CALIBRATION_CALL holds "Ground Call
        /// Ecology" and CALIBRATION_CALL_SUMMARY holds "Ground Call Summary", so searches by view
        /// text must use these values.
        /// </summary>
        public const string CALIBRATION_CALL = "Ground Call Ecology";
        public const string CALIBRATION_CALL_SUMMARY = "Ground Call Summary";
        public const string COARSE_WOODY_DEBRIS = "Coarse Woody Debris";
        public const string COMMENTS = "Comments";
        public const string IMPORT_GROUND_CALL = "Import Ground Call";
        public const string CREATE_GROUND_CALL = "Create Ground Call";
        public const string GC_HEADER_NAV = "Gc Header Nav";
        public const string GPS_COORDINATES = "GPS Coordinates";
        public const string GRID_NUMBER = "Grid Number";
        public const string HEIGHT_CALC = "Height Calc";
        public const string HERB_AND_MOSS = "Herb And Moss";
        /// <summary>
        /// HOME and HOME_NFI are upper case with no spaces, unlike the title-cased values around
        /// them, so any text matched against them must keep that exact form.
        /// </summary>
        public const string HOME = "HOME";
        public const string HOME_NFI = "HOMENFI";
        public const string JUMP = "Jump";
        public const string LEADING_SPECIES_LIST = "Leading Species List";
        public const string IN_OUT = "In Out Calculator";
        public const string MAIN = "Main";
        public const string PLOT_CLUSTER_CMI = "Plot Cluster Cmi";
        public const string NET_FACTOR = "Net Factor";
        public const string PLOT_CLUSTER_GROUND_CALL = "Plot Cluster Ground Call";
        public const string PLOT_CLUSTER_PSP = "Plot Cluster Psp";
        public const string PLOT_CLUSTER_VRI = "Plot Cluster Vri";
        public const string PLOT_NUMBER = "Plot Number";
        public const string RANDOM_NUMBER = "Random Number";
        public const string RANGE_MEASUREMENT_NFI = "Range Neasurement Nfi";
        public const string RANGE_MEASUREMENT_VRI = "Range Neasurement Vri";
        public const string REMAINING_BARK = "Remainig Bark";
        public const string REPORTS = "Reports";
        public const string SHRUBS = "Shrubs";
        public const string SITE_CLASSIFICATION = "Site Classification";
        public const string SITE_ECOSYSTEM_LOCATION_DLG = "Site Ecosystem Location Dialog";
        public const string SITE_FEATURE_ASSESSMENT = "Site Feature Assessment";
        public const string SITE_NAVIGATION = "Site Navigation";
        /// <summary>
        /// SITE_TREE holds "Sample Tree", not a name built from "Site".
        /// </summary>
        public const string SITE_TREE = "Sample Tree";
        public const string SITES = "Sites";
        public const string SLOPE_DISTANCE = "Slope Distance";
        public const string SMALL_TREE_TALLY = "Small Tree Dot Tally";
        public const string SOIL_FEATURE_ASSESSMENT = "Soil Feature Assessment";
        public const string SOIL_SAMPLE = "Soil Sample";
        public const string STEM_MAP = "Stem Map";
        public const string STUMP_TALLY = "Stump Tally";
        public const string SUCCESSION_HISTORY = "Succession History";
        /// <summary>
        /// This value differs from GridName's constant of the same name, "Succession History Nat
        /// Dist", so a view and a grid with that name are told apart only by their values.
        /// </summary>
        public const string SUCCESSION_HISTORY_NATURAL_DISTURBANCE = "Succession Additional Natural Disturbance";
        /// <summary>
        /// SUCCESSION_INTERPRETATION holds just "Succession", the shortest of the succession
        /// values.
        /// </summary>
        public const string SUCCESSION_INTERPRETATION = "Succession";
        public const string SURFACE_SUBSTRATE = "Surface Substrate";
        public const string TOOLS = "Tools";
        public const string TREE_AND_SHRUB = "Tree And Shrub";
        public const string TREE_DETAILS = "Tree Details";
        public const string TREE_DETAILS_LIST = "Tree Details List";
        public const string TREE_NOTES = "Tree Notes";
        public const string VALIDATIONS = "Validations";
        public const string VRI_HEADER = "Vri Header";
        public const string WALK_THRU_LIST = "Walk Thru List";
        public const string CLOSE_SURVEY = "Close Survey";
        public const string CAMERA = "Camera";
        public const string SET_GRID_NUMBER = "Set Grid Number";
    
    
    
    
    
    }
}
