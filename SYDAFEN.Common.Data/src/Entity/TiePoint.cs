using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// Reference to a select feature in close proximity to an important plot location.
    /// </summary>
    [UniqueAttribute("LocationId", "SiteNavigationId")]
    [EntityAttribute]
    internal class TiePoint : EntityData
    {
        /// <summary>
        /// ReferenceFeatures starts as an empty list so callers can add features without a null
        /// check; ORM_SetProxy can still replace it with null.
        /// </summary>
        public TiePoint()
        {
            ReferenceFeatures = new List<ReferenceFeature>();
        }

        /// <summary>
        /// Azimuth in degrees between the plot center and the Tie Point.
        /// (degrees)
        /// </summary>
        [FieldAttribute]
        public int? FeatureToTiePointAzimuth { get; set; }

        /// <summary>
        /// Distance between the plot center and the Tie Point.
        /// (m)
        /// </summary>
        [FieldAttribute]
        public float? FeatureToTiePointDistance { get; set; }

        /// <summary>
        /// Azimuth between GPS measurement at the reference feature and the plot center.  Will be a positive value if the plot center is offset east or clockwise from nGPS coordinate.  Will be a negative value if the plot center is offset to the west or counter-clockwise from the recorded GPS position.  Positive values will range from 181-360 degrees and negative values from -1 to -180 degrees.
        /// (degrees)
        /// </summary>
        [FieldAttribute]
        public int? GpsAzimuthOffset { get; set; }

        /// <summary>
        /// Distance between GPS measurement at the reference feature and the plot center.  Will be a positive value if the plot center is offset north of the GPS position, and a negative value if it is offset south.
        /// (m)
        /// </summary>
        [FieldAttribute]
        public float? GpsDistanceOffset { get; set; }

        /// <summary>
        /// The Location this TiePoint is for.
        /// </summary>
        [ReferenceAttribute(false)]
        public Location Location { get; set; }

        /// <summary>
        /// Unique identifier for the associated Location.
        /// </summary>
        [FieldAttribute(Ordinal = 2)]
        public Guid? LocationId { get; set; }

        /// <summary>
        /// Collection of ReferenceFeatures.
        /// </summary>
        [ReferenceAttribute]
        public ICollection<ReferenceFeature> ReferenceFeatures { get; set; }

        /// <summary>
        /// Navigation to aid in finding the location for the tree access point.
        /// </summary>
        [ReferenceAttribute(false)]
        public SiteNavigation SiteNavigation { get; set; }

        /// <summary>
        /// Unique identifier for the associated SiteNavigation.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public Guid SiteNavigationId { get; set; }

        /// <summary>
        /// Populates the entity from an object so that it has all public entity properties.
        /// </summary>
        /// <param name="results">Object with all public properties mapped from the database.</param>
        /// <returns>Number of fields.</returns>
        public override int Map(object[] results)
        {
            // SiteNavigationId comes before LocationId, matching their Ordinals of 1 and 2; the
            // measurement columns follow.
            var offset = base.Map(results);

            SiteNavigationId = (Guid)results[offset++];
            // LocationId is nullable, so a TiePoint can exist without a Location, while
            // SiteNavigationId is always required.
            LocationId = (Guid?)results[offset++].DbNullable();
            FeatureToTiePointAzimuth = (int?)results[offset++].DbNullable();
            FeatureToTiePointDistance = (float?)results[offset++].DbNullable();
            // GpsAzimuthOffset is signed: west or counter-clockwise offsets are stored as negative
            // values, so the value can fall between -180 and 360.
            GpsAzimuthOffset = (int?)results[offset++].DbNullable();
            // The sign of GpsDistanceOffset carries the direction, for example 5.0 for 5 m north
            // and -5.0 for 5 m south.
            GpsDistanceOffset = (float?)results[offset++].DbNullable();

            // ReferenceFeatures is not read from this row; it is filled only through the reference
            // mapping or ORM_SetProxy.
            return offset;
        }

        #region ORM Methods
        /// <summary>
        /// Returns the live ReferenceFeatures collection itself, so changes made by the caller
        /// affect the entity.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (TiePoint)obj;
                switch (name)
                {
                    case "Id": result = entity.Id; break;
                    case "FeatureToTiePointAzimuth": result = entity.FeatureToTiePointAzimuth; break;
                    case "FeatureToTiePointDistance": result = entity.FeatureToTiePointDistance; break;
                    case "GpsAzimuthOffset": result = entity.GpsAzimuthOffset; break;
                    case "GpsDistanceOffset": result = entity.GpsDistanceOffset; break;
                    case "Location": result = entity.Location; break;
                    case "LocationId": result = entity.LocationId; break;
                    case "ReferenceFeatures": result = entity.ReferenceFeatures; break;
                    case "SiteNavigation": result = entity.SiteNavigation; break;
                    case "SiteNavigationId": result = entity.SiteNavigationId; break;
                    default: ProxyData.GetProxyOutOfRange(name, entity); break;
                }
            }

            return result;
        }

        private static TiePoint ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new TiePoint() : (TiePoint)obj;

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    case "FeatureToTiePointAzimuth": entity.FeatureToTiePointAzimuth = (int?)nameValue.Value; break;
                    case "FeatureToTiePointDistance": entity.FeatureToTiePointDistance = (float?)nameValue.Value; break;
                    case "GpsAzimuthOffset": entity.GpsAzimuthOffset = (int?)nameValue.Value; break;
                    case "GpsDistanceOffset": entity.GpsDistanceOffset = (float?)nameValue.Value; break;
                    case "Location": entity.Location = (Location)nameValue.Value; break;
                    // LocationId accepts null, but SiteNavigationId on the next cases requires a
                    // Guid.
                    case "LocationId": entity.LocationId = (Guid?)nameValue.Value; break;
                    // The collection is replaced outright, not merged, so any features added
                    // before are dropped.
                    case "ReferenceFeatures": entity.ReferenceFeatures = (ICollection<ReferenceFeature>)nameValue.Value; break;
                    case "SiteNavigation": entity.SiteNavigation = (SiteNavigation)nameValue.Value; break;
                    case "SiteNavigationId": entity.SiteNavigationId = (Guid)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });

            return entity;
        }
        #endregion
    }
}
