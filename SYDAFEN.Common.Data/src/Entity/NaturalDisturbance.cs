/*
 * Holds one natural disturbance row that belongs to a SuccessionHistory through
 * SuccessionHistoryId, with a code, disturbance and mortality percentages, a mortality basis and a
 * year. Map fills the properties from a positional result row after the base class has read its
 * own leading columns. The two static ORM_ methods read or write any property by name, including
 * the inherited Id and Comments. A property added to the class has to be added to all three
 * members, or Map skips it and the proxy methods pass its name to the ProxyData out-of-range
 * handlers.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
	[Entity]
    internal class NaturalDisturbance : CommentedEntity
    {
        [LookupSource("NaturalDisturbance")]
        [Field(Length = 8)]
        public string Code { get; set; }

        [Field]
        public int? DisturbancePercent { get; set; }

        [LookupSource("MortalityBasis")]
        [Field(Length = 2)]
        public string MortalityBasis { get; set; }

        [Field]
        public int? MortalityPercent { get; set; }

        [Reference]
        public SuccessionHistory SuccessionHistory { get; set; }

        [Field(Ordinal = 1)]
        public Guid SuccessionHistoryId { get; set; }

        [Field(Length = 4)]
        public int? Year { get; set; }

        #region Mapper
        /// <summary>
        /// Reads columns by position, starting at the index base.Map returns, so the order below
        /// must match the column order of results: the key first, then the other fields
        /// alphabetically. For example, if base.Map returns 2, SuccessionHistoryId comes from
        /// results[2], Year from results[7], and 8 is returned for any further reader.
        /// </summary>
        public override int Map(object[] results)
        {
            var i = base.Map(results);
            // The key is unboxed directly rather than through DbNullable, so a DBNull in this
            // column throws InvalidCastException.
            SuccessionHistoryId = (Guid)results[i++];
            Code = (string)results[i++].DbNullable();
            // Unboxing to int? needs the boxed value to be exactly an int or null; a boxed long or
            // short would throw.
            DisturbancePercent = (int?)results[i++].DbNullable();
            MortalityBasis = (string)results[i++].DbNullable();
            MortalityPercent = (int?)results[i++].DbNullable();
            Year = (int?)results[i++].DbNullable();
            return i;
        }
        #endregion

        #region ProxyData
        /// <summary>
        /// Returns the named property boxed, and an int? holding null comes back as null. A null
        /// obj returns null without reaching the switch, and for an unknown name the method returns
        /// null once GetProxyOutOfRange returns.
        /// </summary>
        static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                var thisObj = (NaturalDisturbance)obj;
                switch (name)
                {
                    case nameof(Id): value = thisObj.Id; break;
                    case nameof(Comments): value = thisObj.Comments; break;
                    case nameof(SuccessionHistory): value = thisObj.SuccessionHistory; break;
                    case nameof(SuccessionHistoryId): value = thisObj.SuccessionHistoryId; break;
                    case nameof(Code): value = thisObj.Code; break;
                    case nameof(Year): value = thisObj.Year; break;
                    case nameof(DisturbancePercent): value = thisObj.DisturbancePercent; break;
                    case nameof(MortalityPercent): value = thisObj.MortalityPercent; break;
                    case nameof(MortalityBasis): value = thisObj.MortalityBasis; break;
                    default: ProxyData.GetProxyOutOfRange(name, thisObj); break;
                }
            }
            return value;
        }

        static NaturalDisturbance ORM_SetProxy(
            object obj,
            IEnumerable<NameValue> nameValues)
        {
            var entity = obj != null ?
                    (NaturalDisturbance)obj :
                    new NaturalDisturbance();
            nameValues.ForEach(
                nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case nameof(Id): entity.Id = (Guid)nameValue.Value; break;
                        case nameof(Comments): entity.Comments = (string)nameValue.Value; break;
                        case nameof(SuccessionHistory): entity.SuccessionHistory = (SuccessionHistory)nameValue.Value; break;
                        case nameof(SuccessionHistoryId): entity.SuccessionHistoryId = (Guid)nameValue.Value; break;
                        case nameof(Code): entity.Code = (string)nameValue.Value; break;
                        case nameof(Year): entity.Year = (int?)nameValue.Value; break;
                        case nameof(DisturbancePercent): entity.DisturbancePercent = (int?)nameValue.Value; break;
                        case nameof(MortalityPercent): entity.MortalityPercent = (int?)nameValue.Value; break;
                        case nameof(MortalityBasis): entity.MortalityBasis = (string)nameValue.Value; break;
                        default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                    }
                });
            return entity;
        }
        #endregion
    }
}
