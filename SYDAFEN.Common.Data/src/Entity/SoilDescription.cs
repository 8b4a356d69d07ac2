/*
 * Holds one soil layer's measurements for a soil feature assessment and moves them between a
 * positional database row, typed properties and name-keyed access. Map reads the row after the
 * columns the base class consumes: first the assessment key, then the other fields in alphabetical
 * order. ORM_GetProxy and ORM_SetProxy read and write the same properties by name. They also cover
 * Id and the SoilFeatureAssessment reference, which Map never fills. The property names in both
 * switches and the column order in Map must change together whenever a field is added, renamed or
 * removed.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// Soil description for a profile horizon or layer.
    /// </summary>
    [EntityAttribute]
    internal class SoilDescription : EntityData
    {
        /// <summary>
        /// Percentage of cobble-size coarse fragments (250 mm to 76 mm).
        /// </summary>
        [FieldAttribute]
        public int? CoarseFragmentsCobblePercent { get; set; }

        /// <summary>
        /// Percentage of gravel-size coarse fragments (76 mm to 8 mm).
        /// </summary>
        [FieldAttribute]
        public int? CoarseFragmentsGravelPercent { get; set; }

        /// <summary>
        /// Percentage of all coarse fragments (>8 mm).
        /// </summary>
        [FieldAttribute]
        public int? CoarseFragmentsPercent { get; set; }

        /// <summary>
        /// Percentage of stone-size coarse fragments (380 mm to 250 mm).
        /// </summary>
        [FieldAttribute]
        public int? CoarseFragmentsStonePercent { get; set; }

        /// <summary>
        /// Layer depth.
        /// (cm)
        /// </summary>
        [FieldAttribute]
        public float? Depth { get; set; }

        /// <summary>
        /// Horizon number.
        /// </summary>
        [FieldAttribute]
        public int? Horizon { get; set; }

        /// <summary>
        /// Horizon description.
        /// </summary>
        [FieldAttribute]
        public string HorizonDescription { get; set; }

        /// <summary>
        /// Whether the layer is organic (forest floor).
        /// </summary>
        [FieldAttribute]
        public bool IsOrganic { get; set; }

        /// <summary>
        /// Soil color.
        /// </summary>
        [FieldAttribute]
        public string SoilColor { get; set; }

        /// <summary>
        /// The SoilFeatureAssessment this SoilDescription is for.
        /// </summary>
        [ReferenceAttribute]
        public SoilFeatureAssessment SoilFeatureAssessment { get; set; }

        /// <summary>
        /// Unique Identifier for the associated SoilFeatureAssessment.
        /// </summary>
        [FieldAttribute(Ordinal = 0)]
        public Guid SoilFeatureAssessmentId { get; set; }

        /// <summary>
        /// Name of the soil texture for this layer.
        /// </summary>
        [FieldAttribute(Length = 10)]
        [LookupSourceAttribute("SoilTexture")]
        public string SoilTexture { get; set; }

        /// <summary>
        /// Populates the entity from an object so that it has all public entity properties.
        /// </summary>
        /// <param name="results">Object with all public properties mapped from the database.</param>
        /// <returns>Number of fields.</returns>
        public override int Map(object[] results)
        {
            // The base class consumes its own leading columns and returns the index where this
            // class's columns start. If it returns 2, for example, the assessment key is read from
            // results[2] and SoilTexture from results[12], and 13 is returned: one past the last
            // column used, not a count of this class's fields.
            var offset = base.Map(results);

            // The key and IsOrganic are cast straight from the row, so those columns must hold
            // exactly a Guid and a bool; a DBNull there throws InvalidCastException.
            SoilFeatureAssessmentId = (Guid)results[offset++];
            // Unboxing to int? succeeds only for a boxed Int32 or null, so the percentage columns
            // must arrive as 32-bit integers; a boxed long or short throws even when the number
            // would fit.
            CoarseFragmentsCobblePercent = (int?)results[offset++].DbNullable();
            CoarseFragmentsGravelPercent = (int?)results[offset++].DbNullable();
            CoarseFragmentsPercent = (int?)results[offset++].DbNullable();
            CoarseFragmentsStonePercent = (int?)results[offset++].DbNullable();
            // Depth must arrive as a single-precision value, because unboxing a boxed double to
            // float? throws rather than converting.
            Depth = (float?)results[offset++].DbNullable();
            Horizon = (int?)results[offset++].DbNullable();
            HorizonDescription = (string)results[offset++].DbNullable();
            // Unlike its neighbours this value skips DbNullable, so an empty column is not
            // tolerated here.
            IsOrganic = (bool)results[offset++];
            SoilColor = (string)results[offset++].DbNullable();
            SoilTexture = (string)results[offset++].DbNullable();

            return offset;
        }

        #region ORM Methods
        /// <summary>
        /// Returns the named property's value as object, and unset nullable fields come back as
        /// null. A null entity also yields null. Unknown names are handed to
        /// ProxyData.GetProxyOutOfRange; if that call returns, the result stays null. The cast
        /// throws when obj is a different entity type.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (SoilDescription)obj;
                switch (name)
                {
                    case "Id": result = entity.Id; break;
                    case "CoarseFragmentsCobblePercent": result = entity.CoarseFragmentsCobblePercent; break;
                    case "CoarseFragmentsGravelPercent": result = entity.CoarseFragmentsGravelPercent; break;
                    case "CoarseFragmentsPercent": result = entity.CoarseFragmentsPercent; break;
                    case "CoarseFragmentsStonePercent": result = entity.CoarseFragmentsStonePercent; break;
                    case "Depth": result = entity.Depth; break;
                    case "Horizon": result = entity.Horizon; break;
                    case "HorizonDescription": result = entity.HorizonDescription; break;
                    case "IsOrganic": result = entity.IsOrganic; break;
                    case "SoilFeatureAssessment": result = entity.SoilFeatureAssessment; break;
                    case "SoilFeatureAssessmentId": result = entity.SoilFeatureAssessmentId; break;
                    case "SoilColor": result = entity.SoilColor; break;
                    case "SoilTexture": result = entity.SoilTexture; break;
                    default: ProxyData.GetProxyOutOfRange(name, entity); break;
                }
            }

            return result;
        }

        /// <summary>
        /// Applies each name/value pair in order to the given entity, or to a new SoilDescription
        /// when obj is null, and returns that instance; a repeated name overwrites the earlier
        /// value. A null value for Id, SoilFeatureAssessmentId or IsOrganic throws on unboxing,
        /// while the nullable and string properties accept null.
        /// </summary>
        private static SoilDescription ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new SoilDescription() : (SoilDescription)obj;

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    case "CoarseFragmentsCobblePercent": entity.CoarseFragmentsCobblePercent = (int?)nameValue.Value; break;
                    case "CoarseFragmentsGravelPercent": entity.CoarseFragmentsGravelPercent = (int?)nameValue.Value; break;
                    case "CoarseFragmentsPercent": entity.CoarseFragmentsPercent = (int?)nameValue.Value; break;
                    case "CoarseFragmentsStonePercent": entity.CoarseFragmentsStonePercent = (int?)nameValue.Value; break;
                    case "Depth": entity.Depth = (float?)nameValue.Value; break;
                    case "Horizon": entity.Horizon = (int?)nameValue.Value; break;
                    case "HorizonDescription": entity.HorizonDescription = (string)nameValue.Value; break;
                    case "IsOrganic": entity.IsOrganic = (bool)nameValue.Value; break;
                    // Setting the reference leaves SoilFeatureAssessmentId unchanged, and setting
                    // the key leaves the reference unchanged, so the two are kept consistent only
                    // by whoever sets them.
                    case "SoilFeatureAssessment": entity.SoilFeatureAssessment = (SoilFeatureAssessment)nameValue.Value; break;
                    case "SoilFeatureAssessmentId": entity.SoilFeatureAssessmentId = (Guid)nameValue.Value; break;
                    case "SoilColor": entity.SoilColor = (string)nameValue.Value; break;
                    case "SoilTexture": entity.SoilTexture = (string)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });

            return entity;
        }
        #endregion
    }
}
