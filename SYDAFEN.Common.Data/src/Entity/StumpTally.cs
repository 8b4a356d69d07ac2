/*
 * Holds one group of stumps tallied on a plot measurement, with their sizes, decay, damage and
 * wildlife use. It converts that group between a positional database row and name-keyed property
 * access. Map picks up after the base class's columns: first the plot measurement key, then the
 * eleven other fields in alphabetical order. ORM_GetProxy and ORM_SetProxy cover those fields plus
 * Id, the inherited Comments and the PlotMeasurement reference, none of which Map reads. Any new
 * field needs matching entries in Map and in both switches, and its read in Map must sit at its
 * column's position in the row.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// Stump description for the plot.
    /// </summary>
    [EntityAttribute]
    internal class StumpTally : CommentedEntity
    {
        /// <summary>
        /// Description of bark retention on the stump.
        /// </summary>
        [FieldAttribute(Length = 10)]
        public string BarkRetention { get; set; }

        /// <summary>
        /// Damage agent observed on stump.
        /// </summary>
        [FieldAttribute(Length = 10)]
        public string DamageAgent { get; set; }

        /// <summary>
        /// Diameter inside bark.
        /// (cm)
        /// </summary>
        [FieldAttribute]
        public float? DiameterInsideBark { get; set; }

        /// <summary>
        /// Diameter outside bark.
        /// (cm)
        /// </summary>
        [FieldAttribute]
        public float? DiameterOutsideBark { get; set; }

        /// <summary>
        /// Number of stumps of this description.
        /// </summary>
        [FieldAttribute]
        public int? Frequency { get; set; }

        /// <summary>
        /// Stump height.
        /// (m)
        /// </summary>
        [FieldAttribute]
        public float? Length { get; set; }

        /// <summary>
        /// The PlotMeasurement this StumpTally is for.
        /// </summary>
        [ReferenceAttribute]
        public PlotMeasurement PlotMeasurement { get; set; }

        /// <summary>
        /// Unique identifier for the associated PlotMeasurement.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        /// <summary>
        /// Percentage of sound wood (includes heartwood and sapwood).
        /// </summary>
        [FieldAttribute]
        public int? SoundWoodPercent { get; set; }

        /// <summary>
        /// Species code of tree.
        /// </summary>
        [FieldAttribute(Length = 10)]
        public string TreeSpecies { get; set; }

        /// <summary>
        /// Wildlife species associated with stump.
        /// </summary>
        [FieldAttribute(Length = 10)]
        public string WildlifeSpecies { get; set; }

        /// <summary>
        /// Wildlife use of stump.
        /// </summary>
        [FieldAttribute(Length = 10)]
        public string WildlifeUse { get; set; }
        
        /// <summary>
        /// Degree of decay for dead trees losing their foliage.
        /// </summary>
        [FieldAttribute(Length = 10)]
        public string WoodCondition { get; set; }

        /// <summary>
        /// Populates the entity from an object so that it has all public entity properties.
        /// </summary>
        /// <param name="results">Object with all public properties mapped from the database.</param>
        /// <returns>Number of fields.</returns>
        public override int Map(object[] results)
        {
            // Continues from wherever the base class stops. With a base offset of 3, for example,
            // the key comes from results[3] and WoodCondition from results[14], and 15 is
            // returned.
            var offset = base.Map(results);

            // The key is the only column here cast without DbNullable, so it must always hold a
            // Guid; an empty value throws InvalidCastException.
            PlotMeasurementId = (Guid)results[offset++];
            BarkRetention = (string)results[offset++].DbNullable();
            DamageAgent = (string)results[offset++].DbNullable();
            // Both diameters and Length unbox to float?, so their columns must arrive as
            // single-precision values; a boxed double throws instead of being narrowed.
            DiameterInsideBark = (float?)results[offset++].DbNullable();
            DiameterOutsideBark = (float?)results[offset++].DbNullable();
            // Frequency and SoundWoodPercent need a boxed Int32 or an empty value; any other
            // integer width throws on unboxing.
            Frequency = (int?)results[offset++].DbNullable();
            Length = (float?)results[offset++].DbNullable();
            SoundWoodPercent = (int?)results[offset++].DbNullable();
            TreeSpecies = (string)results[offset++].DbNullable();
            WildlifeSpecies = (string)results[offset++].DbNullable();
            WildlifeUse = (string)results[offset++].DbNullable();
            WoodCondition = (string)results[offset++].DbNullable();

            return offset;
        }

        #region ORM Methods
        /// <summary>
        /// Returns the named property's value as object. It returns null when obj is null, when a
        /// nullable field has no value, or when the name is unknown and
        /// ProxyData.GetProxyOutOfRange returns normally.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (StumpTally)obj;
                switch (name)
                {
                    case "Id": result = entity.Id; break;
                    // Comments belongs to the base class, yet it is exposed here by name alongside
                    // this class's own fields.
                    case "Comments": result = entity.Comments; break;
                    case "BarkRetention": result = entity.BarkRetention; break;
                    case "DamageAgent": result = entity.DamageAgent; break;
                    case "DiameterInsideBark": result = entity.DiameterInsideBark; break;
                    case "DiameterOutsideBark": result = entity.DiameterOutsideBark; break;
                    case "Frequency": result = entity.Frequency; break;
                    case "Length": result = entity.Length; break;
                    case "SoundWoodPercent": result = entity.SoundWoodPercent; break;
                    case "TreeSpecies": result = entity.TreeSpecies; break;
                    // Returns the reference as stored, which can be null while PlotMeasurementId
                    // holds a key, because the two properties are set independently.
                    case "PlotMeasurement": result = entity.PlotMeasurement; break;
                    case "PlotMeasurementId": result = entity.PlotMeasurementId; break;
                    case "WildlifeSpecies": result = entity.WildlifeSpecies; break;
                    case "WildlifeUse": result = entity.WildlifeUse; break;
                    case "WoodCondition": result = entity.WoodCondition; break;
                    default: ProxyData.GetProxyOutOfRange(name, entity); break;
                }
            }

            return result;
        }

        /// <summary>
        /// Writes each name/value pair, in the order given, into obj or into a new StumpTally when
        /// obj is null, and returns that instance; a later duplicate wins. A null for Id or
        /// PlotMeasurementId throws NullReferenceException on unboxing, and a wrongly typed value
        /// throws InvalidCastException. The remaining fields accept null.
        /// </summary>
        private static StumpTally ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new StumpTally() : (StumpTally)obj;

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    case "Comments": entity.Comments = (string)nameValue.Value; break;
                    case "BarkRetention": entity.BarkRetention = (string)nameValue.Value; break;
                    case "DamageAgent": entity.DamageAgent = (string)nameValue.Value; break;
                    case "DiameterInsideBark": entity.DiameterInsideBark = (float?)nameValue.Value; break;
                    case "DiameterOutsideBark": entity.DiameterOutsideBark = (float?)nameValue.Value; break;
                    case "Frequency": entity.Frequency = (int?)nameValue.Value; break;
                    case "Length": entity.Length = (float?)nameValue.Value; break;
                    case "SoundWoodPercent": entity.SoundWoodPercent = (int?)nameValue.Value; break;
                    case "TreeSpecies": entity.TreeSpecies = (string)nameValue.Value; break;
                    // Assigning the reference leaves PlotMeasurementId as it was, so the two must
                    // be set separately whenever they need to agree.
                    case "PlotMeasurement": entity.PlotMeasurement = (PlotMeasurement)nameValue.Value; break;
                    case "PlotMeasurementId": entity.PlotMeasurementId = (Guid)nameValue.Value; break;
                    case "WildlifeUse": entity.WildlifeUse = (string)nameValue.Value; break;
                    case "WildlifeSpecies": entity.WildlifeSpecies = (string)nameValue.Value; break;
                    case "WoodCondition": entity.WoodCondition = (string)nameValue.Value; break;
                    // An unknown name goes to ProxyData.SetProxyOutOfRange and changes no property
                    // in this switch.
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });

            return entity;
        }
        #endregion
    }
}
