/*
 * Holds one range micro plot record and converts it to and from the data layer's generic forms.
 * Map fills the keys, the flag and the measurement fields from a result row by position, after the
 * base class has read its own leading columns. ORM_GetProxy returns one property by name as an
 * object. ORM_SetProxy writes name/value pairs onto a given instance or a new one. Both switches
 * match property names exactly and case-sensitively.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SYDAFEN.Common.Data.Entity
{
    [Serializable]
    [ORM.Attribute.EntityAttribute]
    internal class RangeMicroPlot : ORM.Entity.EntityData
    {
        /// <summary>
        /// Layers starts as an empty collection, so a new instance, including one created by
        /// ORM_SetProxy, has a non-null list until a Layers value is assigned.
        /// </summary>
        public RangeMicroPlot()
        {
            Layers = new Collection<RangeMicroPlotLayer>();
        }

        /// <summary>
        /// Declared as not allowing nulls, and Map casts it directly, so a DBNull in this column
        /// fails the cast.
        /// </summary>
        [LookupSource("YesNo")]
        [ORM.Attribute.FieldAttribute(Length = 1, AllowsNulls = false)]
        public String Collected { get; set; }

        [LookupSource("HerbaceousForageDegree")]
        [ORM.Attribute.FieldAttribute(Length = 1)]
        public String ForageDegree { get; set; }

        /// <summary>
        /// Map does not read this collection from the row, so it keeps the value set by the
        /// constructor or by ORM_SetProxy.
        /// </summary>
        [ORM.Attribute.ReferenceAttribute]
        public ICollection<RangeMicroPlotLayer> Layers { get; set; }

        [ORM.Attribute.FieldAttribute]
        public Single? MeasuredArea { get; set; }

        [ORM.Attribute.FieldAttribute]
        public Int32 Number { get; set; }

        [ORM.Attribute.ReferenceAttribute]
        public RangeMeasurement RangeMeasurement { get; set; }

        /// <summary>
        /// Ordinals 1 and 2 match the order in which Map reads these two keys, right after the base
        /// columns.
        /// </summary>
        [ORM.Attribute.FieldAttribute(Ordinal = 1)]
        public Guid RangeMeasurementId { get; set; }

        [ORM.Attribute.FieldAttribute(Ordinal = 2)]
        public Guid TransectId { get; set; }

        /// <summary>
        /// Reads six columns starting where base.Map stopped. If base.Map returns n, this reads
        /// indexes n to n+5 and returns n+6. The select list must follow this order.
        /// </summary>
        public override Int32 Map(Object[] results)
        {
            Int32 iter = base.Map(results);

            RangeMeasurementId = (Guid)results[iter++];
            TransectId = (Guid)results[iter++];
            Collected = (String)results[iter++];
            // ForageDegree and MeasuredArea may be NULL in the row and go through DbNullable.
            // MeasuredArea then needs a boxed Single; a boxed Double fails the unboxing.
            ForageDegree = (String)((Object)results[iter++]).DbNullable();
            MeasuredArea = (Single?)((Object)results[iter++]).DbNullable();
            Number = (Int32)results[iter++];

            return iter;
        }

        /// <summary>
        /// Returns null for a null instance. Value properties come back boxed, e.g. Number 3 as a
        /// boxed Int32. An unmatched name goes to ProxyData.GetProxyOutOfRange, and if that call
        /// returns, the result is null.
        /// </summary>
        private static Object ORM_GetProxy(
            Object obj, String name)
        {
            Object retVal = null;

            if (obj != null)
            {
                RangeMicroPlot entity = (RangeMicroPlot)obj;
                switch (name)
                {
                    case "Id":
                        retVal = entity.Id;
                        break;

                    case "Collected":
                        retVal = entity.Collected;
                        break;

                    case "ForageDegree":
                        retVal = entity.ForageDegree;
                        break;

                    case "Layers":
                        retVal = entity.Layers;
                        break;

                    case "MeasuredArea":
                        retVal = entity.MeasuredArea;
                        break;

                    case "Number":
                        retVal = entity.Number;
                        break;

                    case "RangeMeasurement":
                        retVal = entity.RangeMeasurement;
                        break;

                    case "RangeMeasurementId":
                        retVal = entity.RangeMeasurementId;
                        break;

                    case "TransectId":
                        retVal = entity.TransectId;
                        break;

                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Writes onto obj, or onto a new RangeMicroPlot when obj is null, and returns that
        /// instance. Each value must already have the property's type: a boxed Int64 for Number
        /// fails the unboxing, and a null for Id, Number, RangeMeasurementId or TransectId throws
        /// NullReferenceException. If a name repeats, the pair visited last decides the value.
        /// </summary>
        private static RangeMicroPlot ORM_SetProxy(
            Object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            RangeMicroPlot entity = obj != null ? (RangeMicroPlot)obj : new RangeMicroPlot();
            nameValues.ForEach(
              nameValue =>
              {
                  switch (nameValue.Name)
                  {
                      case "Id":
                          {
                              entity.Id = (Guid)nameValue.Value;
                              break;
                          }

                      case "Collected":
                          {
                              entity.Collected = (String)nameValue.Value;
                              break;
                          }

                      case "ForageDegree":
                          {
                              entity.ForageDegree = (String)nameValue.Value;
                              break;
                          }

                      case "Layers":
                          {
                              entity.Layers = (ICollection<RangeMicroPlotLayer>)nameValue.Value;
                              break;
                          }

                      case "MeasuredArea":
                          {
                              entity.MeasuredArea = (Single?)nameValue.Value;
                              break;
                          }

                      case "Number":
                          {
                              entity.Number = (Int32)nameValue.Value;
                              break;
                          }

                      case "RangeMeasurement":
                          {
                              entity.RangeMeasurement = (RangeMeasurement)nameValue.Value;
                              break;
                          }

                      case "RangeMeasurementId":
                          {
                              entity.RangeMeasurementId = (Guid)nameValue.Value;
                              break;
                          }

                      case "TransectId":
                          {
                              entity.TransectId = (Guid)nameValue.Value;
                              break;
                          }

                      default:
                          {
                              ProxyData.SetProxyOutOfRange(nameValue, entity);
                              break;
                          }
                  }
              });

            return entity;
        }
    }
}
