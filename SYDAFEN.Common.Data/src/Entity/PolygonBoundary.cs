/*
 * Maps one database row onto a boundary record tied to a site visit, and gives the ORM by-name
 * access to its properties. Map reads the site-visit key and two measurements from the result
 * array after the base columns. ORM_GetProxy and ORM_SetProxy read and write the same properties
 * through string-keyed switches, and SetProxy creates an instance when none is given.
 */
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    
    #region Using Directives
    using A = PolygonBoundary;
    #endregion


    [EntityAttribute]
    internal class PolygonBoundary : EntityData
    {

        [FieldAttribute]
        public System.Int32 Azimuth { get; set; }

        [FieldAttribute]
        public System.Single IpcToBoundaryDistance { get; set; }

        /// <summary>
        /// Map never fills this object, only SiteVisitId. It is set by the caller or through
        /// ORM_SetProxy, so it can be null while the key has a value.
        /// </summary>
        [ReferenceAttribute]
        public SYDAFEN.Common.Data.Entity.SiteVisit SiteVisit { get; set; }

        [FieldAttribute(Ordinal = 1)]
        public System.Guid SiteVisitId { get; set; }

        public override Int32 Map(Object[] results)
        {
            // base.Map consumes the inherited columns and returns where this class starts. If it
            // returned 2, the three reads below use positions 2, 3 and 4, and the method returns
            // 5.
            Int32 index = base.Map(results);

            // The key is read first, in line with its Ordinal = 1. All three values are unboxed
            // directly, so each column must hold exactly a Guid, an Int32 or a Single. A DBNull or
            // a Double there throws InvalidCastException.
            SiteVisitId = (System.Guid)results[index++];
            Azimuth = (System.Int32)results[index++];
            IpcToBoundaryDistance = (System.Single)results[index++];

            return index;
        }

        #region Proxy

        private static Object ORM_GetProxy(Object obj, String name)
        {
            Object proxy = null;

            if (obj != null)
            {
                A entity = (A)obj;

                switch (name)
                {
                    // Labels built from nameof are constants that follow property renames. An
                    // unknown name goes to GetProxyOutOfRange, and unless that call throws, null
                    // is returned.
                    case $"{nameof(A.Id)}": proxy = entity.Id; break;
                    case $"{nameof(A.Azimuth)}": proxy = entity.Azimuth; break;
                    case $"{nameof(A.IpcToBoundaryDistance)}": proxy = entity.IpcToBoundaryDistance; break;
                    case $"{nameof(A.SiteVisit)}": proxy = entity.SiteVisit; break;
                    case $"{nameof(A.SiteVisitId)}": proxy = entity.SiteVisitId; break;
                    default: ProxyData.GetProxyOutOfRange(name, entity); break;
                }
            }

            return proxy;
        }

        private static A ORM_SetProxy(Object obj, IEnumerable<NameValue> nameValues)
        {
            // A null obj yields a fresh instance, so this both builds and updates. Pairs apply in
            // order, so a repeated name keeps its last value. A null Value for Id, Azimuth,
            // IpcToBoundaryDistance or SiteVisitId fails on unboxing.
            A entity = obj != null ? (A)obj : new A();

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case $"{nameof(A.Id)}": entity.Id = (System.Guid)nameValue.Value; break;
                    case $"{nameof(A.Azimuth)}": entity.Azimuth = (System.Int32)nameValue.Value; break;
                    case $"{nameof(A.IpcToBoundaryDistance)}": entity.IpcToBoundaryDistance = (System.Single)nameValue.Value; break;
                    case $"{nameof(A.SiteVisit)}": entity.SiteVisit = (SYDAFEN.Common.Data.Entity.SiteVisit)nameValue.Value; break;
                    case $"{nameof(A.SiteVisitId)}": entity.SiteVisitId = (System.Guid)nameValue.Value; break;
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });

            return entity;
        }

        #endregion
    }
}
