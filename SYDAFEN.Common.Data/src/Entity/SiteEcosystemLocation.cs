/*
 * Describes one site-series entry under an ecosystem description. It is filled from a data row and
 * read or written by property name. It has no Ordinal field, and Map reads all seven columns in
 * name order after the columns base.Map takes. SiteEcosystemDescriptionId and
 * LandCoverClassificationId are non-nullable Guids; the codes and the percentage may be null.
 * ORM_GetProxy and ORM_SetProxy switch over the same nine names, including the inherited Id and
 * the SiteEcosystemDescription reference.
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
    internal class SiteEcosystemLocation : EntityData
    {
        [FieldAttribute( Length = 4 )]
        public String BecSiteSeries { get; set; }

        [FieldAttribute( Length = 10 )]
        public Guid LandCoverClassificationId { get; set; }

        [FieldAttribute( Length = 10 )]
        public String SiteDescriptionLocation { get; set; }

        /// <summary>
        /// Not read by Map; only the two proxy methods get or set it, independently of
        /// SiteEcosystemDescriptionId.
        /// </summary>
        [ReferenceAttribute()]
        public SiteEcosystemDescription SiteEcosystemDescription { get; set; }

        [FieldAttribute()]
        public Guid SiteEcosystemDescriptionId { get; set; }

        [FieldAttribute()]
        public Nullable<Int32> SiteSeriesPercentage { get; set; }

        [FieldAttribute( Length = 10 )]
        public String SoilMoistureRegime { get; set; }

        [FieldAttribute( Length = 10 )]
        public String SoilNutrientRegime { get; set; }

        /// <summary>
        /// The reads are bound to position. The two Guids are the second and fourth of this class's
        /// columns, so starting from 1 they come from results[2] and results[4], and the method
        /// returns 8. An added field must be read where its column sits, or every later value
        /// shifts.
        /// </summary>
        public override Int32 Map( Object[] results )
        {
            var position = base.Map(results);

            this.BecSiteSeries                = (String)results[position++].DbNullable();
            // Read without DbNullable, so a DBNull in this column fails the Guid cast; the same
            // holds for SiteEcosystemDescriptionId two lines below.
            this.LandCoverClassificationId    = (Guid)results[position++];
            this.SiteDescriptionLocation      = (String)results[position++].DbNullable();
            this.SiteEcosystemDescriptionId   = (Guid)results[position++];
            this.SiteSeriesPercentage         = (Int32?)results[position++].DbNullable();
            this.SoilMoistureRegime           = (String)results[position++].DbNullable();
            this.SoilNutrientRegime           = (String)results[position++].DbNullable();

            return position;
        }

        /// <summary>
        /// Gives null for a null obj, for a null string or a percentage with no value, and for an
        /// unmatched name once ProxyData.GetProxyOutOfRange returns.
        /// </summary>
        private static Object ORM_GetProxy( Object obj, String name )
        {
            Object proxy = null;

            if ( obj!=null )
            {
                var entity = (SiteEcosystemLocation)obj;

                switch ( name )
                {
                    case "Id":
                        proxy = entity.Id;
                        break;
                    case "BecSiteSeries":
                        proxy = entity.BecSiteSeries;
                        break;
                    case "LandCoverClassificationId":
                        proxy = entity.LandCoverClassificationId;
                        break;
                    case "SiteDescriptionLocation":
                        proxy = entity.SiteDescriptionLocation;
                        break;
                    case "SiteEcosystemDescription":
                        proxy = entity.SiteEcosystemDescription;
                        break;
                    case "SiteEcosystemDescriptionId":
                        proxy = entity.SiteEcosystemDescriptionId;
                        break;
                    case "SiteSeriesPercentage":
                        proxy = entity.SiteSeriesPercentage;
                        break;
                    case "SoilMoistureRegime":
                        proxy = entity.SoilMoistureRegime;
                        break;
                    case "SoilNutrientRegime":
                        proxy = entity.SoilNutrientRegime;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange( name, entity );
                        break;
                }
            }

            return proxy;
        }

        /// <summary>
        /// Fills the given instance, or a new one when obj is null, applying the pairs in sequence
        /// so a repeated name keeps its last value. SiteSeriesPercentage must arrive as a boxed
        /// Int32 or null. A boxed value of another numeric type, or a null for either Guid name,
        /// makes the cast throw.
        /// </summary>
        private static SiteEcosystemLocation ORM_SetProxy( Object obj, IEnumerable<NameValue> nameValues )
        {
            var entity = obj != null ? (SiteEcosystemLocation)obj : new SiteEcosystemLocation();

            nameValues.ForEach( nameValue =>
            {
                switch ( nameValue.Name )
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "BecSiteSeries":
                        entity.BecSiteSeries = (String)nameValue.Value;
                        break;
                    case "LandCoverClassificationId":
                        entity.LandCoverClassificationId = (Guid)nameValue.Value;
                        break;
                    case "SiteDescriptionLocation":
                        entity.SiteDescriptionLocation = (String)nameValue.Value;
                        break;
                    case "SiteEcosystemDescription":
                        entity.SiteEcosystemDescription = (SiteEcosystemDescription)nameValue.Value;
                        break;
                    case "SiteEcosystemDescriptionId":
                        entity.SiteEcosystemDescriptionId = (Guid)nameValue.Value;
                        break;
                    case "SiteSeriesPercentage":
                        entity.SiteSeriesPercentage = (Int32?)nameValue.Value;
                        break;
                    case "SoilMoistureRegime":
                        entity.SoilMoistureRegime = (String)nameValue.Value;
                        break;
                    case "SoilNutrientRegime":
                        entity.SoilNutrientRegime = (String)nameValue.Value;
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
