/*
 * Holds a tagged tree record that may point at a reference point and a tie point, and converts it
 * to and from ORM data. Map reads six columns after those handled by base.Map: first the fields
 * with an Ordinal in ordinal order, then the rest by name. ORM_GetProxy and ORM_SetProxy give
 * by-name read and write access to every property, including the two object references that Map
 * never fills.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
     
    #region Using Directives
    using A = ReferenceFeature;
    #endregion


    [EntityAttribute]
    internal class ReferenceFeature : EntityData
    {

        /// <summary>
        /// Only ReferencePointId is filled by Map. This object stays null until the caller or
        /// ORM_SetProxy sets it, and the key itself may be null.
        /// </summary>
        [ReferenceAttribute]
        public SYDAFEN.Common.Data.Entity.ReferencePoint ReferencePoint { get; set; }

        [FieldAttribute(Ordinal = 1)]
        public System.Guid? ReferencePointId { get; set; }

        [FieldAttribute]
        public System.Int32 ReferenceTagNumber { get; set; }

        [FieldAttribute]
        public System.Single? ReferenceTreeDiameter { get; set; }

        /// <summary>
        /// Like ReferencePoint, this object is never loaded by Map; only the nullable TiePointId is
        /// read.
        /// </summary>
        [ReferenceAttribute]
        public SYDAFEN.Common.Data.Entity.TiePoint TiePoint { get; set; }

        [FieldAttribute(Ordinal = 2)]
        public System.Guid? TiePointId { get; set; }

        [FieldAttribute(Ordinal = 3, Length = 10)]
        public System.String TreeSpecies { get; set; }

        [FieldAttribute(Length = 10)]
        public System.String Type { get; set; }

        public override Int32 Map(Object[] results)
        {
            int index = base.Map(results);

            // The read order is ReferencePointId, TiePointId and TreeSpecies (ordinals 1 to 3),
            // then ReferenceTagNumber, ReferenceTreeDiameter and Type. If base.Map returned 3,
            // these take positions 3 to 8 and 9 is returned. An added read must sit where its
            // column arrives, or every later field shifts.
            ReferencePointId = (System.Guid?)results[index++].DbNullable();
            TiePointId = (System.Guid?)results[index++].DbNullable();
            TreeSpecies = (System.String)results[index++].DbNullable();
            // ReferenceTagNumber unboxes to a non-nullable Int32, unlike its neighbours, so its
            // column must always hold an Int32 value.
            ReferenceTagNumber = (System.Int32)results[index++].DbNullable();
            ReferenceTreeDiameter = (System.Single?)results[index++].DbNullable();
            Type = (System.String)results[index++].DbNullable();

            // One past the last column read, so a caller or an overriding Map can continue from
            // there.
            return index;
        }

        #region Proxy

        private static object ORM_GetProxy(object obj, string name)
        {
            object proxy = null;

            if (obj != null)
            {
                A entity = (A)obj;

                switch (name)
                {
                    // Each label is a constant from nameof. A name not listed goes to
                    // GetProxyOutOfRange and leaves the result null unless that call throws.
                    // Value-type properties come back boxed.
                    case $"{nameof(A.Id)}": proxy = entity.Id; break;
                    case $"{nameof(A.Type)}": proxy = entity.Type; break;
                    case $"{nameof(A.ReferencePoint)}": proxy = entity.ReferencePoint; break;
                    case $"{nameof(A.ReferencePointId)}": proxy = entity.ReferencePointId; break;
                    case $"{nameof(A.ReferenceTagNumber)}": proxy = entity.ReferenceTagNumber; break;
                    case $"{nameof(A.ReferenceTreeDiameter)}": proxy = entity.ReferenceTreeDiameter; break;
                    case $"{nameof(A.TiePoint)}": proxy = entity.TiePoint; break;
                    case $"{nameof(A.TiePointId)}": proxy = entity.TiePointId; break;
                    case $"{nameof(A.TreeSpecies)}": proxy = entity.TreeSpecies; break;
                    default: ProxyData.GetProxyOutOfRange(name, entity); break;
                }
            }

            return proxy;
        }

        private static A ORM_SetProxy(Object obj, IEnumerable<NameValue> nameValues)
        {
            // Creates the entity when obj is null, and otherwise updates the given one in place
            // and returns it. Values apply in enumeration order, so a repeated name keeps the last
            // value.
            A entity = obj != null ? (A)obj : new A();

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    // Id and ReferenceTagNumber unbox to value types, so a null or differently
                    // typed Value throws for them. The nullable keys, the diameter, strings and
                    // reference objects accept null.
                    case $"{nameof(A.Id)}": entity.Id = (System.Guid)nameValue.Value; break;
                    case $"{nameof(A.Type)}": entity.Type = (System.String)nameValue.Value; break;
                    case $"{nameof(A.ReferencePoint)}": entity.ReferencePoint = (SYDAFEN.Common.Data.Entity.ReferencePoint)nameValue.Value; break;
                    case $"{nameof(A.ReferencePointId)}": entity.ReferencePointId = (System.Guid?)nameValue.Value; break;
                    case $"{nameof(A.ReferenceTagNumber)}": entity.ReferenceTagNumber = (System.Int32)nameValue.Value; break;
                    case $"{nameof(A.ReferenceTreeDiameter)}": entity.ReferenceTreeDiameter = (System.Single?)nameValue.Value; break;
                    case $"{nameof(A.TiePoint)}": entity.TiePoint = (SYDAFEN.Common.Data.Entity.TiePoint)nameValue.Value; break;
                    case $"{nameof(A.TiePointId)}": entity.TiePointId = (System.Guid?)nameValue.Value; break;
                    case $"{nameof(A.TreeSpecies)}": entity.TreeSpecies = (System.String)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });

            return entity;
        }

        #endregion
    }
}
