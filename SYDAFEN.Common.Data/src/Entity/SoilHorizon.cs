/*
 * Holds one horizon of a SoilSample, identified by its Designation and linked to the sample
 * through SoilSampleId. Map loads the key and the designation from a positional result row after
 * the base class columns. The static proxy methods get or set the four properties by name and pass
 * any other name to the ProxyData out-of-range handlers.
 */
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
	[Entity]
    internal class SoilHorizon : EntityData
    {
        #region Properties
        [Field(Length = 5)]
        public string Designation { get; set; }

        [Reference]
        public SoilSample SoilSample { get; set; }

        [Field(Ordinal = 1)]
        public Guid SoilSampleId { get; set; }
        #endregion

        #region Mapper
        /// <summary>
        /// Takes two columns after those read by base.Map: first the key, which must hold a Guid,
        /// then the designation. The returned index points past both.
        /// </summary>
        public override int Map(object[] results)
        {
            var i = base.Map(results);
            SoilSampleId = (Guid)results[i++];
            // Unlike the other entities, this read skips DbNullable; a DBNull Designation
            // is read as null.
            Designation = results[i++] as string;
            return i;
        }
        #endregion

        #region ProxyData
        static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                var thisObj = (SoilHorizon)obj;
                switch (name)
                {
                    case nameof(Id): value = thisObj.Id; break;
                    case nameof(Designation): value = thisObj.Designation; break;
                    case nameof(SoilSample): value = thisObj.SoilSample; break;
                    case nameof(SoilSampleId): value = thisObj.SoilSampleId; break;
                    default: ProxyData.GetProxyOutOfRange(name, thisObj); break;
                }
            }
            return value;
        }

        static SoilHorizon ORM_SetProxy(
            object obj,
            IEnumerable<NameValue> nameValues)
        {
            // A null obj yields a fresh SoilHorizon; otherwise the given object is changed in
            // place and returned.
            var entity = obj != null ?
                    (SoilHorizon)obj :
                    new SoilHorizon();
            nameValues.ForEach(
                nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case nameof(Id): entity.Id = (Guid)nameValue.Value; break;
                        // Unlike Map, this path casts Designation with (string), so a non-string
                        // value throws here instead of becoming null.
                        case nameof(Designation): entity.Designation = (string)nameValue.Value; break;
                        case nameof(SoilSample): entity.SoilSample = (SoilSample)nameValue.Value; break;
                        case nameof(SoilSampleId): entity.SoilSampleId = (Guid)nameValue.Value; break;
                        default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                    }
                });
            return entity;
        }
        #endregion
    }
}
