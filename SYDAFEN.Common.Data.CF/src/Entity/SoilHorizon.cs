/*
 * Represents one horizon of a soil sample: a designation of up to five characters and the sample's
 * id. Map fills both from a result row after the base columns. The private static proxies read or
 * write Id, Designation, SoilSample and SoilSampleId by name.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;
namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    internal class SoilHorizon : EntityData
    {
        [FieldAttribute(Length = 5)]
        public string Designation { get; set; }

        /// <summary>
        /// Map does not fill this navigation, only SoilSampleId. The object is present only once
        /// assigned, for example through ORM_SetProxy.
        /// </summary>
        [ReferenceAttribute]
        public SoilSample SoilSample { get; set; }

        [FieldAttribute(Ordinal = 1)]
        public Guid SoilSampleId { get; set; }

        /// <summary>
        /// The key is read without DbNullable, so a DBNull key throws on the cast; a DBNull
        /// Designation is read as null.
        /// </summary>
        public override Int32 Map(Object[] results)
        {
            // Reading resumes at the slot base.Map returns. With 5, the key comes from slot 5 and
            // Designation from slot 6, and 7 is returned.
            var index = base.Map(results);
            this.SoilSampleId = (Guid)results[index++];
            this.Designation = (String)results[index++].DbNullable();
            return index;
        }

        private static Object ORM_GetProxy(Object obj, String name)
        {
            Object value = null;

            // A null obj gives null for every name. An unlisted name goes to
            // ProxyData.GetProxyOutOfRange.
            if (obj != null)
            {
                var entity = (SoilHorizon)obj;

                switch (name)
                {
                    case "Id":
                        value = entity.Id;
                        break;
                    case "Designation":
                        value = entity.Designation;
                        break;
                    case "SoilSample":
                        value = entity.SoilSample;
                        break;
                    case "SoilSampleId":
                        value = entity.SoilSampleId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return value;
        }

        private static SoilHorizon ORM_SetProxy(Object obj, IEnumerable<NameValue> nameValues)
        {
            // A null obj makes a new horizon, and each pair then overwrites the matching property
            // in turn. A null value for Id or SoilSampleId fails the Guid unboxing.
            var entity = (obj != null) ? (SoilHorizon)obj : new SoilHorizon();

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Designation":
                        entity.Designation = (String)nameValue.Value;
                        break;
                    case "SoilSample":
                        entity.SoilSample = (SoilSample)nameValue.Value;
                        break;
                    case "SoilSampleId":
                        entity.SoilSampleId = (Guid)nameValue.Value;
                        break;
                    default:
                        // Names other than the four handled ones go to
                        // ProxyData.SetProxyOutOfRange.
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }
    }
}
