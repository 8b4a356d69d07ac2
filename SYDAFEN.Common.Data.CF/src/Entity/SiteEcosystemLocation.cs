/*
 * Persists one site ecosystem location row and gives the ORM three ways to reach its values. Map
 * fills the entity from a positional result row after the base class has consumed its own leading
 * columns. ORM_GetProxy reads a property by name, and ORM_SetProxy writes properties from name and
 * value pairs, creating the entity when none is passed. The name strings in both switches must
 * match the property names exactly, and any name not listed goes to the ProxyData out-of-range
 * handlers. The SiteEcosystemDescription reference is reached only through the proxies, because
 * Map fills only the column-backed properties.
 */
namespace SYDAFEN.Common.Data.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;

    using CRUD.Read.Model.Core;
    using ORM.Attribute;
    using Utility.Extensions;

    using Entity = SYDAFEN.Common.Data.Entity;
    using Object = Utility.Extensions.ObjectExtensions;

    [EntityAttribute]
    internal class SiteEcosystemLocation :
        ORM.Entity.EntityData
    {
        [FieldAttribute(Length = 4)]
        public string BecSiteSeries { get; set; }

        [FieldAttribute(Length = 10)]
        public Guid LandCoverClassificationId { get; set; }

        [FieldAttribute(Length = 10)]
        public string SiteDescriptionLocation { get; set; }

        [ReferenceAttribute]
        public SiteEcosystemDescription SiteEcosystemDescription { get; set; }

        [FieldAttribute]
        public Guid SiteEcosystemDescriptionId { get; set; }

        [FieldAttribute]
        public int? SiteSeriesPercentage { get; set; }

        [FieldAttribute(Length = 10)]
        public string SoilMoistureRegime { get; set; }

        [FieldAttribute(Length = 10)]
        public string SoilNutrientRegime { get; set; }

        /// <summary>
        /// Reads seven columns in alphabetical property order from the index the base returns, and
        /// returns that index plus 7. LandCoverClassificationId and SiteEcosystemDescriptionId are
        /// unboxed straight to Guid, so a DBNull in either throws InvalidCastException; the other
        /// five go through DbNullable.
        /// </summary>
        public override int Map(object[] results)
        {
            var i = base.Map(results);
            this.BecSiteSeries = (string)results[i++].DbNullable();
            this.LandCoverClassificationId = (System.Guid)results[i++];
            this.SiteDescriptionLocation = (string)results[i++].DbNullable();
            this.SiteEcosystemDescriptionId = (System.Guid)results[i++];
            this.SiteSeriesPercentage = (int?)results[i++].DbNullable();
            this.SoilMoistureRegime = (string)results[i++].DbNullable();
            this.SoilNutrientRegime = (string)results[i++].DbNullable();
            return i;
        }

        /// <summary>
        /// Returns the named property boxed as object, or null when obj is null. The cast throws
        /// InvalidCastException if obj is another type. Nullable properties with no value come back
        /// as null.
        /// </summary>
        static private object ORM_GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                SiteEcosystemLocation entity = (SiteEcosystemLocation)obj;

                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "BecSiteSeries":
                        result = entity.BecSiteSeries;
                        break;
                    case "LandCoverClassificationId":
                        result = entity.LandCoverClassificationId;
                        break;
                    case "SiteDescriptionLocation":
                        result = entity.SiteDescriptionLocation;
                        break;
                    case "SiteEcosystemDescription":
                        result = entity.SiteEcosystemDescription;
                        break;
                    case "SiteEcosystemDescriptionId":
                        result = entity.SiteEcosystemDescriptionId;
                        break;
                    case "SiteSeriesPercentage":
                        result = entity.SiteSeriesPercentage;
                        break;
                    case "SoilMoistureRegime":
                        result = entity.SoilMoistureRegime;
                        break;
                    case "SoilNutrientRegime":
                        result = entity.SoilNutrientRegime;
                        break;
                    // Unknown names are handed to GetProxyOutOfRange; if that call returns, the
                    // method gives back null.
                    default:
                        Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Applies each pair in sequence, so when a name repeats, the last value wins. With obj
        /// null, a new SiteEcosystemLocation is built and returned; otherwise the passed entity is
        /// changed in place and returned. Values must already have the property's exact type: a
        /// null for Id or either Guid field throws NullReferenceException on unboxing, and a boxed
        /// long for SiteSeriesPercentage throws InvalidCastException.
        /// </summary>
        static private Entity.SiteEcosystemLocation ORM_SetProxy(object obj, IEnumerable<Utility.BaseClass.NameValue> nameValues)
        {
            SiteEcosystemLocation entity = ((obj == null) ? new SiteEcosystemLocation() : (SiteEcosystemLocation)obj);

            nameValues.ForEach(nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case "Id":
                            entity.Id = (Guid)nameValue.Value;
                            break;
                        case "BecSiteSeries":
                            entity.BecSiteSeries = (string)nameValue.Value;
                            break;
                        case "LandCoverClassificationId":
                            entity.LandCoverClassificationId = (Guid)nameValue.Value;
                            break;
                        case "SiteDescriptionLocation":
                            entity.SiteDescriptionLocation = (string)nameValue.Value;
                            break;
                        case "SiteEcosystemDescription":
                            entity.SiteEcosystemDescription = (SiteEcosystemDescription)nameValue.Value;
                            break;
                        case "SiteEcosystemDescriptionId":
                            entity.SiteEcosystemDescriptionId = (Guid)nameValue.Value;
                            break;
                        case "SiteSeriesPercentage":
                            entity.SiteSeriesPercentage = (int?)nameValue.Value;
                            break;
                        case "SoilMoistureRegime":
                            entity.SoilMoistureRegime = (string)nameValue.Value;
                            break;
                        case "SoilNutrientRegime":
                            entity.SoilNutrientRegime = (string)nameValue.Value;
                            break;
                        default:
                            Utility.BaseClass.ProxyData.SetProxyOutOfRange(nameValue, entity);
                            break;
                    }
                });

            return entity;
        }
    }
}
