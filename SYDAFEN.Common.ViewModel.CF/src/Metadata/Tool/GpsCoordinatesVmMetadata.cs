/*
 * Describes the controls of a GPS coordinates form as metadata. Each getter builds a new
 * PropertyMetadata on every read. It pairs a Property key matching the control name with a label
 * in Name and a MaxLen limit. The numeric boxes also carry NumericType Real, while the three
 * buttons have none. Nothing is cached, so changing a returned object has no effect on later
 * reads.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;


namespace SYDAFEN.Common.ViewModel.Metadata.Tool
{
    public class GpsCoordinatesVmMetadata : BaseClassMetadata
    {
        public PropertyMetadata BtnCancel
        {
            get { return new PropertyMetadata{ MaxLen = 10, Name = "Click to cancel and close form", Property = "btnCancel" }; }
        }

        public PropertyMetadata BtnGpsSource
        {
            get { return new PropertyMetadata { MaxLen = 10, Name = "GPS Source", Property = "btnGpsSource" }; }
        }

        public PropertyMetadata BtnSetGPS
        {
            get { return new PropertyMetadata { MaxLen = 10, Property = "btnSetGPS", Name = "Get GPS coordinates from device" }; }
        }

        /// <summary>
        /// The UTM entry is capped at 2 characters, yet it is still typed as Real.
        /// </summary>
        public PropertyMetadata CbUtm
        {
            get { return new PropertyMetadata { MaxLen = 2, NumericType = Numeric.Real, Name = "UTM", Property = "cbUtm" }; }
        }

        /// <summary>
        /// Easting allows 6 characters and Northing below allows 7, so a seven-digit value such as
        /// 5432109 fits only Northing.
        /// </summary>
        public PropertyMetadata TbEasting
        {
            get { return new PropertyMetadata { MaxLen = 6, NumericType = Numeric.Real, Name = "Easting", Property = "tbEasting" }; }
        }

        public PropertyMetadata TbElevation
        {
            get { return new PropertyMetadata { MaxLen = 4, NumericType = Numeric.Real, Name = "Elevation", Property = "tbElevation" }; }
        }

        public PropertyMetadata TbHdop
        {
            get { return new PropertyMetadata { MaxLen = 10, NumericType = Numeric.Real, Name = "HDOP", Property = "tbHdop" }; }
        }

        public PropertyMetadata TbNorthing
        {
            get { return new PropertyMetadata { MaxLen = 7, NumericType = Numeric.Real, Name = "Northing", Property = "tbNorthing" }; }
        }

        public PropertyMetadata TbPdop
        {
            get { return new PropertyMetadata { MaxLen = 10, NumericType = Numeric.Real, Property = "tbPdop", Name = "PDOP" }; }
        }

        public PropertyMetadata TbSatelliteInView
        {
            get { return new PropertyMetadata { MaxLen = 2, NumericType = Numeric.Real, Property = "tbSatelliteInView", Name = "Satellites In View" }; }
        }
    }
}
