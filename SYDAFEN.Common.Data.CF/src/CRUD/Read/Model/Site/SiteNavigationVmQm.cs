/*
 * Holds one row of site navigation data and fills itself from a raw column array. The values cover
 * the site visit, the site navigation location, the reference point, the tie point, the integrated
 * plot centre and the previous IPC location. Map lets the base class read its leading columns
 * first, then reads this class's columns strictly by position, so the query's select list must
 * match the order of the assignments in Map. That order is not the order in which the properties
 * are declared. Every raw value passes through DbNullable before its cast, so empty columns become
 * null rather than DBNull.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
    internal class SiteNavigationVmQm : Core.CommentedQueryModel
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
        /// This is the only non-nullable property here, so its column must always hold a value.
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
        /// Declared as float, but Map fills it from an int column.
        /// </summary>
        public float? TiePointToIpcDistance { get; set; }

        /// <summary>
        /// Reads 51 columns after the base class's, one per assignment. The index i advances once
        /// per read, and the final value of i is returned so a derived class can continue from
        /// there. Each cast unboxes the stored object, so the boxed runtime type must match the
        /// target exactly. A float? property needs a Single in the column, an int? property needs
        /// an Int32, and a Double or Int64 there would throw InvalidCastException.
        /// </summary>
        public override int Map(object[] results)
        {
            // The base reads its own columns and returns the index of the first column left for
            // this class.
            var i = base.Map(results);

            // A DBNull here becomes null, and unboxing null into the non-nullable Guid throws, so
            // a row without a site visit id cannot be mapped.
            SiteVisitId = (Guid)results[i++].DbNullable();
            SiteNavigationLocationId = (Guid?)results[i++].DbNullable();
            ReferencePointId = (Guid?)results[i++].DbNullable();
            ReferencePointReferenceFeatureId = (Guid?)results[i++].DbNullable();
            TiePointId = (Guid?)results[i++].DbNullable();
            TiePointLocationId = (Guid?)results[i++].DbNullable();
            TiePointReferenceFeatureId = (Guid?)results[i++].DbNullable();
            IntegratedPlotCenterId = (Guid?)results[i++].DbNullable();
            IntegratedPlotCenterLocationId = (Guid?)results[i++].DbNullable();
            // From here on, the order follows the query's columns and not the grouping of the
            // properties above; moving one line shifts every later value into the wrong property.
            SiteNavigationLocationUtmZone = (int?)results[i++].DbNullable();
            SiteNavigationLocationUtmEasting = (float?)results[i++].DbNullable();
            SiteNavigationLocationUtmNorthing = (float?)results[i++].DbNullable();
            SiteNavigationLocationElevation = (int?)results[i++].DbNullable();
            TiePointReferenceFeatureTreeSpecies = (string)results[i++].DbNullable();
            TiePointReferenceFeatureReferenceTreeDiameter = (float?)results[i++].DbNullable();
            TiePointFeatureToTiePointAzimuth = (int?)results[i++].DbNullable();
            TiePointFeatureToTiePointDistance = (float?)results[i++].DbNullable();
            TiePointReferenceFeatureReferenceTagNumber = (int?)results[i++].DbNullable();
            TiePointLocationUtmZone = (int?)results[i++].DbNullable();
            TiePointLocationUtmEasting = (float?)results[i++].DbNullable();
            TiePointLocationUtmNorthing = (float?)results[i++].DbNullable();
            TiePointLocationElevation = (int?)results[i++].DbNullable();
            TiePointLocationCoordinateSource = (string)results[i++].DbNullable();
            ReferencePointReferenceFeatureTreeSpecies = (string)results[i++].DbNullable();
            ReferencePointReferenceFeatureReferenceTreeDiameter = (float?)results[i++].DbNullable();
            ReferencePointFeatureToReferencePinAzimuth = (int?)results[i++].DbNullable();
            ReferencePointFeatureToReferencePinDistance = (float?)results[i++].DbNullable();
            ReferencePointReferenceFeatureReferenceTagNumber = (int?)results[i++].DbNullable();
            TiePointGpsAzimuthOffset = (int?)results[i++].DbNullable();
            TiePointGpsDistanceOffset = (float?)results[i++].DbNullable();
            IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate = (DateTime?)results[i++].DbNullable();
            AccessPointToIpcAzimuth = (int?)results[i++].DbNullable();
            AccessPointToIpcDistance = (int?)results[i++].DbNullable();
            ReferencePointToIpcAzimuth = (int?)results[i++].DbNullable();
            ReferencePointToIpcDistance = (int?)results[i++].DbNullable();
            TiePointToIpcAzimuth = (int?)results[i++].DbNullable();
            
            // This column arrives as a boxed Int32, and casting it directly to float? would fail
            // to unbox, so it is read as int? first. For example, a stored 12 becomes 12f, and
            // DBNull becomes null.
            var ipcToTiePointDistance = (int?)results[i++].DbNullable();
            TiePointToIpcDistance = ipcToTiePointDistance.HasValue ? (float)ipcToTiePointDistance.Value : (float?)null;
            IntegratedPlotCenterLocationCalculatedMagneticDeclination = (float?)results[i++].DbNullable();
            IntegratedPlotCenterLocationMagneticDeclination = (float?)results[i++].DbNullable();
            IntegratedPlotCenterGpsAzimuthOffset = (int?)results[i++].DbNullable();
            IntegratedPlotCenterGpsDistanceOffset = (float?)results[i++].DbNullable();
            IntegratedPlotCenterGpsProcessedFileName = (string)results[i++].DbNullable();
            IntegratedPlotCenterLocationCoordinateSource = (string)results[i++].DbNullable();
            IntegratedPlotCenterLocationUtmZone = (int?)results[i++].DbNullable();
            IntegratedPlotCenterLocationUtmEasting = (float?)results[i++].DbNullable();
            IntegratedPlotCenterLocationUtmNorthing = (float?)results[i++].DbNullable();
            IntegratedPlotCenterLocationElevation = (int?)results[i++].DbNullable();
            PreviousIpcLocationUtmZone = (int?)results[i++].DbNullable();
            PreviousIpcLocationUtmEasting = (float?)results[i++].DbNullable();
            PreviousIpcLocationUtmNorthing = (float?)results[i++].DbNullable();
            PreviousIpcLocationElevation = (int?)results[i++].DbNullable();

            // Returns base count plus 51, the position just past the last column read.
            return i;
        }
    }
}
