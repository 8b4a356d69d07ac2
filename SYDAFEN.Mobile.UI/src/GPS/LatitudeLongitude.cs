/*
 * Turns a coordinate string and a compass letter into signed degrees and minutes. East and West
 * take three degree digits and North and South take two, with the rest of the string read as
 * minutes. For W and S both parts are negated, so the sign is carried by each field. Any other
 * letter leaves both parts zero.
 */
namespace SYDAFEN.Mobile.UI.GPS
{
    #region

    using System;
    using System.Globalization;

    #endregion

        /// <summary>
        /// Stores Latitudes and Longitudes.
        /// </summary>
    public struct LatitudeLongitude
    {
        #region Public Fields

        /// <summary>
        /// Whole degrees, negative for W and S.
        /// </summary>
        public int Degrees;

        /// <summary>
        /// Stored with the caller's casing, not upper-cased.
        /// </summary>
        public string Indicator;

        /// <summary>
        /// Fractional minutes with the same sign as Degrees, so a negative coordinate keeps both
        /// parts negative.
        /// </summary>
        public float Minutes;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialises a new instance of the <see cref="LatitudeLongitude"/> class.
        /// </summary>
        /// <param name="LatitudeString">
        /// The latitude as a string DDMM.mmmm
        /// </param>
        /// <param name="Indicator">
        /// The indicator. Indicates North, South, West, etc.
        /// </param>
        public LatitudeLongitude(string LatitudeString, string Indicator)
        {
                // Upper-casing lets "n" match "N". A null indicator throws here.
                var upperIndicator = Indicator.ToUpper();
                // en-US fixes the decimal separator as '.', so minutes parse the same whatever the
                // device culture.
                var provider = new CultureInfo("en-US");
            switch (upperIndicator)
                {
                    case "E":
                        // Example: "17430.25" with "E" gives Degrees 174 and Minutes 30.25.
                        this.Degrees = int.Parse(LatitudeString.Substring(0, 3), provider);
                        this.Minutes = float.Parse(LatitudeString.Substring(3), provider);
                        break;
                    case "W":
                        this.Degrees = -1 * int.Parse(LatitudeString.Substring(0, 3), provider);
                        this.Minutes = -1.0F * float.Parse(LatitudeString.Substring(3), provider);
                        break;
                    case "N":
                        // Example: "3545.1234" with "N" gives Degrees 35 and Minutes 45.1234.
                        this.Degrees = int.Parse(LatitudeString.Substring(0, 2), provider);
                        this.Minutes = float.Parse(LatitudeString.Substring(2), provider);
                        break;
                    case "S":
                        // With "S", the same string gives -35 and -45.1234.
                        this.Degrees = -1 * int.Parse(LatitudeString.Substring(0, 2), provider);
                        this.Minutes = -1.0F * float.Parse(LatitudeString.Substring(2), provider);
                        break;
                    // The string is not read here, so an unknown letter never causes a parse
                    // error.
                    default:
                        this.Degrees = 0;
                        this.Minutes = 0.0F;
                        break;
                }

            this.Indicator = Indicator;
            }

            #endregion
    }
}
