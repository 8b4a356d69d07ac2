/*
 * Holds one tree cover origin row for a SuccessionHistory, linked by SuccessionHistoryId, with an
 * origin code, a regeneration code and a year. Map loads the scalar fields from a positional
 * result row after the base class columns. The static ORM_GetProxy and ORM_SetProxy methods read
 * or write the five declared properties and the inherited Id by name.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
	[Entity]
    internal class TreeCoverOrigin : EntityData
    {
        #region Properties
        [Field(Length = 4)]
        public string Origin { get; set; }

        [LookupSource("VegetativeCoverOrigin")]
        [Field(Length = 3)]
        public string Regeneration { get; set; }

        [Reference]
        public SuccessionHistory SuccessionHistory { get; set; }

        [Field(Ordinal = 1)]
        public Guid SuccessionHistoryId { get; set; }

        [Field]
        public int? Year { get; set; }
        #endregion

        #region Mapper
        /// <summary>
        /// After base.Map, reads the key, Origin, Regeneration and Year in that order, so results
        /// must carry them in the same sequence. If base.Map returns 1, Year comes from results[4]
        /// and 5 is returned.
        /// </summary>
        public override int Map(object[] results)
        {
            var i = base.Map(results);
            // The key is unboxed without DbNullable, so a DBNull here throws InvalidCastException.
            SuccessionHistoryId = (Guid)results[i++];
            Origin = (string)results[i++].DbNullable();
            Regeneration = (string)results[i++].DbNullable();
            Year = (int?)results[i++].DbNullable();
            return i;
        }
        #endregion

        #region ProxyData
        /// <summary>
        /// A null obj gives null; a Year of null is returned as null, and any other Year as a boxed
        /// int.
        /// </summary>
        static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                var thisObj = (TreeCoverOrigin)obj;
                switch (name)
                {
                    case nameof(Id): value = thisObj.Id; break;
                    case nameof(SuccessionHistory): value = thisObj.SuccessionHistory; break;
                    case nameof(SuccessionHistoryId): value = thisObj.SuccessionHistoryId; break;
                    case nameof(Origin): value = thisObj.Origin; break;
                    case nameof(Regeneration): value = thisObj.Regeneration; break;
                    case nameof(Year): value = thisObj.Year; break;
                    default: ProxyData.GetProxyOutOfRange(name, thisObj); break;
                }
            }
            return value;
        }

        static TreeCoverOrigin ORM_SetProxy(
            object obj,
            IEnumerable<NameValue> nameValues)
        {
            // A null obj creates a new TreeCoverOrigin. The pairs are then applied in sequence,
            // and a value whose type does not match its property's cast throws.
            var entity = obj != null ?
                    (TreeCoverOrigin)obj :
                    new TreeCoverOrigin();
            nameValues.ForEach(
                nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case nameof(Id): entity.Id = (Guid)nameValue.Value; break;
                        case nameof(SuccessionHistory): entity.SuccessionHistory = (SuccessionHistory)nameValue.Value; break;
                        case nameof(SuccessionHistoryId): entity.SuccessionHistoryId = (Guid)nameValue.Value; break;
                        case nameof(Origin): entity.Origin = (string)nameValue.Value; break;
                        case nameof(Regeneration): entity.Regeneration = (string)nameValue.Value; break;
                        case nameof(Year): entity.Year = (int?)nameValue.Value; break;
                        default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                    }
                });
            return entity;
        }
        #endregion
    }
}
