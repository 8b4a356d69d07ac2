/*
 * Reads a tree cover origin row into an entity and exposes its members to the ORM by name. Map
 * consumes a positional result array after the base class has taken its own leading columns, so
 * the column order here must match the query that produced the row. ORM_GetProxy and ORM_SetProxy
 * read and write members by string name through a switch. ORM_SetProxy creates a new instance when
 * none is given, and both hand unknown names to ProxyData. The reference and its Guid key are
 * separate members that these methods read and write independently.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    internal class TreeCoverOrigin : EntityData
    {
        [FieldAttribute(Length = 4)]
        public string Origin { get; set; }

        [SYDAFEN.Common.Domain.Attributes.LookupSource("VegetativeCoverOrigin")]
        [FieldAttribute(Length = 3)]
        public string Regeneration { get; set; }

        /// <summary>
        /// The referenced entity and SuccessionHistoryId below are separate auto-properties;
        /// setting one does not update the other, so code that changes the link has to set both.
        /// </summary>
        [ReferenceAttribute]
        public Entity.SuccessionHistory SuccessionHistory { get; set; }

        [FieldAttribute(Ordinal = 1)]
        public Guid SuccessionHistoryId { get; set; }

        [FieldAttribute]
        public int? Year { get; set; }

        /// <summary>
        /// Continues reading the row at the index returned by base.Map and returns the index just
        /// past its last column; for example, if base.Map returns 3, this reads indexes 3 to 6 and
        /// returns 7.
        /// </summary>
        public override int Map(object[] results)
        {
            var i = base.Map(results);
            // Cast directly with no DbNullable step, so this column must hold a Guid; a DBNull
            // value here makes the cast throw InvalidCastException.
            SuccessionHistoryId = (Guid)results[i++];
            Origin = (string)results[i++].DbNullable();
            Regeneration = (string)results[i++].DbNullable();
            Year = (int?)results[i++].DbNullable();

            return i;
        }

        private static object ORM_GetProxy(object obj, string name)
        {
            if (obj == null)
                return null;

            var entity = (TreeCoverOrigin)obj;
            switch (name)
            {
                case "Id":
                    return entity.Id;
                case "SuccessionHistory":
                    return entity.SuccessionHistory;
                case "SuccessionHistoryId":
                    return entity.SuccessionHistoryId;
                case "Origin":
                    return entity.Origin;
                case "Regeneration":
                    return entity.Regeneration;
                case "Year":
                    return entity.Year;
            }

            // Unknown names are passed to ProxyData.GetProxyOutOfRange; if that call returns, the
            // caller gets null.
            ProxyData.GetProxyOutOfRange(name, entity);
            return null;
        }

        private static TreeCoverOrigin ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A null target creates a fresh entity, and the instance that was updated is the one
            // returned.
            var entity = obj != null ? (TreeCoverOrigin)obj : new TreeCoverOrigin();
            nameValues.ForEach(nameValue =>
            {
                // Each return leaves only the current lambda call, not ORM_SetProxy; pairs are
                // applied in order, so a repeated name keeps its last value.
                switch (nameValue.Name)
                {
                    case "Id":
                        // Unboxing a null value to Guid throws, so Id and SuccessionHistoryId need
                        // a non-null value, while Year accepts null through its int? cast.
                        entity.Id = (Guid)nameValue.Value;
                        return;
                    case "SuccessionHistory":
                        entity.SuccessionHistory = (Entity.SuccessionHistory)nameValue.Value;
                        return;
                    case "SuccessionHistoryId":
                        entity.SuccessionHistoryId = (Guid)nameValue.Value;
                        return;
                    case "Origin":
                        entity.Origin = (string)nameValue.Value;
                        return;
                    case "Regeneration":
                        entity.Regeneration = (string)nameValue.Value;
                        return;
                    case "Year":
                        entity.Year = (int?)nameValue.Value;
                        return;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        return;
                }
            });
            return entity;
        }
    }
}
