/*
 * Holds one plot measurement's ecosystem classification codes and site uniformity. It is built
 * from a data row and accessed by property name. It derives from CommentedEntity, whose Comments
 * property the proxy methods handle although Map does not read it. Map reads PlotMeasurementId
 * first, then the five short codes in name order, starting at the index base.Map returns.
 * ORM_GetProxy reads one named property, and ORM_SetProxy writes named values into an existing or
 * a new instance, so every field must appear in both switches.
 */
namespace SYDAFEN.Common.Data.Entity
{
    using System;
    using System.Collections.Generic;
    using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
    using SYDAFEN.Common.Data.Entity.Core;
    using SYDAFEN.Common.ORM.Attribute;
    using SYDAFEN.Common.ORM.Entity;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Extensions;





    [EntityAttribute()]
    internal class SiteEcosystemDescription : CommentedEntity
    {
        /// <summary>
        /// Gives every new instance a non-null location list, including one that ORM_SetProxy
        /// creates without a SiteEcosystemLocations pair.
        /// </summary>
        public SiteEcosystemDescription()
        {
            SiteEcosystemLocations = new List<SiteEcosystemLocation>();
        }

        [FieldAttribute( Length = 2 )]
        public String BgcPhase { get; set; }

        [FieldAttribute( Length = 3 )]
        public String BgcSubzone { get; set; }

        [FieldAttribute( Length = 2 )]
        public String BgcVariant { get; set; }

        [FieldAttribute( Length = 4 )]
        public String BgcZone { get; set; }

        [ReferenceAttribute()]
        public PlotMeasurement PlotMeasurement { get; set; }

        [FieldAttribute( Ordinal = 1 )]
        public Guid PlotMeasurementId { get; set; }

        [ReferenceAttribute()]
        public ICollection<SiteEcosystemLocation> SiteEcosystemLocations { get; set; }

        [FieldAttribute( Length = 1 )]
        public String SiteUniformity { get; set; }

        /// <summary>
        /// Reads six columns after the base ones: the non-nullable key first, then BgcPhase,
        /// BgcSubzone, BgcVariant, BgcZone and SiteUniformity, each string passed through
        /// DbNullable. Starting from index 2, for instance, it reads results[2] through results[7]
        /// and returns 8 for a caller that continues along the row.
        /// </summary>
        public override Int32 Map( Object[] results )
        {
            var position = base.Map(results);

            // Cast without DbNullable, so this column must hold a Guid; a DBNull here fails the
            // cast.
            this.PlotMeasurementId = (Guid)results[position++];
            this.BgcPhase          = (String)results[position++].DbNullable();
            this.BgcSubzone        = (String)results[position++].DbNullable();
            this.BgcVariant        = (String)results[position++].DbNullable();
            this.BgcZone           = (String)results[position++].DbNullable();
            this.SiteUniformity    = (String)results[position++].DbNullable();

            return position;
        }

        /// <summary>
        /// Returns null for a null obj, or for an unmatched name after ProxyData.GetProxyOutOfRange
        /// returns. Comments is resolved here even though it is declared on the base class.
        /// </summary>
        private static Object ORM_GetProxy( Object obj, String name )
        {
            Object proxy = null;

            if ( obj!=null )
            {
                var entity = (SiteEcosystemDescription)obj;

                switch ( name )
                {
                    case "Id":
                        proxy = entity.Id;
                        break;
                    case "Comments":
                        proxy = entity.Comments;
                        break;
                    case "BgcZone":
                        proxy = entity.BgcZone;
                        break;
                    case "BgcPhase":
                        proxy = entity.BgcPhase;
                        break;
                    case "BgcSubzone":
                        proxy = entity.BgcSubzone;
                        break;
                    case "BgcVariant":
                        proxy = entity.BgcVariant;
                        break;
                    case "PlotMeasurement":
                        proxy = entity.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        proxy = entity.PlotMeasurementId;
                        break;
                    case "SiteEcosystemLocations":
                        proxy = entity.SiteEcosystemLocations;
                        break;
                    case "SiteUniformity":
                        proxy = entity.SiteUniformity;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange( name, entity );
                        break;
                }
            }

            return proxy;
        }

        /// <summary>
        /// When obj is null, a new SiteEcosystemDescription is filled and returned. Pairs are
        /// applied in sequence, so a repeated name keeps its last value. String and collection
        /// values accept null, while a null PlotMeasurementId value fails the Guid unboxing cast.
        /// </summary>
        private static SiteEcosystemDescription ORM_SetProxy( Object obj, IEnumerable<NameValue> nameValues )
        {
            var entity = obj != null ? (SiteEcosystemDescription)obj : new SiteEcosystemDescription();

            nameValues.ForEach( nameValue =>
            {
                switch ( nameValue.Name )
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (String)nameValue.Value;
                        break;
                    case "BgcZone":
                        entity.BgcZone = (String)nameValue.Value;
                        break;
                    case "BgcPhase":
                        entity.BgcPhase = (String)nameValue.Value;
                        break;
                    case "BgcSubzone":
                        entity.BgcSubzone = (String)nameValue.Value;
                        break;
                    case "BgcVariant":
                        entity.BgcVariant = (String)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        entity.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (Guid)nameValue.Value;
                        break;
                    case "SiteEcosystemLocations":
                        // Replaces the constructor's list with the supplied reference rather than
                        // adding to it.
                        entity.SiteEcosystemLocations = (ICollection<SiteEcosystemLocation>)nameValue.Value;
                        break;
                    case "SiteUniformity":
                        entity.SiteUniformity = (String)nameValue.Value;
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
