/*
 * Maps one database row to an entity that links a site visit to an optional location and holds
 * three azimuth and distance pairs pointing to the IPC, plus collections of integrated plot
 * centers, reference points and tie points. Map reads the columns by position, after the base
 * class has taken its own. ORM_GetProxy and ORM_SetProxy read and write members by their name
 * string. Both hand any unmatched name to ProxyData. Map, the UniqueAttribute and the Ordinal
 * values all place SiteVisitId before LocationId.
 */
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
namespace SYDAFEN.Common.Data.Entity
{
    /// <summary>
    /// The two properties named here are the only ones given an Ordinal, and Map reads them first,
    /// in the same order as their Ordinal values.
    /// </summary>
    [UniqueAttribute("LocationId", "SiteVisitId")]
    [EntityAttribute]
    internal class SiteNavigation : CommentedEntity
    {
        /// <summary>
        /// The three collections start empty, so a new entity can have items added without null
        /// checks. This includes one created by ORM_SetProxy when it is passed a null object.
        /// ORM_SetProxy can later replace these lists with whatever the name and value pairs carry.
        /// </summary>
        public SiteNavigation()
        {
            IntegratedPlotCenters = new List<IntegratedPlotCenter>();
            ReferencePoints = new List<ReferencePoint>();
            TiePoints = new List<TiePoint>();
        }
        [FieldAttribute]
        public System.Int32? AccessPointToIpcAzimuth { get; set; }
        [FieldAttribute]
        public System.Int32? AccessPointToIpcDistance { get; set; }
        [ReferenceAttribute]
        public System.Collections.Generic.ICollection<IntegratedPlotCenter> IntegratedPlotCenters { get; set; }
        /// <summary>
        /// Location is the only reference marked false, and its key LocationId is the only nullable
        /// Guid key in this class.
        /// </summary>
        [ReferenceAttribute(false)]
        public Location Location { get; set; }
        [FieldAttribute(Ordinal = 2)]
        public System.Guid? LocationId { get; set; }
        [ReferenceAttribute]
        public System.Collections.Generic.ICollection<ReferencePoint> ReferencePoints { get; set; }
        [FieldAttribute]
        public System.Int32? ReferencePointToIpcAzimuth { get; set; }
        [FieldAttribute]
        public System.Int32? ReferencePointToIpcDistance { get; set; }
        [ReferenceAttribute]
        public SiteVisit SiteVisit { get; set; }
        /// <summary>
        /// This key is not nullable, so Map casts its column directly and never passes it through
        /// DbNullable.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public System.Guid SiteVisitId { get; set; }
        [ReferenceAttribute]
        public System.Collections.Generic.ICollection<TiePoint> TiePoints { get; set; }
        [FieldAttribute]
        public System.Int32? TiePointToIpcAzimuth { get; set; }
        [FieldAttribute]
        public System.Int32? TiePointToIpcDistance { get; set; }

