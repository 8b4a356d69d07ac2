/*
 * Represents one small woody debris measurement tied to a plot measurement, holding a decay class
 * and a tally collection. Map fills the scalar properties from a positional result row after the
 * base class takes its leading columns. ORM_GetProxy and ORM_SetProxy read and write each property
 * by its string name. Map leaves the reference properties untouched.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel;
using SYDAFEN.Common.ORM.Attribute;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    [Serializable]
    internal class SmallWoodyDebrisMeasurement : EntityData
    {
        public SmallWoodyDebrisMeasurement()
        {
            // A new instance starts with an empty tally list rather than null; ORM_SetProxy can
            // still replace it with any collection or with null.
            SmallWoodyDebrisTallies = new List<SmallWoodyDebrisTally>();
        }

        [LookupSource("DecayClass")]
        [Field(Length = 1)]
        public string DecayClass { get; set; }

        [Reference]
        public PlotMeasurement PlotMeasurement { get; set; }

        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        [Reference]
        public ICollection<SmallWoodyDebrisTally> SmallWoodyDebrisTallies { get; set; }

        public override int Map(object[] results)
        {
            int i = base.Map(results);

            // Columns are read in this fixed order after whatever base.Map consumed: if it
            // returned 3, PlotMeasurementId comes from results[3], DecayClass from results[4], and
            // 5 is returned. The Guid is unboxed without DbNullable, so that column must hold a
            // value.
            PlotMeasurementId = (Guid)results[i++];
            DecayClass = (string)results[i++].DbNullable();

            return i;
        }

        /// <summary>
        /// Returns null for a null obj. A name outside the switch goes to
        /// ProxyData.GetProxyOutOfRange and, if that call returns, yields null. Collections come
        /// back as the instance's own references.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                SmallWoodyDebrisMeasurement t = (SmallWoodyDebrisMeasurement)obj;
                switch (name)
                {
                    case "Id":
                        value = t.Id;
                        break;
                    case "DecayClass":
                        value = t.DecayClass;
                        break;
                    case "PlotMeasurement":
                        value = t.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        value = t.PlotMeasurementId;
                        break;
                    case "SmallWoodyDebrisTallies":
                        value = t.SmallWoodyDebrisTallies;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, t);
                        break;
                }
            }

            return value;
        }

        private static SmallWoodyDebrisMeasurement ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            SmallWoodyDebrisMeasurement t = obj != null ? (SmallWoodyDebrisMeasurement)obj : new SmallWoodyDebrisMeasurement();

            // A null obj yields a new instance. Pairs apply in sequence, so a repeated name keeps
            // its last value. A wrongly typed value makes its cast throw, and so does null for
            // either Guid property.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        t.Id = (Guid)nameValue.Value;
                        break;
                    case "DecayClass":
                        t.DecayClass = (string)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        t.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        t.PlotMeasurementId = (Guid)nameValue.Value;
                        break;
                    case "SmallWoodyDebrisTallies":
                        t.SmallWoodyDebrisTallies = (ICollection<SmallWoodyDebrisTally>)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, t);
                        break;
                }
            });

            return t;
        }
    }
}
