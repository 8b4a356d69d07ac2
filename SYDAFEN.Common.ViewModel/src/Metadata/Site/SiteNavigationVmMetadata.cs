/*
 * Builds the field rules for SiteNavigationVm: each property getter returns a PropertyMetadata
 * that pairs a Property key with a display Name, a MaxLen limit and, where given, a Numeric kind,
 * a CharType or a LookupSource list name. The constructor only passes the caption "Site
 * Navigation" to CommentedClassMetadata<SiteNavigationVm>. The members form access point, IPC,
 * reference point and tie point groups that reuse the same shapes. Every azimuth is a 3-digit
 * whole number, every UTM zone, easting and northing is limited to 2, 6 and 7 characters, and
 * every GPS location is 30 characters. Each getter builds a new object on every read, so changing
 * a returned instance has no effect on later reads.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.ViewModel.Metadata.Site
{
    public class SiteNavigationVmMetadata : CommentedClassMetadata<SiteNavigationVm>
    {
        /// <summary>
        /// Only the caption is passed here and nothing else is set up; all per-field data comes
        /// from the getters below.
        /// </summary>
        public SiteNavigationVmMetadata() : base("Site Navigation")
        {
        }

        /// <summary>
        /// Azimuths here allow at most 3 characters and use PosIntegral, so only whole
        /// non-negative values fit, the largest being 999.
        /// </summary>
        public PropertyMetadata AccessPointToIpcAzimuth
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(AccessPointToIpcAzimuth),
                    Name = "Access Point to IPC Azimuth",
                };
            }
        }

        /// <summary>
        /// Four characters with PosIntegral allow whole distances from 0 to 9999.
        /// ReferencePointToIpcDistance uses the same limit, but TiePointToIpcDistance is
        /// FloatingPoint with 6 characters.
        /// </summary>
        public PropertyMetadata AccessPointToIpcDistance
        {
            get
            {
                // nameof resolves to this metadata class's own member, so Property always equals
                // the getter's name. The compiler does not tie it to a SiteNavigationVm member, so
                // a rename on the view model side is not caught here.
                return new PropertyMetadata()
                {
                    MaxLen = 4,
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(AccessPointToIpcDistance),
                    Name = "Access Point to IPC Distance"
                };
            }
        }

        /// <summary>
        /// Azimuth offsets follow the same 3-digit whole-number rule as the azimuths (0 to 999),
        /// while the distance offset that follows is FloatingPoint.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterGpsAzimuthOffset
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    NumericType = Numeric.PosIntegral,
                    Name = "IPC Gps Azimuth Offset",
                    Property = nameof(IntegratedPlotCenterGpsAzimuthOffset)
                };
            }
        }

        /// <summary>
        /// FloatingPoint limited to 6 characters; the text 123.45 is already six characters long.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterGpsDistanceOffset
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 6,
                    NumericType = Numeric.FloatingPoint,
                    Name = "IPC GPS Distance Offset",
                    Property = nameof(IntegratedPlotCenterGpsDistanceOffset)
                };
            }
        }

        /// <summary>
        /// Plain text of up to 50 characters. No NumericType, CharType or LookupSource is set, so
        /// only the length limit is given here.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterGpsProcessedFileName
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 50,
                    Name = "IPC GPS Processed File Name",
                    Property = nameof(IntegratedPlotCenterGpsProcessedFileName)
                };
            }
        }

        /// <summary>
        /// The calculated declination allows 5 characters, one fewer than
        /// IntegratedPlotCenterLocationMagneticDeclination, which allows 6; both are FloatingPoint.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationCalculatedMagneticDeclination
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 5,
                    NumericType = Numeric.FloatingPoint,
                    Name = "Calculated Magnetic Declination",
                    Property = nameof(IntegratedPlotCenterLocationCalculatedMagneticDeclination),
                };
            }
        }

        /// <summary>
        /// The date is described only as text of up to 10 characters, which a form such as
        /// 2000-01-31 fills exactly; no date type is declared in this metadata.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 10,
                    Name = "Calculated Magnetic Declination Date",
                    Property = nameof(IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate),
                };
            }
        }

        /// <summary>
        /// The "CoordinateSource" list is also named by TiePointLocationCoordinateSource, so both
        /// fields point at one shared lookup, each limited to 10 characters.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationCoordinateSource
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 10,
                    LookupSource = "CoordinateSource",
                    Name = "IPC GPS Coordinate Source",
                    Property = nameof(IntegratedPlotCenterLocationCoordinateSource)
                };
            }
        }

        /// <summary>
        /// Elevation carries only a 4-character limit and no NumericType, unlike the azimuths and
        /// distances. The access point and tie point elevations are set up the same way.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationElevation
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 4,
                    Name = "IPC Post Elevation",
                    Property = nameof(IntegratedPlotCenterLocationElevation)
                };
            }
        }

        /// <summary>
        /// The actual and intended IPC positions (this one and
        /// IntegratedPlotCenterLocationPreviousGps) are both 30-character text fields and differ
        /// only in label and key.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationGps
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 30,
                    Name = "Actual IPC GPS Location",
                    Property = nameof(IntegratedPlotCenterLocationGps)
                };
            }
        }

        public PropertyMetadata IntegratedPlotCenterLocationMagneticDeclination
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 6,
                    NumericType = Numeric.FloatingPoint,
                    Name = "IPC Magnetic Declination",
                    Property = nameof(IntegratedPlotCenterLocationMagneticDeclination),
                };
            }
        }

        public PropertyMetadata IntegratedPlotCenterLocationPreviousGps
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 30,
                    Name = "Intended IPC GPS Location",
                    Property = nameof(IntegratedPlotCenterLocationPreviousGps)
                };
            }
        }

        /// <summary>
        /// Easting, northing and zone are plain text limited to 6, 7 and 2 characters. For example,
        /// 500000 and 5000000 fill the easting and northing limits exactly. The access point and
        /// tie point groups use the same three limits.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationUtmEasting
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 6,
                    Name = "IPC Post Easting",
                    Property = nameof(IntegratedPlotCenterLocationUtmEasting)
                };
            }
        }

        public PropertyMetadata IntegratedPlotCenterLocationUtmNorthing
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 7,
                    Name = "IPC Northing",
                    Property = nameof(IntegratedPlotCenterLocationUtmNorthing)
                };
            }
        }

        public PropertyMetadata IntegratedPlotCenterLocationUtmZone
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 2,
                    Name = "IPC Post UTM Zone",
                    Property = nameof(IntegratedPlotCenterLocationUtmZone)
                };
            }
        }

        /// <summary>
        /// This is the widest PosIntegral field in the class; 10 digits let values up to 9999999999
        /// pass the length limit.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterScale
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 10,
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(IntegratedPlotCenterScale),
                    Name = "IPC Scale"
                };
            }
        }

        /// <summary>
        /// Name is set before NumericType here. Object initializer assignments are independent of
        /// each other, so the order of members in these blocks has no effect.
        /// </summary>
        public PropertyMetadata ReferencePointFeatureToReferencePinAzimuth
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    Name = "Feature To Reference Pin Azimuth",
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(ReferencePointFeatureToReferencePinAzimuth)
                };
            }
        }

        /// <summary>
        /// Pin distances are FloatingPoint with 6 characters. TiePointFeatureToTiePointDistance and
        /// both GPS distance offsets use the same limits.
        /// </summary>
        public PropertyMetadata ReferencePointFeatureToReferencePinDistance
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 6,
                    NumericType = Numeric.FloatingPoint,
                    Property = nameof(ReferencePointFeatureToReferencePinDistance),
                    Name = "Feature To Reference Pin Distance"
                };
            }
        }

        /// <summary>
        /// TiePointReferenceFeatureReferenceTreeDiameter reuses the label "Reference Tree Diameter"
        /// word for word. The two fields can only be told apart by their Property key, not by Name.
        /// </summary>
        public PropertyMetadata ReferencePointReferenceFeatureReferenceTreeDiameter
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 5,
                    NumericType = Numeric.FloatingPoint,
                    Property = nameof(ReferencePointReferenceFeatureReferenceTreeDiameter),
                    Name = "Reference Tree Diameter"
                };
            }
        }

        /// <summary>
        /// Combines CharType.Letter with the "TreeSpecies" lookup and a 3-character limit.
        /// Utility.Strings.CharType resolves through the enclosing SYDAFEN.Common namespace because
        /// this file has no using for it.
        /// </summary>
        public PropertyMetadata ReferencePointReferenceFeatureTreeSpecies
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    Property = nameof(ReferencePointReferenceFeatureTreeSpecies),
                    Name = "Reference Point Tree Species",
                    CharType = Utility.Strings.CharType.Letter,
                    LookupSource = "TreeSpecies"
                };
            }
        }

        /// <summary>
        /// The Name reads "Bearing to IPC Azimuth" while the key is ReferencePointToIpcAzimuth; the
        /// label and the key are independent strings.
        /// </summary>
        public PropertyMetadata ReferencePointToIpcAzimuth
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(ReferencePointToIpcAzimuth),
                    Name = "Bearing to IPC Azimuth"
                };
            }
        }

        public PropertyMetadata ReferencePointToIpcDistance
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 4,
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(ReferencePointToIpcDistance),
                    Name = "Bearing to IPC Distance"
                };
            }
        }

        /// <summary>
        /// The access point location fields (elevation, GPS, easting, northing, zone) mirror the
        /// IPC and tie point sets with the same limits; only Name and Property differ.
        /// </summary>
        public PropertyMetadata SiteNavigationLocationElevation
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 4,
                    Name = "Site Access Elevation",
                    Property = nameof(SiteNavigationLocationElevation)
                };
            }
        }

        public PropertyMetadata SiteNavigationLocationGps
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 30,
                    Name = "Access Point GPS Location",
                    Property = nameof(SiteNavigationLocationGps)
                };
            }
        }

        public PropertyMetadata SiteNavigationLocationUtmEasting
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 6,
                    Name = "Site Access Easting",
                    Property = nameof(SiteNavigationLocationUtmEasting)
                };
            }
        }

        public PropertyMetadata SiteNavigationLocationUtmNorthing
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 7,
                    Name = "Site Access Northing",
                    Property = nameof(SiteNavigationLocationUtmNorthing)
                };
            }
        }

        public PropertyMetadata SiteNavigationLocationUtmZone
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 2,
                    Name = "Site Access UTM Zone",
                    Property = nameof(SiteNavigationLocationUtmZone)
                };
            }
        }

        /// <summary>
        /// Tie point labels use "Tie Pt." in some Names and "Tie Point" in others. These strings
        /// are display text only and do not change the Property key.
        /// </summary>
        public PropertyMetadata TiePointFeatureToTiePointAzimuth
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(TiePointFeatureToTiePointAzimuth),
                    Name = "Tie Pt. Tree to Pin Azimuth"
                };
            }
        }

        public PropertyMetadata TiePointFeatureToTiePointDistance
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 6,
                    NumericType = Numeric.FloatingPoint,
                    Property = nameof(TiePointFeatureToTiePointDistance),
                    Name = "Tie Pt. Tree to Pin Distance"
                };
            }
        }

        /// <summary>
        /// The Name mentions a reference pin although the key is TiePointGpsAzimuthOffset; it is
        /// Property, not Name, that identifies the field.
        /// </summary>
        public PropertyMetadata TiePointGpsAzimuthOffset
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(TiePointGpsAzimuthOffset),
                    Name = "Offset Reference Pin Azimuth"
                };
            }
        }

        public PropertyMetadata TiePointGpsDistanceOffset
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 6,
                    NumericType = Numeric.FloatingPoint,
                    Property = nameof(TiePointGpsDistanceOffset),
                    Name = "Offset Reference Pin Distance"
                };
            }
        }

        /// <summary>
        /// Shares the "CoordinateSource" lookup and the 10-character limit with
        /// IntegratedPlotCenterLocationCoordinateSource; only the label prefix differs.
        /// </summary>
        public PropertyMetadata TiePointLocationCoordinateSource
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 10,
                    LookupSource = "CoordinateSource",
                    Name = "TP GPS Coordinate Source",
                    Property = nameof(TiePointLocationCoordinateSource)
                };
            }
        }

        public PropertyMetadata TiePointLocationElevation
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 4,
                    Name = "Tie Point Elevation",
                    Property = nameof(TiePointLocationElevation)
                };
            }
        }

        public PropertyMetadata TiePointLocationGps
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 30,
                    Name = "Tie Point GPS Location",
                    Property = nameof(TiePointLocationGps)
                };
            }
        }

        public PropertyMetadata TiePointLocationUtmEasting
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 6,
                    Name = "Tie Point Easting",
                    Property = nameof(TiePointLocationUtmEasting)
                };
            }
        }

        public PropertyMetadata TiePointLocationUtmNorthing
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 7,
                    Name = "Tie Point Northing",
                    Property = nameof(TiePointLocationUtmNorthing)
                };
            }
        }

        public PropertyMetadata TiePointLocationUtmZone
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 2,
                    Name = "Tie Point UTM Zone",
                    Property = nameof(TiePointLocationUtmZone)
                };
            }
        }

        /// <summary>
        /// NumericType comes before MaxLen here, but the result matches the reference point
        /// diameter: 5 characters, FloatingPoint, for example 123.4.
        /// </summary>
        public PropertyMetadata TiePointReferenceFeatureReferenceTreeDiameter
        {
            get
            {
                return new PropertyMetadata()
                {
                    NumericType = Numeric.FloatingPoint,
                    MaxLen = 5,
                    Property = nameof(TiePointReferenceFeatureReferenceTreeDiameter),
                    Name = "Reference Tree Diameter"
                };
            }
        }

        /// <summary>
        /// Same letter-only, 3-character "TreeSpecies" rule as
        /// ReferencePointReferenceFeatureTreeSpecies, under a different label.
        /// </summary>
        public PropertyMetadata TiePointReferenceFeatureTreeSpecies
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    Property = nameof(TiePointReferenceFeatureTreeSpecies),
                    Name = "Tie Point Tree Species",
                    CharType = Utility.Strings.CharType.Letter,
                    LookupSource = "TreeSpecies"
                };
            }
        }

        public PropertyMetadata TiePointToIpcAzimuth
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 3,
                    NumericType = Numeric.PosIntegral,
                    Property = nameof(TiePointToIpcAzimuth),
                    Name = "Tie Pt. to IPC Azimuth"
                };
            }
        }

        /// <summary>
        /// Unlike the access point and reference point distances to the IPC, this one is
        /// FloatingPoint with 6 characters, so fractional text such as 1234.5 fits.
        /// </summary>
        public PropertyMetadata TiePointToIpcDistance
        {
            get
            {
                return new PropertyMetadata()
                {
                    MaxLen = 6,
                    NumericType = Numeric.FloatingPoint,
                    Property = nameof(TiePointToIpcDistance),
                    Name = "Tie Point To IPC Distance"
                };
            }
        }
    }
}
