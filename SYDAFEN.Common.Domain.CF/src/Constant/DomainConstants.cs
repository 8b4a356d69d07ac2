/*
 * Shared constant values: length limits, three visit status labels, plot collection codes with
 * descriptions, coordinate and zone bounds, and four transfer action labels. Because these are
 * const, their values are copied into any assembly that uses them when it compiles.
 */
using System;

namespace SYDAFEN.Common.Domain.Constant
{
    /// <summary>
    /// Contains Domain constant values
    /// </summary>
    public static class DomainConstants
    {
        public const int MAX_CODE_LENGTH = 10;

        public const int MAX_STRING_LENGTH = 4000;

        /// <summary>
        /// readonly fixes only the array reference, so any caller can still overwrite an element
        /// such as VISIT_STATUS[0].
        /// </summary>
        public static readonly String[] VISIT_STATUS = new string[] {"New", "Started", "Measured"};

        public const string PLOT_COLLECTED = "COL";
        public const string PLOT_NOTCOLLECTED = "NOC";
        public const string PLOT_NILTALLY = "NIL";

        public const string PLOT_NOTCOLLECTED_DESCRIPTION = "Not Collected";
        public const string PLOT_COLLECTED_DESCRIPTION = "Collected";
        /// <summary>
        /// Each of these bounds is an integer below 2^24, so a float stores it exactly.
        /// </summary>
        public const float EASTING_MIN = 280586;
        public const float EASTING_MAX = 719413;
        public const float NORTHING_MIN = 5338549;
        public const float NORTHING_MAX = 6655205;
        public const int UTM_MIN = 7;
        public const int UTM_MAX = 12;


        public const string FROM_HOST_LABEL = "Import SYDAFEN Zip";
        public const string TO_HOST_LABEL = "Create SYDAFEN Zip";
        public const string FROM_EFR_LABEL = "Import from EFR";
        public const string TO_EFR_LABEL = "Upload to EFR";
    }
}