        /// <summary>
        /// The base class consumes its columns first and returns the next free index, and this
        /// method continues from there. For example, if base.Map returns 2, SiteVisitId is read
        /// from index 2 and LocationId from 3, the six measurements fill indexes 4 to 9, and 10 is
        /// returned. A caller can then keep reading from that index. Changing the order here shifts
        /// every later column.
        /// </summary>
        public override Int32 Map(Object[] results)
        {
            var ord = base.Map(results);
            SiteVisitId = (System.Guid)results[ord++];
            // Each nullable column goes through DbNullable before its nullable cast. If the boxed
            // type differs, for example a long instead of an int, the cast throws
            // InvalidCastException.
            LocationId = (System.Guid?)(results[ord++].DbNullable());
            AccessPointToIpcAzimuth = (System.Int32?)(results[ord++].DbNullable());
            AccessPointToIpcDistance = (System.Int32?)(results[ord++].DbNullable());
            ReferencePointToIpcAzimuth = (System.Int32?)(results[ord++].DbNullable());
            ReferencePointToIpcDistance = (System.Int32?)(results[ord++].DbNullable());
            TiePointToIpcAzimuth = (System.Int32?)(results[ord++].DbNullable());
            TiePointToIpcDistance = (System.Int32?)(results[ord++].DbNullable());
            return ord;
        }
        /// <summary>
        /// Returns null when obj is null. Value-type members come back boxed, and a nullable member
        /// with no value also comes back as null. If obj is not a SiteNavigation, the cast below
        /// throws.
        /// </summary>
        private static Object ORM_GetProxy(Object obj, String name)
        {
            Object proxy = null;
            if (obj == null)
                return null;

            SiteNavigation entity = (SiteNavigation)obj;

            switch (name)
            {
                // Id and Comments are inherited members, but they are still resolved here by name.
                case "Id":
                    proxy = entity.Id;
                    break;
                case "Comments":
                    proxy = entity.Comments;
                    break;
                case "AccessPointToIpcAzimuth":
                    proxy = entity.AccessPointToIpcAzimuth;
                    break;
                case "AccessPointToIpcDistance":
                    proxy = entity.AccessPointToIpcDistance;
                    break;
                case "IntegratedPlotCenters":
                    proxy = entity.IntegratedPlotCenters;
                    break;
                case "Location":
                    proxy = entity.Location;
                    break;
                case "LocationId":
                    proxy = entity.LocationId;
                    break;
                case "ReferencePoints":
                    proxy = entity.ReferencePoints;
                    break;
                case "ReferencePointToIpcAzimuth":
                    proxy = entity.ReferencePointToIpcAzimuth;
                    break;
                case "ReferencePointToIpcDistance":
                    proxy = entity.ReferencePointToIpcDistance;
                    break;
                case "SiteVisit":
                    proxy = entity.SiteVisit;
                    break;
                case "SiteVisitId":
                    proxy = entity.SiteVisitId;
                    break;
                case "TiePoints":
                    proxy = entity.TiePoints;
                    break;
                case "TiePointToIpcAzimuth":
                    proxy = entity.TiePointToIpcAzimuth;
                    break;
                case "TiePointToIpcDistance":
                    proxy = entity.TiePointToIpcDistance;
                    break;
                default:
                    // After this call proxy is still null, so an unknown name returns null unless
                    // ProxyData throws.
                    ProxyData.GetProxyOutOfRange(name, entity);
                    break;
            }
            return proxy;
        }
        /// <summary>
        /// Applies the pairs in sequence, so if a name appears twice, the later value wins. When
        /// obj is given, that same instance is changed in place and returned. Otherwise a new
        /// entity is created.
        /// </summary>
        private static SiteNavigation ORM_SetProxy(Object obj, IEnumerable<NameValue> nameValues)
        {
            SiteNavigation entity = obj == null ? new SiteNavigation() : (SiteNavigation)obj;
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        // Unboxing a null Value to the non-nullable Guid throws
                        // NullReferenceException, while the Int32? and Guid? cases accept null.
                        entity.Id = (System.Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (System.String)nameValue.Value;
                        break;
                    case "AccessPointToIpcAzimuth":
                        entity.AccessPointToIpcAzimuth = (System.Int32?)nameValue.Value;
                        break;
                    case "AccessPointToIpcDistance":
                        entity.AccessPointToIpcDistance = (System.Int32?)nameValue.Value;
                        break;
                    case "IntegratedPlotCenters":
                        entity.IntegratedPlotCenters = (System.Collections.Generic.ICollection<IntegratedPlotCenter>)nameValue.Value;
                        break;
                    case "Location":
                        entity.Location = (Location)nameValue.Value;
                        break;
                    case "LocationId":
                        entity.LocationId = (System.Guid?)nameValue.Value;
                        break;
                    case "ReferencePoints":
                        entity.ReferencePoints = (System.Collections.Generic.ICollection<ReferencePoint>)nameValue.Value;
                        break;
                    case "ReferencePointToIpcAzimuth":
                        entity.ReferencePointToIpcAzimuth = (System.Int32?)nameValue.Value;
                        break;
                    case "ReferencePointToIpcDistance":
                        entity.ReferencePointToIpcDistance = (System.Int32?)nameValue.Value;
                        break;
                    case "SiteVisit":
                        entity.SiteVisit = (SiteVisit)nameValue.Value;
                        break;
                    case "SiteVisitId":
                        // SiteVisitId is set independently of SiteVisit, so nothing here keeps the
                        // key and the reference in agreement.
                        entity.SiteVisitId = (System.Guid)nameValue.Value;
                        break;
                    case "TiePoints":
                        entity.TiePoints = (System.Collections.Generic.ICollection<TiePoint>)nameValue.Value;
                        break;
                    case "TiePointToIpcAzimuth":
                        entity.TiePointToIpcAzimuth = (System.Int32?)nameValue.Value;
                        break;
                    case "TiePointToIpcDistance":
                        entity.TiePointToIpcDistance = (System.Int32?)nameValue.Value;
                        break;
                    default:
                        // Unknown names go to ProxyData, and the remaining pairs are still applied
                        // unless that call throws.
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });
            return entity;
        }
    }
}
