/*
 * Maps one row of reference-point data onto an object and lets its values be read or written by
 * name. Map continues from the column index that base.Map returns. It reads the navigation key and
 * four optional bearing and distance values, then hands back the next index. ORM_GetProxy reads
 * one property chosen by a name string. ORM_SetProxy writes a sequence of name/value pairs onto an
 * existing instance, or onto a new one when none is given. A new field therefore needs a read in
 * Map and a case in both switches.
 */
namespace SYDAFEN.Common.Data.Entity
{
    using System;
    using System.Collections.Generic;
    using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
    using SYDAFEN.Common.ORM.Attribute;
    using SYDAFEN.Common.ORM.Entity;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Extensions;





    [EntityAttribute()]
    internal class ReferencePoint : EntityData
    {
        /// <summary>
        /// Starts the collection empty rather than null, so an instance created inside ORM_SetProxy
        /// without a ReferenceFeatures pair still has a usable list.
        /// </summary>
        public ReferencePoint()
        {
            ReferenceFeatures = new List<ReferenceFeature>();
        }

        [FieldAttribute()]
        public Nullable<Int32> FeatureToReferencePinAzimuth { get; set; }

        [FieldAttribute()]
        public Nullable<Single> FeatureToReferencePinDistance { get; set; }

        [FieldAttribute()]
        public Nullable<Int32> PinToReferencePointAzimuthOffset { get; set; }

        [FieldAttribute()]
        public Nullable<Single> PinToReferencePointDistanceOffset { get; set; }

        [ReferenceAttribute()]
        public ICollection<ReferenceFeature> ReferenceFeatures { get; set; }

        [ReferenceAttribute()]
        public SiteNavigation SiteNavigation { get; set; }

        [FieldAttribute(Ordinal = 1)]
        public Guid SiteNavigationId { get; set; }

        /// <summary>
        /// Reads columns strictly by position, starting at the index base.Map returns. The Ordinal
        /// = 1 field comes first and the rest follow in name order, so an inserted or swapped line
        /// shifts every later value onto the wrong property. For example, if base.Map returns 1,
        /// SiteNavigationId comes from results[1], the last offset from results[5], and the method
        /// returns 6.
        /// </summary>
        public override Int32 Map(Object[] results)
        {
            var position = base.Map(results);

            // Cast directly without DbNullable, so a DBNull in this column fails the Guid cast
            // instead of producing a value.
            this.SiteNavigationId                  = (Guid)results[position++];
            this.FeatureToReferencePinAzimuth      = (Int32?)results[position++].DbNullable();
            this.FeatureToReferencePinDistance     = (Single?)results[position++].DbNullable();
            this.PinToReferencePointAzimuthOffset  = (Int32?)results[position++].DbNullable();
            this.PinToReferencePointDistanceOffset = (Single?)results[position++].DbNullable();

            return position;
        }

        /// <summary>
        /// Returns null when obj is null; otherwise it returns the named property boxed as Object.
        /// A Nullable with no value also comes back as a null reference. An unmatched name goes to
        /// ProxyData.GetProxyOutOfRange, and proxy stays null once that call returns.
        /// </summary>
        private static Object ORM_GetProxy( Object obj, String name )
        {
            Object proxy = null;

            if ( obj!=null )
            {
                var entity = (ReferencePoint)obj;

                switch ( name )
                {
                    case "Id":
                        proxy = entity.Id;
                        break;
                    case "FeatureToReferencePinAzimuth":
                        proxy = entity.FeatureToReferencePinAzimuth;
                        break;
                    case "FeatureToReferencePinDistance":
                        proxy = entity.FeatureToReferencePinDistance;
                        break;
                    case "PinToReferencePointAzimuthOffset":
                        proxy = entity.PinToReferencePointAzimuthOffset;
                        break;
                    case "PinToReferencePointDistanceOffset":
                        proxy = entity.PinToReferencePointDistanceOffset;
                        break;
                    case "ReferenceFeatures":
                        proxy = entity.ReferenceFeatures;
                        break;
                    case "SiteNavigation":
                        proxy = entity.SiteNavigation;
                        break;
                    case "SiteNavigationId":
                        proxy = entity.SiteNavigationId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange( name, entity );
                        break;
                }
            }

            return proxy;
        }

        /// <summary>
        /// Applies the pairs in sequence, so a name given twice ends with its last value. Each cast
        /// unboxes to the exact property type. A boxed Int64 for an Int32? property, or a boxed
        /// Double for a Single? property, throws. Null is accepted only by the nullable and
        /// reference-typed properties.
        /// </summary>
        private static ReferencePoint ORM_SetProxy( Object obj, IEnumerable<NameValue> nameValues )
        {
            var entity = obj != null ? (ReferencePoint)obj : new ReferencePoint();

            nameValues.ForEach( nameValue =>
            {
                switch ( nameValue.Name )
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "FeatureToReferencePinAzimuth":
                        entity.FeatureToReferencePinAzimuth = (Int32?)nameValue.Value;
                        break;
                    case "FeatureToReferencePinDistance":
                        entity.FeatureToReferencePinDistance = (Single?)nameValue.Value;
                        break;
                    case "PinToReferencePointAzimuthOffset":
                        entity.PinToReferencePointAzimuthOffset = (Int32?)nameValue.Value;
                        break;
                    case "PinToReferencePointDistanceOffset":
                        entity.PinToReferencePointDistanceOffset = (Single?)nameValue.Value;
                        break;
                    case "ReferenceFeatures":
                        // Puts the supplied collection reference in place of the list the
                        // constructor made; a null value leaves the property null.
                        entity.ReferenceFeatures = (ICollection<ReferenceFeature>)nameValue.Value;
                        break;
                    case "SiteNavigation":
                        // Sets only the navigation object; SiteNavigationId keeps its value unless
                        // its own name is also in the sequence.
                        entity.SiteNavigation = (SiteNavigation)nameValue.Value;
                        break;
                    case "SiteNavigationId":
                        entity.SiteNavigationId = (Guid)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange( nameValue, entity );
                        break;
                }
            } );

            return entity;
        }
    }

}
