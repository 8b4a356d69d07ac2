using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;

namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// Dominant tree species for a previous succession calculation.
    /// </summary>
    [EntityAttribute]
    internal class SuccessionInterpretationTreeSpecies : EntityData
    {
        /// <summary>
        /// Whether the species is currently present or absent on the site.
        /// </summary>
        [FieldAttribute(Length = 1, AllowsNulls = false)]
        public string Currency { get; set; }

        /// <summary>
        /// The position in the list of dominant species.
        /// </summary>
        [FieldAttribute]
        public int SequenceNumber { get; set; }

        /// <summary>
        /// Tree species code.
        /// </summary>
        [FieldAttribute(Length = 10)]
        public string Species { get; set; }

        /// <summary>
        /// The SuccessionInterpretation this tree species is associated with.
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
            // This entity's columns start at the offset that the base class returns.
            var offset = base.Map(results);

            SuccessionInterpretationId = (Guid)results[offset++];
            // Currency and SequenceNumber are declared non-null and read without DbNullable, while
            // Species may be NULL.
            Currency = (string)results[offset++];
            SequenceNumber = (int)results[offset++];
            // Species allows nulls, so it is the only column here converted with DbNullable.
            Species = (string)results[offset++].DbNullable();

            return offset;
        }

        #region ORM Methods
        /// <summary>
        /// The property names in the switch are case-sensitive and must match the property names
        /// exactly.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                var entity = (SuccessionInterpretationTreeSpecies)obj;
                switch (name)
                {
                    case "Id": result = entity.Id; break;
                    case "Currency": result = entity.Currency; break;
                    case "SequenceNumber": result = entity.SequenceNumber; break;
                    case "Species": result = entity.Species; break;
                    case "SuccessionInterpretation": result = entity.SuccessionInterpretation; break;
                    case "SuccessionInterpretationId": result = entity.SuccessionInterpretationId; break;
                    default: ProxyData.GetProxyOutOfRange(name, entity); break;
                }
            }

            return result;
        }

        /// <summary>
        /// The same switch handles Currency as a string of length one; no length check is made when
        /// setting it.
        /// </summary>
        private static SuccessionInterpretationTreeSpecies ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new SuccessionInterpretationTreeSpecies() : (SuccessionInterpretationTreeSpecies)obj;

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id": entity.Id = (Guid)nameValue.Value; break;
                    // Currency is stored with a length of 1 and must not be null in the database.
                    case "Currency": entity.Currency = (string)nameValue.Value; break;
                    case "SequenceNumber": entity.SequenceNumber = (int)nameValue.Value; break;
                    case "Species": entity.Species = (string)nameValue.Value; break;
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
