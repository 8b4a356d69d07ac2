/*
 * Describes the controls of the GPS coordinates form, with one PropertyMetadata per button, combo
 * box and text box, keyed by the control name in Property. Each getter returns a newly built
 * object on every read, so settings never carry over between reads. Buttons set only a length, a
 * label and a control name. Every coordinate and signal-quality field is marked FloatingPoint,
 * with a length sized to its expected digits.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.ViewModel.Metadata.Tool
{
    public class GpsCoordinatesVmMetadata : BaseClassMetadata
    {
        #region Properties

        // Button to cancel form and exit.
        public PropertyMetadata BtnCancel
        {
            // Property is "btnCancel", with a lowercase prefix that differs from the C# property
            // name BtnCancel; anything keyed on Property must use that exact spelling, as with
            // every other entry in this class.
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    Name = "Click to cancel and close form",
                    Property = "btnCancel"
                };
            }
        }

        // Button for the GPS source.
        public PropertyMetadata BtnGpsSource
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    Name = "GPS Source",
                    Property = "btnGpsSource"
                };
            }
        }

        // Button to get GPS coordinates from device.
        public PropertyMetadata BtnSetGPS
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    Property = "btnSetGPS",
                    Name = "Get GPS coordinates from device"
                };
            }
        }

        // Combobox for UTM Zone.
        public PropertyMetadata CbUtm
        {
            get
            {
                // The UTM zone field allows two characters, enough for the standard zone numbers 1
                // to 60.
                return new PropertyMetadata
                {
                    MaxLen = 2,
                    NumericType = Numeric.FloatingPoint,
                    Name = "UTM",
                    Property = "cbUtm"
                };
            }
        }

        // Field for UTM easting
        public PropertyMetadata TbEasting
        {
            get
            {
                // Easting allows six characters and northing seven: an easting of 500000 fills all
                // six, while a northing of 5500000 needs seven.
                return new PropertyMetadata
                {
                    MaxLen = 6,
                    NumericType = Numeric.FloatingPoint,
                    Name = "Easting",
                    Property = "tbEasting"
                };
            }
        }

        // Field for UTM elevation.
        public PropertyMetadata TbElevation
        {
            get
            {
                // Elevation is limited to four characters, so 9999 is the largest whole value that
                // fits.
                return new PropertyMetadata
                {
                    MaxLen = 4,
                    NumericType = Numeric.FloatingPoint,
                    Name = "Elevation",
                    Property = "tbElevation"
                };
            }
        }

        // Field for Horizontal Dilution of Position (HDOP).
        public PropertyMetadata TbHdop
        {
            get
            {
                // HDOP and PDOP get ten characters, the same length the buttons use, which leaves
                // room for several decimal places.
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.FloatingPoint,
                    Name = "HDOP",
                    Property = "tbHdop"
                };
            }
        }

        // Field for UTM northing.
        public PropertyMetadata TbNorthing
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 7,
                    NumericType = Numeric.FloatingPoint,
                    Name = "Northing",
                    Property = "tbNorthing"
                };
            }
        }

        // Field for Position dilution of precision (PDOP).
        public PropertyMetadata TbPdop
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.FloatingPoint,
                    Property = "tbPdop",
                    Name = "PDOP"
                };
            }
        }

        // Field for number of satellites in view.
        public PropertyMetadata TbSatelliteInView
        {
            get
            {
                // Two characters cap the satellite count at 99.
                return new PropertyMetadata
                {
                    MaxLen = 2,
                    NumericType = Numeric.FloatingPoint,
                    Property = "tbSatelliteInView",
                    Name = "Satellites In View"
                };
            }
        }

        #endregion Properties
    }
}
