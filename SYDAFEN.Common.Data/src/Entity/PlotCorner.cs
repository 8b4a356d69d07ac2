/*
 * Holds one plot corner as a database entity: a child of PlotMeasurement through
 * PlotMeasurementId, with nullable Number, Azimuth and Distance values. Map reads the stored
 * columns after the EntityData base ones. The proxy methods get and set properties by name.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    internal class PlotCorner : EntityData
    {
        [FieldAttribute]
        public Int32? Azimuth { get; set; }

        [FieldAttribute]
        public Single? Distance { get; set; }

        [FieldAttribute]
        public Int32? Number { get; set; }

        [ReferenceAttribute]
        public PlotMeasurement PlotMeasurement { get; set; }

        /// <summary>
        /// This is the only field here with an Ordinal. Map reads it first, before Azimuth,
        /// Distance and Number, which follow in alphabetical order.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        /// <summary>
        /// Reads four columns starting at the index base.Map returns and returns the index after
        /// them. If the base returns 3, indexes 3 to 6 are read and 7 is returned, so the query's
        /// column order must match this sequence.
        /// </summary>
        public override int Map(object[] results)
        {
            var i = base.Map(results);
            // Unboxed directly to Guid without DbNullable, so a null or DBNull in this column
            // throws.
            PlotMeasurementId = (Guid)results[i++];
            Azimuth = (Int32?)results[i++].DbNullable();
            Distance = (Single?)results[i++].DbNullable();
            Number = (Int32?)results[i++].DbNullable();
            return i;
        }

        /// <summary>
        /// Applies pairs in order to obj or, when obj is null, to a new PlotCorner, and returns the
        /// entity as PlotCorner. A null Value for Id or PlotMeasurementId throws on the Guid unbox,
        /// while the nullable properties accept null.
        /// </summary>
        private static PlotCorner ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var entity = obj != null ? (PlotCorner)obj : new PlotCorner();
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (Guid)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        entity.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "Azimuth":
                        entity.Azimuth = (Int32?)nameValue.Value;
                        break;
                    case "Distance":
                        entity.Distance = (Single?)nameValue.Value;
                        break;
                    case "Number":
                        entity.Number = (Int32?)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }

        /// <summary>
        /// Returns null for a null obj. An unknown name goes to ProxyData.GetProxyOutOfRange and,
        /// if that call returns, null is returned.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                var entity = (PlotCorner)obj;
                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "PlotMeasurementId":
                        result = entity.PlotMeasurementId;
                        break;
                    case "PlotMeasurement":
                        result = entity.PlotMeasurement;
                        break;
                    case "Number":
                        result = entity.Number;
                        break;
                    case "Azimuth":
                        result = entity.Azimuth;
                        break;
                    case "Distance":
                        result = entity.Distance;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return result;
        }
    }
}
