/*
 * Holds a hand-set GPS reading that pairs most values with a matching Valid flag, along with
 * satellite arrays and fix enums that have no flag of their own. Every Valid flag starts false.
 * The constructor sets seven of them, and the rest keep the bool default.
 */
using Microsoft.WindowsMobile.Samples.Location;
using System;

namespace SYDAFEN.Mobile.UI.GPS
{
	public class GpsPostionOverride
	{
		public GpsPostionOverride()
		{
			// Clears seven flags in one chained assignment; HeadingValid, SpeedValid and the other
			// flags not named here are already false by default.
			EllipsoidAltitudeValid = HorizontalDilutionOfPrecisionValid
			 = PositionDilutionOfPrecisionValid = SatelliteCountValid
			 = LatitudeValid = LongitudeValid = TimeValid = false;
		}

		#region GPS Status Values


		public float EllipsoidAltitude { get; set; }
		public bool EllipsoidAltitudeValid { get; set; }

		/// <summary>
		/// Null until set; SatellitesInSolutionValid and SatellitesInViewValid are separate flags
		/// for these arrays.
		/// </summary>
		public Satellite[] GetSatellitesInSolution { get; set; }

		public Satellite[] GetSatellitesInView { get; set; }

		public float Heading { get; set; }
		public bool HeadingValid { get; set; }

		public float HorizontalDilutionOfPrecision { get; set; }
		public bool HorizontalDilutionOfPrecisionValid { get; set; }

		public double Latitude { get; set; }
		public bool LatitudeValid { get; set; }

		public double Longitude { get; set; }
		public bool LongitudeValid { get; set; }

		public float PositionDilutionOfPrecision { get; set; }
		public bool PositionDilutionOfPrecisionValid { get; set; }

		public int SatelliteCount { get; set; }
		public bool SatelliteCountValid { get; set; }

		public bool SatellitesInSolutionValid { get; set; }

		public int SatellitesInViewCount { get; set; }
		public bool SatellitesInViewCountValid { get; set; }

		public bool SatellitesInViewValid { get; set; }

		public float SeaLevelAltitude { get; set; }
		public bool SeaLevelAltitudeValid { get; set; }

		public float Speed { get; set; }
		public bool SpeedValid { get; set; }

		public DateTime Time { get; set; }
		public bool TimeValid { get; set; }

		public float VerticalDilutionOfPrecision { get; set; }
		public bool VerticalDilutionOfPrecisionValid { get; set; }

		/// <summary>
		/// The three fix enums carry no validity flag and start at their enum's zero value.
		/// </summary>
		public FixQuality eFixQuality { get; set; }

		public FixSelection eFixSelection { get; set; }

		public FixType eFixType { get; set; }

		#endregion
	}
}
