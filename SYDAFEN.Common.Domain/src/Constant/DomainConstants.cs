namespace SYDAFEN.Common.Domain.Constant
{
    public static class DomainConstants
    {
        /// <summary>
        /// Screens show codes cut off beyond this many characters, so longer codes cannot be fully
        /// seen.
        /// </summary>
        public const int MAX_CODE_LENGTH = 10;          // Max length for all "Code" properties, shown cut off in screens
        public const int MAX_STRING_LENGTH = 4000;      // Max length text box
        /// <summary>
        /// Plot collection status codes; each fits within MAX_CODE_LENGTH.
        /// </summary>
        public const string PLOT_COLLECTED = "COL";
        public const string PLOT_NOTCOLLECTED = "NOC";
        public const string PLOT_NILTALLY = "NIL";
        public const string PLOT_NOTCOLLECTED_DESCRIPTION = "Not Collected";
        public const string PLOT_COLLECTED_DESCRIPTION = "Collected";
        /// <summary>
        /// Visit status names in workflow order.
        /// </summary>
        public static readonly string[] VISIT_STATUS = {"New", "Started", "Measured"};

        /// <summary>
        /// Coordinate range checks apply to easting, northing and UTM zone, inclusive of both ends.
        /// </summary>
        public const float EASTING_MIN = 280586;
        public const float EASTING_MAX = 719413;
        public const float NORTHING_MIN = 5338549;
        public const float NORTHING_MAX = 6655205;
        /// <summary>
        /// UTM zones 7 to 12.
        /// </summary>
        public const int UTM_MIN = 7;
        public const int UTM_MAX = 12;
				// Labels for menu options on Setup & Finalize screen
				public const string FROM_HOST_LABEL = "Import SYDAFEN Zip";
				public const string TO_HOST_LABEL = "Create SYDAFEN Zip";
				public const string FROM_EFR_LABEL = "Import from EFR";
				public const string TO_EFR_LABEL = "Upload to EFR";
		}
}
