/*
 * Holds one satellite's azimuth, elevation, identifier and signal-to-noise ratio as public fields.
 */
using Microsoft.WindowsMobile.Samples.Location;

namespace SYDAFEN.Mobile.UI.GPS
{
    public struct SatelliteInView
    {
        public double Azimuth;
        public double Elevation;
        public int SatelliteID;
        public double SignalToNoiseRatio;
    }
}
