/*
 * Records one ranked disturbance type belonging to a succession interpretation and converts it
 * between a positional database row and name-keyed property access. Map reads the interpretation
 * key, the disturbance code and the rank, in that order, after the base class's columns. The two
 * proxy methods read and write the same fields plus Id and the SuccessionInterpretation reference.
 * None of the fields passes through DbNullable, which matches the non-null setting on Disturbance.
 */
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// Disturbance list for a previous succession calculation.
    /// </summary>
    [EntityAttribute]
    internal class SuccessionInterpretationDisturbance : EntityData
    {
        /// <summary>
        /// Disturbance type.
        /// </summary>
        [FieldAttribute(Length = 10, AllowsNulls = false)]
        public string Disturbance { get; set; }

        /// <summary>
        /// Ranking of disturbance.
        /// </summary>
        [FieldAttribute]
        public int Rank { get; set; }

        /// <summary>
        /// The SuccessionInterpretation this disturbance is associated with.
        /// </summary>
        [ReferenceAttribute]
        public SuccessionInterpretation SuccessionInterpretation { get; set; }

        /// <summary>
        /// Unique Identifier for the associated SuccessionInterpretation.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public Guid SuccessionInterpretationId { get; set; }

        /// <summary>
        /// Populates the entity from an object so that it has all public entity properties.
        /// </summary>
        /// <param name="results">Object with all public properties mapped from the database.</param>
        /// <returns>Number of fields.</returns>
        public override int Map(object[] results)
        {
            // If the base class returns 1, the key comes from results[1] and Rank from results[3],
            // and 4 is returned.
            var offset = base.Map(results);

            SuccessionInterpretationId = (Guid)results[offset++];
            // Casting DBNull to string throws InvalidCastException, so an empty disturbance column
            // fails here rather than yielding null.
            Disturbance = (string)results[offset++];
            // Rank must arrive as a boxed Int32; an empty value or another integer width throws.
            Rank = (int)results[offset++];

            return offset;
        }

        #region ORM Methods
        /// <summary>
        /// Returns the named value as object. It returns null for a null entity, and also for an
        /// unknown name once ProxyData.GetProxyOutOfRange returns.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (SuccessionInterpretationDisturbance)obj;
                switch (name)
                {
                    case "Id": result = entity.Id; break;
                    case "Disturbance": result = entity.Disturbance; break;
                    case "Rank": result = entity.Rank; break;
                    case "SuccessionInterpretation": result = entity.SuccessionInterpretation; break;
                    case "SuccessionInterpretationId": result = entity.SuccessionInterpretationId; break;
                    default: ProxyData.GetProxyOutOfRange(name, entity); break;
                }
            }

            return result;
        }

        /// <summary>
        /// Applies the pairs in order to obj, or to a new instance, and returns it; a later
        /// duplicate name wins. A null for Rank, Id or the key throws on unboxing, while a null
        /// Disturbance is accepted here even though Map never produces one.
        /// </summary>
        private static SuccessionInterpretationDisturbance ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new SuccessionInterpretationDisturbance() : (SuccessionInterpretationDisturbance)obj;

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    case "Disturbance": entity.Disturbance = (string)nameValue.Value; break;
                    case "Rank": entity.Rank = (int)nameValue.Value; break;
                    // The reference and SuccessionInterpretationId are independent properties, so
                    // setting one leaves the other unchanged.
                    case "SuccessionInterpretation": entity.SuccessionInterpretation = (SuccessionInterpretation)nameValue.Value; break;
                    case "SuccessionInterpretationId": entity.SuccessionInterpretationId = (Guid)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });

            return entity;
        }
        #endregion
    }
}
