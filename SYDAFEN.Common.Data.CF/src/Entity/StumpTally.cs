/*
 * Maps one stump tally record, tied to a plot measurement, between a positional database row,
 * name-keyed property access and an entity object. Map continues from the index the
 * CommentedEntity base returns, ORM_GetProxy reads one property by name, and ORM_SetProxy writes
 * name/value pairs into an entity. A new property has to be added to all three and to the query's
 * columns at the matching position.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    internal class StumpTally : CommentedEntity
    {
        /// <summary>
        /// Every string column here is declared with Length = 10, and none carries a lookup source
        /// attribute.
        /// </summary>
        [FieldAttribute(Length = 10)]
        public string BarkRetention { get; set; }

        [FieldAttribute(Length = 10)]
        public string DamageAgent { get; set; }

        [FieldAttribute]
        public float? DiameterInsideBark { get; set; }

        [FieldAttribute]
        public float? DiameterOutsideBark { get; set; }

        [FieldAttribute]
        public int? Frequency { get; set; }

        [FieldAttribute]
        public float? Length { get; set; }

        /// <summary>
        /// Map never fills this reference object, only PlotMeasurementId; within this class it is
        /// set only by ORM_SetProxy.
        /// </summary>
        [ReferenceAttribute]
        public PlotMeasurement PlotMeasurement { get; set; }

        /// <summary>
        /// The only property given an Ordinal; Map reads it first after the base columns.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        [FieldAttribute]
        public int? SoundWoodPercent { get; set; }

        [FieldAttribute(Length = 10)]
        public string TreeSpecies { get; set; }

        [FieldAttribute(Length = 10)]
        public string WildlifeSpecies { get; set; }

        [FieldAttribute(Length = 10)]
        public string WildlifeUse { get; set; }

        [FieldAttribute(Length = 10)]
        public string WoodCondition { get; set; }

        /// <summary>
        /// Reads PlotMeasurementId and then the other eleven fields alphabetically, returning the
        /// next index; with k base columns it reads k to k+11 and returns k+12.
        /// </summary>
        public override int Map(object[] results)
        {
            var index = base.Map(results);
            // Cast directly to Guid, so null or DBNull.Value here throws; every later column
            // passes through DbNullable first.
            PlotMeasurementId = (Guid)results[index++];
            BarkRetention = (string)results[index++].DbNullable();
            DamageAgent = (string)results[index++].DbNullable();
            DiameterInsideBark = (float?)results[index++].DbNullable();
            DiameterOutsideBark = (float?)results[index++].DbNullable();
            Frequency = (int?)results[index++].DbNullable();
            Length = (float?)results[index++].DbNullable();
            SoundWoodPercent = (int?)results[index++].DbNullable();
            TreeSpecies = (string)results[index++].DbNullable();
            WildlifeSpecies = (string)results[index++].DbNullable();
            WildlifeUse = (string)results[index++].DbNullable();
            WoodCondition = (string)results[index++].DbNullable();
            return index;
        }

        /// <summary>
        /// Returns one property value, boxed, by name, or null for a null obj; the float? and int?
        /// properties come back as a boxed float, a boxed int or null.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                // A non-null obj of any other type throws InvalidCastException on this cast.
                var entity = (StumpTally)obj;
                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "Comments":
                        result = entity.Comments;
                        break;
                    case "BarkRetention":
                        result = entity.BarkRetention;
                        break;
                    case "DamageAgent":
                        result = entity.DamageAgent;
                        break;
                    case "DiameterInsideBark":
                        result = entity.DiameterInsideBark;
                        break;
                    case "DiameterOutsideBark":
                        result = entity.DiameterOutsideBark;
                        break;
                    case "Frequency":
                        result = entity.Frequency;
                        break;
                    case "Length":
                        result = entity.Length;
                        break;
                    case "SoundWoodPercent":
                        result = entity.SoundWoodPercent;
                        break;
                    case "TreeSpecies":
                        result = entity.TreeSpecies;
                        break;
                    case "PlotMeasurement":
                        result = entity.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        result = entity.PlotMeasurementId;
                        break;
                    case "WildlifeSpecies":
                        result = entity.WildlifeSpecies;
                        break;
                    case "WildlifeUse":
                        result = entity.WildlifeUse;
                        break;
                    case "WoodCondition":
                        result = entity.WoodCondition;
                        break;
                    // result stays unassigned in this branch, so the method returns null if
                    // GetProxyOutOfRange returns normally.
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Applies name/value pairs in sequence, so a repeated name keeps its last value. A given
        /// obj is cast, changed in place and returned; only a null obj makes a new StumpTally, so a
        /// caller holding obj sees the updates.
        /// </summary>
        private static StumpTally ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new StumpTally() : (StumpTally)obj;
            // Values must be boxed as the exact property type: Id and PlotMeasurementId need a
            // non-null Guid, and the float? and int? properties throw for other numeric types,
            // such as a Frequency of 3L boxed as long.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (string) nameValue.Value;
                        break;
                    case "BarkRetention":
                        entity.BarkRetention = (string) nameValue.Value;
                        break;
                    case "DamageAgent":
                        entity.DamageAgent = (string) nameValue.Value;
                        break;
                    case "DiameterInsideBark":
                        entity.DiameterInsideBark = (float?) nameValue.Value;
                        break;
                    case "DiameterOutsideBark":
                        entity.DiameterOutsideBark = (float?) nameValue.Value;
                        break;
                    case "Frequency":
                        entity.Frequency = (int?) nameValue.Value;
                        break;
                    case "Length":
                        entity.Length = (float?) nameValue.Value;
                        break;
                    case "SoundWoodPercent":
                        entity.SoundWoodPercent = (int?) nameValue.Value;
                        break;
                    case "TreeSpecies":
                        entity.TreeSpecies = (string) nameValue.Value;
                        break;
                    // Setting this reference leaves PlotMeasurementId as it was; each is assigned
                    // only under its own name.
                    case "PlotMeasurement":
                        entity.PlotMeasurement = (PlotMeasurement) nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (Guid) nameValue.Value;
                        break;
                    case "WildlifeUse":
                        entity.WildlifeUse = (string) nameValue.Value;
                        break;
                    case "WildlifeSpecies":
                        entity.WildlifeSpecies = (string) nameValue.Value;
                        break;
                    case "WoodCondition":
                        entity.WoodCondition = (string) nameValue.Value;
                        break;
                    // Unlisted names go to SetProxyOutOfRange with the entity being filled.
                    default:
                        nameValue.SetProxyOutOfRange(entity);
                        break;
                }
            });
            return entity;
        }
    }
}
