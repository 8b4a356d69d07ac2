/*
 * Describes one reference feature, optionally tied to a reference point and a tie point, with a
 * tag number, tree species, nullable diameter and type. Map reads the two optional point ids
 * first, then species, tag, diameter and type, after the base columns. The private static proxies
 * expose every property by name, for reading and for writing onto an existing or a new instance.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    internal class ReferenceFeature : EntityData
    {
        /// <summary>
        /// This navigation and TiePoint are set only by assignment, such as through ORM_SetProxy;
        /// Map fills just their id fields.
        /// </summary>
        [ReferenceAttribute]
        public ReferencePoint ReferencePoint { get; set; }

        /// <summary>
        /// Both point ids are nullable Guids, so a feature can lack either link. Ordinals 1 to 3
        /// match the first three reads in Map.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public Guid? ReferencePointId { get; set; }

        [FieldAttribute]
        public Int32 ReferenceTagNumber { get; set; }

        [FieldAttribute]
        public Single? ReferenceTreeDiameter { get; set; }

        [ReferenceAttribute]
        public TiePoint TiePoint { get; set; }

        [FieldAttribute(Ordinal = 2)]
        public Guid? TiePointId { get; set; }

        [FieldAttribute(Ordinal = 3, Length = 10)]
        public string TreeSpecies { get; set; }

        [FieldAttribute(Length = 10)]
        public string Type { get; set; }

        public override int Map(Object[] results)
        {
            // After the base columns, the Ordinal fields are read first and then the remaining
            // fields by name. If base.Map returned 2, the six reads would use slots 2 to 7, and 8
            // would be returned.
            var index = base.Map(results);
            // DbNullable lets a database null reach the nullable Guid cast as null, so a missing
            // link is read as an absent id.
            this.ReferencePointId = (Guid?)results[index++].DbNullable();
            this.TiePointId = (Guid?)results[index++].DbNullable();
            this.TreeSpecies = (String)results[index++].DbNullable();
            this.ReferenceTagNumber = (Int32)results[index++].DbNullable();
            this.ReferenceTreeDiameter = (Single?)results[index++].DbNullable();
            this.Type = (String)results[index++].DbNullable();
            return index;
        }

        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;

            // A null obj returns null for any name. Otherwise the switch boxes the chosen
            // property, so value types such as ReferenceTagNumber come back boxed.
            if (obj != null)
            {
                var entity = (ReferenceFeature)obj;

                switch (name)
                {
                    case "Id":
                        value = entity.Id;
                        break;
                    case "Type":
                        value = entity.Type;
                        break;
                    case "ReferencePoint":
                        value = entity.ReferencePoint;
                        break;
                    case "ReferencePointId":
                        value = entity.ReferencePointId;
                        break;
                    case "ReferenceTagNumber":
                        value = entity.ReferenceTagNumber;
                        break;
                    case "ReferenceTreeDiameter":
                        value = entity.ReferenceTreeDiameter;
                        break;
                    case "TiePoint":
                        value = entity.TiePoint;
                        break;
                    case "TiePointId":
                        value = entity.TiePointId;
                        break;
                    case "TreeSpecies":
                        value = entity.TreeSpecies;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return value;
        }

        private static ReferenceFeature ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // Pairs are applied one at a time, onto obj or onto a new instance when obj is null,
            // so a name given twice ends with its later value. Null is accepted for the Guid? ids
            // but not for Id or ReferenceTagNumber, because those casts unbox.
            var entity = (obj != null) ? (ReferenceFeature)obj : new ReferenceFeature();

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Type":
                        entity.Type = (string)nameValue.Value;
                        break;
                    case "ReferencePoint":
                        entity.ReferencePoint = (ReferencePoint)nameValue.Value;
                        break;
                    case "ReferencePointId":
                        entity.ReferencePointId = (Guid?)nameValue.Value;
                        break;
                    case "ReferenceTagNumber":
                        entity.ReferenceTagNumber = (Int32)nameValue.Value;
                        break;
                    case "ReferenceTreeDiameter":
                        entity.ReferenceTreeDiameter = (Single?)nameValue.Value;
                        break;
                    case "TiePoint":
                        entity.TiePoint = (TiePoint)nameValue.Value;
                        break;
                    case "TiePointId":
                        entity.TiePointId = (Guid?)nameValue.Value;
                        break;
                    case "TreeSpecies":
                        entity.TreeSpecies = (string)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }
    }
}
