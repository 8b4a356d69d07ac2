/*
 * Holds one row of site navigation data for a site visit and fills it from a positional result
 * array. Map first lets the base class consume its leading columns, then reads each remaining
 * column in a fixed order that differs from the order the properties are declared in, so the query
 * producing the array must list its columns in the same sequence. Every value except SiteVisitId
 * is unboxed into a nullable property, and the method returns the index just past the last column
 * it read.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using System;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    internal class SiteNavigationVmQm : CommentedQueryModel
    {
        public int? AccessPointToIpcAzimuth { get; set; }

        public int? AccessPointToIpcDistance { get; set; }

        public int? IntegratedPlotCenterGpsAzimuthOffset { get; set; }

        public float? IntegratedPlotCenterGpsDistanceOffset { get; set; }

        public string IntegratedPlotCenterGpsProcessedFileName { get; set; }

        public Guid? IntegratedPlotCenterId { get; set; }

        public float? IntegratedPlotCenterLocationCalculatedMagneticDeclination { get; set; }

        public DateTime? IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate { get; set; }

        public string IntegratedPlotCenterLocationCoordinateSource { get; set; }

        public int? IntegratedPlotCenterLocationElevation { get; set; }

        public Guid? IntegratedPlotCenterLocationId { get; set; }

        public float? IntegratedPlotCenterLocationMagneticDeclination { get; set; }

        public float? IntegratedPlotCenterLocationUtmEasting { get; set; }

        public float? IntegratedPlotCenterLocationUtmNorthing { get; set; }

        public int? IntegratedPlotCenterLocationUtmZone { get; set; }

        public int? PreviousIpcLocationElevation { get; set; }

        public float? PreviousIpcLocationUtmEasting { get; set; }

        public float? PreviousIpcLocationUtmNorthing { get; set; }

        public int? PreviousIpcLocationUtmZone { get; set; }
        
        public int? ReferencePointFeatureToReferencePinAzimuth { get; set; }

        public float? ReferencePointFeatureToReferencePinDistance { get; set; }

        public Guid? ReferencePointId { get; set; }

        public Guid? ReferencePointReferenceFeatureId { get; set; }

        public int? ReferencePointReferenceFeatureReferenceTagNumber { get; set; }

        public float? ReferencePointReferenceFeatureReferenceTreeDiameter { get; set; }

        public string ReferencePointReferenceFeatureTreeSpecies { get; set; }

        public int? ReferencePointToIpcAzimuth { get; set; }

        public int? ReferencePointToIpcDistance { get; set; }

        public int? SiteNavigationLocationElevation { get; set; }

        public Guid? SiteNavigationLocationId { get; set; }

        public float? SiteNavigationLocationUtmEasting { get; set; }

        public float? SiteNavigationLocationUtmNorthing { get; set; }

        public int? SiteNavigationLocationUtmZone { get; set; }

        /// <summary>
        /// The only non-nullable property here; Map unboxes its column straight into Guid, so a
        /// null value there throws instead of leaving a default.
        /// </summary>
        public Guid SiteVisitId { get; set; }

        public int? TiePointFeatureToTiePointAzimuth { get; set; }

        public float? TiePointFeatureToTiePointDistance { get; set; }

        public int? TiePointGpsAzimuthOffset { get; set; }

        public float? TiePointGpsDistanceOffset { get; set; }

        public Guid? TiePointId { get; set; }

        public string TiePointLocationCoordinateSource { get; set; }

        public int? TiePointLocationElevation { get; set; }

        public Guid? TiePointLocationId { get; set; }

        public float? TiePointLocationUtmEasting { get; set; }

        public float? TiePointLocationUtmNorthing { get; set; }

        public int? TiePointLocationUtmZone { get; set; }

        public Guid? TiePointReferenceFeatureId { get; set; }

        public int? TiePointReferenceFeatureReferenceTagNumber { get; set; }

        public float? TiePointReferenceFeatureReferenceTreeDiameter { get; set; }

        public string TiePointReferenceFeatureTreeSpecies { get; set; }

        public int? TiePointToIpcAzimuth { get; set; }

        /// <summary>
        /// Declared as float, but Map reads its column as an int and converts it, while
        /// AccessPointToIpcDistance and ReferencePointToIpcDistance stay int.
        /// </summary>
        public float? TiePointToIpcDistance { get; set; }

        /// <summary>
        /// Reads 51 columns after those taken by base.Map, one per assignment, advancing index each
        /// time. For example, if base.Map returns 2, SiteVisitId comes from results[2],
        /// PreviousIpcLocationElevation from results[52], and the method returns 53.
        /// </summary>
        public override int Map(object[] results)
        {
            // The base class reads its own columns first, and its return value is where this
            // class's columns begin, so this call must stay first.
            int index = base.Map(results);
            // Unboxing to Guid needs a non-null Guid here; null or any other type makes the cast
            // throw.
            SiteVisitId = (Guid)results[index++].DbNullable();
            // The remaining casts unbox into nullable types, so a null becomes an empty property.
            // Each column must still hold exactly the cast type, because unboxing does not
            // convert: a boxed double read as float? throws InvalidCastException.
            SiteNavigationLocationId = (Guid?)results[index++].DbNullable();
            ReferencePointId = (Guid?)results[index++].DbNullable();
            ReferencePointReferenceFeatureId = (Guid?)results[index++].DbNullable();
            TiePointId = (Guid?)results[index++].DbNullable();
            TiePointLocationId = (Guid?)results[index++].DbNullable();
            TiePointReferenceFeatureId = (Guid?)results[index++].DbNullable();
            IntegratedPlotCenterId = (Guid?)results[index++].DbNullable();
            IntegratedPlotCenterLocationId = (Guid?)results[index++].DbNullable();
            SiteNavigationLocationUtmZone = (int?)results[index++].DbNullable();
            SiteNavigationLocationUtmEasting = (float?)results[index++].DbNullable();
            SiteNavigationLocationUtmNorthing = (float?)results[index++].DbNullable();
            SiteNavigationLocationElevation = (int?)results[index++].DbNullable();
            // String columns have no fallback here, so unlike the tally models a null stays null
            // instead of becoming an empty string.
            TiePointReferenceFeatureTreeSpecies = (string)results[index++].DbNullable();
            TiePointReferenceFeatureReferenceTreeDiameter = (float?)results[index++].DbNullable();
            TiePointFeatureToTiePointAzimuth = (int?)results[index++].DbNullable();
            TiePointFeatureToTiePointDistance = (float?)results[index++].DbNullable();
            TiePointReferenceFeatureReferenceTagNumber = (int?)results[index++].DbNullable();
            TiePointLocationUtmZone = (int?)results[index++].DbNullable();
            TiePointLocationUtmEasting = (float?)results[index++].DbNullable();
            TiePointLocationUtmNorthing = (float?)results[index++].DbNullable();
            TiePointLocationElevation = (int?)results[index++].DbNullable();
            TiePointLocationCoordinateSource = (string)results[index++].DbNullable();
            ReferencePointReferenceFeatureTreeSpecies = (string)results[index++].DbNullable();
            ReferencePointReferenceFeatureReferenceTreeDiameter = (float?)results[index++].DbNullable();
            ReferencePointFeatureToReferencePinAzimuth = (int?)results[index++].DbNullable();
            ReferencePointFeatureToReferencePinDistance = (float?)results[index++].DbNullable();
            ReferencePointReferenceFeatureReferenceTagNumber = (int?)results[index++].DbNullable();
            TiePointGpsAzimuthOffset = (int?)results[index++].DbNullable();
            TiePointGpsDistanceOffset = (float?)results[index++].DbNullable();
            // From here the column order mixes groups, with the declination date before the
            // azimuth and distance pairs and the declination values after them. Any new column
            // must match the query's list position by position, not the grouping of the
            // properties.
            IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate = (DateTime?)results[index++].DbNullable();
            AccessPointToIpcAzimuth = (int?)results[index++].DbNullable();
            AccessPointToIpcDistance = (int?)results[index++].DbNullable();
            ReferencePointToIpcAzimuth = (int?)results[index++].DbNullable();
            ReferencePointToIpcDistance = (int?)results[index++].DbNullable();
            TiePointToIpcAzimuth = (int?)results[index++].DbNullable();
            // Unboxed as int? and then converted to float?, so this column must arrive as an
            // integer; a float value here throws. A value of 12 becomes 12.0f, and null stays
            // null.
            TiePointToIpcDistance = (float?)(int?)results[index++].DbNullable();
            IntegratedPlotCenterLocationCalculatedMagneticDeclination = (float?)results[index++].DbNullable();
            IntegratedPlotCenterLocationMagneticDeclination = (float?)results[index++].DbNullable();
            IntegratedPlotCenterGpsAzimuthOffset = (int?)results[index++].DbNullable();
            IntegratedPlotCenterGpsDistanceOffset = (float?)results[index++].DbNullable();
            IntegratedPlotCenterGpsProcessedFileName = (string)results[index++].DbNullable();
            IntegratedPlotCenterLocationCoordinateSource = (string)results[index++].DbNullable();
            IntegratedPlotCenterLocationUtmZone = (int?)results[index++].DbNullable();
            IntegratedPlotCenterLocationUtmEasting = (float?)results[index++].DbNullable();
            IntegratedPlotCenterLocationUtmNorthing = (float?)results[index++].DbNullable();
            IntegratedPlotCenterLocationElevation = (int?)results[index++].DbNullable();
            // The previous location's four values are the last columns read, so any column the
            // query adds after them is ignored unless Map reads it.
            PreviousIpcLocationUtmZone = (int?)results[index++].DbNullable();
            PreviousIpcLocationUtmEasting = (float?)results[index++].DbNullable();
            PreviousIpcLocationUtmNorthing = (float?)results[index++].DbNullable();
            PreviousIpcLocationElevation = (int?)results[index++].DbNullable();

            // index now points one past the last column consumed, as base.Map's return does.
            return index;
        }
    }
}
