/*
 * Describes each field of the site navigation view model as a display label, a maximum length and,
 * where set, a numeric type, character type or lookup source, each exposed as a read-only property
 * of one metadata class. The class derives from CommentedClassMetadata over SiteNavigationVm and
 * passes the caption "Site Navigation" to its base. Each getter builds a new PropertyMetadata on
 * every read, so there is no shared state and no call order, and a change made to a returned
 * object is not seen by the next read.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.ViewModel.Metadata.Site
{
    /// <summary>
    /// Every Property value below is a plain string literal that repeats the getter's own name, so
    /// renaming a SiteNavigationVm member or a getter here is not caught by the compiler.
    /// </summary>
    public class SiteNavigationVmMetadata : CommentedClassMetadata<SYDAFEN.Common.ViewModel.Model.Site.SiteNavigationVm>
    {
        /// <summary>
        /// Only the caption goes to the base; no fields are set, because every entry is built on
        /// demand by its getter.
        /// </summary>
        public SiteNavigationVmMetadata(): base("Site Navigation"){}

        /// <summary>
        /// Every azimuth entry in this class uses MaxLen 3 with Numeric.Double, while distances
        /// differ: this access point distance and ReferencePointToIpcDistance use MaxLen 4 with
        /// Double, and the other distances use MaxLen 6 with Decimal.
        /// </summary>
        public PropertyMetadata AccessPointToIpcAzimuth
        {
            get { return new PropertyMetadata {MaxLen = 3, NumericType = Numeric.Double, Property = "AccessPointToIpcAzimuth", Name = "Access Point to IPC Azimuth"}; }
        }
       
        public PropertyMetadata AccessPointToIpcDistance
        {
            get { return new PropertyMetadata {MaxLen = 4, NumericType = Numeric.Double, Property = "AccessPointToIpcDistance", Name = "Access Point to IPC Distance"}; }
        }

        public PropertyMetadata IntegratedPlotCenterGpsAzimuthOffset
        {
            get { return new PropertyMetadata {MaxLen = 3, NumericType = Numeric.Double, Name = "IPC Gps Azimuth Offset", Property = "IntegratedPlotCenterGpsAzimuthOffset"}; }
        }
        
        public PropertyMetadata IntegratedPlotCenterGpsDistanceOffset
        {
            get { return new PropertyMetadata {MaxLen = 6, NumericType = Numeric.Decimal, Name = "IPC GPS Distance Offset", Property = "IntegratedPlotCenterGpsDistanceOffset"}; }
        }
        
        /// <summary>
        /// A text entry with no NumericType, and at 50 characters the longest limit in the class.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterGpsProcessedFileName
        {
            get { return new PropertyMetadata {MaxLen = 50, Name = "IPC GPS Processed File Name", Property = "IntegratedPlotCenterGpsProcessedFileName"}; }
        }
        
        /// <summary>
        /// Uses MaxLen 5, one less than the 6 given to
        /// IntegratedPlotCenterLocationMagneticDeclination, though both use Numeric.Decimal.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationCalculatedMagneticDeclination
        {
            get { return new PropertyMetadata {MaxLen = 5, NumericType = Numeric.Decimal, Name = "Calculated Magnetic Declination", Property = "IntegratedPlotCenterLocationCalculatedMagneticDeclination"}; }
        }
        
        /// <summary>
        /// The date is described as text of up to 10 characters, with no numeric or character type
        /// attached.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate
        {
            get { return new PropertyMetadata {MaxLen = 10, Name = "Calculated Magnetic Declination Date", Property = "IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate"}; }
        }
       
        /// <summary>
        /// Names the same "CoordinateSource" lookup source as TiePointLocationCoordinateSource,
        /// with the same 10-character limit.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationCoordinateSource
        {
            get { return new PropertyMetadata {MaxLen = 10, LookupSource = "CoordinateSource", Name = "IPC GPS Coordinate Source", Property = "IntegratedPlotCenterLocationCoordinateSource"}; }
        }
        
        /// <summary>
        /// Elevation, easting, northing and zone entries set only MaxLen and no NumericType, and
        /// the same lengths repeat for the IPC, site access and tie point locations: elevation 4,
        /// easting 6, northing 7, zone 2.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationElevation
        {
            get { return new PropertyMetadata {MaxLen = 4, Name = "IPC Post Elevation", Property = "IntegratedPlotCenterLocationElevation"}; }
        }
        
        /// <summary>
        /// All four GPS location entries allow 30 characters and set no numeric type; this one is
        /// labelled as the actual position, while IntegratedPlotCenterLocationPreviousGps is
        /// labelled as the intended one.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterLocationGps
        {
            get { return new PropertyMetadata {MaxLen = 30, Name = "Actual IPC GPS Location", Property = "IntegratedPlotCenterLocationGps"}; }
        }
        
        public PropertyMetadata IntegratedPlotCenterLocationMagneticDeclination
        {
            get { return new PropertyMetadata {MaxLen = 6, NumericType = Numeric.Decimal, Name = "IPC Magnetic Declination", Property = "IntegratedPlotCenterLocationMagneticDeclination"}; }
        }
        
        public PropertyMetadata IntegratedPlotCenterLocationPreviousGps
        {
            get { return new PropertyMetadata {MaxLen = 30, Name = "Intended IPC GPS Location", Property = "IntegratedPlotCenterLocationPreviousGps"}; }
        }
        
        public PropertyMetadata IntegratedPlotCenterLocationUtmEasting
        {
            get { return new PropertyMetadata {MaxLen = 6, Name = "IPC Post Easting", Property = "IntegratedPlotCenterLocationUtmEasting"}; }
        }
       
        public PropertyMetadata IntegratedPlotCenterLocationUtmNorthing
        {
            // Of the four IPC location labels, this is the only one without the word "Post".
            get { return new PropertyMetadata {MaxLen = 7, Name = "IPC Northing", Property = "IntegratedPlotCenterLocationUtmNorthing"}; }
        }
        
        public PropertyMetadata IntegratedPlotCenterLocationUtmZone
        {
            get { return new PropertyMetadata {MaxLen = 2, Name = "IPC Post UTM Zone", Property = "IntegratedPlotCenterLocationUtmZone"}; }
        }
        
        /// <summary>
        /// MaxLen 10 with Double makes this the widest numeric entry in the class, where the others
        /// stop at 6.
        /// </summary>
        public PropertyMetadata IntegratedPlotCenterScale
        {
            get { return new PropertyMetadata {MaxLen = 10, NumericType = Numeric.Double, Property = "IntegratedPlotCenterScale", Name = "IPC Scale"}; }
        }
        
        public PropertyMetadata ReferencePointFeatureToReferencePinAzimuth
        {
            get { return new PropertyMetadata {MaxLen = 3, Name = "Feature To Reference Pin Azimuth", NumericType = Numeric.Double, Property = "ReferencePointFeatureToReferencePinAzimuth"}; }
        }
        
        public PropertyMetadata ReferencePointFeatureToReferencePinDistance
        {
            get { return new PropertyMetadata {MaxLen = 6, NumericType = Numeric.Decimal, Property = "ReferencePointFeatureToReferencePinDistance", Name = "Feature To Reference Pin Distance"}; }
        }
       
        /// <summary>
        /// Shares the label "Reference Tree Diameter" with
        /// TiePointReferenceFeatureReferenceTreeDiameter, so the two entries cannot be told apart
        /// by Name alone.
        /// </summary>
        public PropertyMetadata ReferencePointReferenceFeatureReferenceTreeDiameter
        {
            get { return new PropertyMetadata {MaxLen = 5, NumericType = Numeric.Decimal, Property = "ReferencePointReferenceFeatureReferenceTreeDiameter", Name = "Reference Tree Diameter"}; }
        }
        
        /// <summary>
        /// Only the two tree species entries set CharType, both to AlphaUpper, each together with
        /// the "TreeSpecies" lookup source and a 3-character limit.
        /// </summary>
        public PropertyMetadata ReferencePointReferenceFeatureTreeSpecies
        {
            get { return new PropertyMetadata {MaxLen = 3, Property = "ReferencePointReferenceFeatureTreeSpecies", Name = "Reference Point Tree Species", CharType = CharType.AlphaUpper, LookupSource = "TreeSpecies"}; }
        }
        
        /// <summary>
        /// The label reads "Bearing to IPC Azimuth", and the matching distance below reads "Bearing
        /// to IPC Distance", rather than naming the reference point.
        /// </summary>
        public PropertyMetadata ReferencePointToIpcAzimuth
        {
            get { return new PropertyMetadata {MaxLen = 3, NumericType = Numeric.Double, Property = "ReferencePointToIpcAzimuth", Name = "Bearing to IPC Azimuth"}; }
        }
        
        public PropertyMetadata ReferencePointToIpcDistance
        {
            get { return new PropertyMetadata {MaxLen = 4, NumericType = Numeric.Double, Property = "ReferencePointToIpcDistance", Name = "Bearing to IPC Distance"}; }
        }
        
        public PropertyMetadata SiteNavigationLocationElevation
        {
            get { return new PropertyMetadata {MaxLen = 4, Name = "Site Access Elevation", Property = "SiteNavigationLocationElevation"}; }
        }
        
        public PropertyMetadata SiteNavigationLocationGps
        {
            // Labelled as the access point location, which matches the AccessPointToIpc labels
            // rather than the SiteNavigation prefix of the property name.
            get { return new PropertyMetadata {MaxLen = 30, Name = "Access Point GPS Location", Property = "SiteNavigationLocationGps"}; }
        }
        
        public PropertyMetadata SiteNavigationLocationUtmEasting
        {
            get { return new PropertyMetadata {MaxLen = 6, Name = "Site Access Easting", Property = "SiteNavigationLocationUtmEasting"}; }
        }
       
        public PropertyMetadata SiteNavigationLocationUtmNorthing
        {
            get { return new PropertyMetadata {MaxLen = 7, Name = "Site Access Northing", Property = "SiteNavigationLocationUtmNorthing"}; }
        }
        
        public PropertyMetadata SiteNavigationLocationUtmZone
        {
            get { return new PropertyMetadata {MaxLen = 2, Name = "Site Access UTM Zone", Property = "SiteNavigationLocationUtmZone"}; }
        }
       
        public PropertyMetadata TiePointFeatureToTiePointAzimuth
        {
            get { return new PropertyMetadata {MaxLen = 3, NumericType = Numeric.Double, Property = "TiePointFeatureToTiePointAzimuth", Name = "Tie Pt. Tree to Pin Azimuth"}; }
        }
        
        public PropertyMetadata TiePointFeatureToTiePointDistance
        {
            get { return new PropertyMetadata {MaxLen = 6, NumericType = Numeric.Decimal, Property = "TiePointFeatureToTiePointDistance", Name = "Tie Pt. Tree to Pin Distance"}; }
        }
        
        /// <summary>
        /// Labelled as an offset reference pin, and it repeats the MaxLen 3 Double and MaxLen 6
        /// Decimal pair used by the IPC GPS azimuth and distance offsets.
        /// </summary>
        public PropertyMetadata TiePointGpsAzimuthOffset
        {
            get { return new PropertyMetadata { MaxLen = 3, NumericType = Numeric.Double, Property = "TiePointGpsAzimuthOffset", Name = "Offset Reference Pin Azimuth"}; }
        }
        
        public PropertyMetadata TiePointGpsDistanceOffset
        {
            get { return new PropertyMetadata {MaxLen = 6, NumericType = Numeric.Decimal, Property = "TiePointGpsDistanceOffset", Name = "Offset Reference Pin Distance"}; }
        }
        
        public PropertyMetadata TiePointLocationCoordinateSource
        {
            get { return new PropertyMetadata {MaxLen = 10, LookupSource = "CoordinateSource", Name = "TP GPS Coordinate Source", Property = "TiePointLocationCoordinateSource"}; }
        }
       
        public PropertyMetadata TiePointLocationElevation
        {
            get { return new PropertyMetadata {MaxLen = 4, Name = "Tie Point Elevation", Property = "TiePointLocationElevation"}; }
        }
        
        public PropertyMetadata TiePointLocationGps
        {
            get { return new PropertyMetadata {MaxLen = 30, Name = "Tie Point GPS Location", Property = "TiePointLocationGps"}; }
        }
        
        public PropertyMetadata TiePointLocationUtmEasting
        {
            get { return new PropertyMetadata {MaxLen = 6, Name = "Tie Point Easting", Property = "TiePointLocationUtmEasting"}; }
        }
        
        public PropertyMetadata TiePointLocationUtmNorthing
        {
            get { return new PropertyMetadata {MaxLen = 7, Name = "Tie Point Northing", Property = "TiePointLocationUtmNorthing"}; }
        }
        
        public PropertyMetadata TiePointLocationUtmZone
        {
            get { return new PropertyMetadata {MaxLen = 2, Name = "Tie Point UTM Zone", Property = "TiePointLocationUtmZone"}; }
        }
        
        public PropertyMetadata TiePointReferenceFeatureReferenceTreeDiameter
        {
            // Carries the same MaxLen 5, Numeric.Decimal and label as the reference point diameter
            // entry; only the order in the initializer differs.
            get { return new PropertyMetadata {NumericType = Numeric.Decimal, MaxLen = 5, Property = "TiePointReferenceFeatureReferenceTreeDiameter", Name = "Reference Tree Diameter"}; }
        }
       
        public PropertyMetadata TiePointReferenceFeatureTreeSpecies
        {
            get { return new PropertyMetadata {MaxLen = 3, Property = "TiePointReferenceFeatureTreeSpecies", Name = "Tie Point Tree Species", CharType = CharType.AlphaUpper, LookupSource = "TreeSpecies"}; }
        }
        
        public PropertyMetadata TiePointToIpcAzimuth
        {
            get { return new PropertyMetadata {MaxLen = 3, NumericType = Numeric.Double, Property = "TiePointToIpcAzimuth", Name = "Tie Pt. to IPC Azimuth"}; }
        }
        
        /// <summary>
        /// Among the paths to the IPC this distance is described with MaxLen 6 and Decimal, while
        /// the access point and reference point distances use MaxLen 4 and Double.
        /// </summary>
        public PropertyMetadata TiePointToIpcDistance
        {
            get { return new PropertyMetadata {MaxLen = 6, NumericType = Numeric.Decimal, Property = "TiePointToIpcDistance", Name = "Tie Point To IPC Distance"}; }
        }
    }
}
