/*
 * Holds one range measurement that belongs to a plot measurement through PlotMeasurementId and
 * owns a collection of RangeMicroPlot children. Map fills the scalar fields from a positional
 * result row after base.Map has consumed its own leading columns. The two proxy methods read or
 * write any property by name, including the inherited Id and Comments. Map never sets
 * RangeMicroPlots or PlotMeasurement, so they stay at the constructor's empty collection and null
 * until the set proxy or other code assigns them.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity]
    internal class RangeMeasurement : CommentedEntity
    {
        /// <summary>
        /// RangeMicroPlots starts as an empty Collection so that a mapped or proxy-created
        /// measurement has a non-null child list; Map never touches it, and the set proxy can
        /// replace it, even with null.
        /// </summary>
        public RangeMeasurement()
        {
            RangeMicroPlots = new System.Collections.ObjectModel.Collection<RangeMicroPlot>();
        }
        [Field]
        public float? DefaultMeasuredArea { get; set; }
        [Field]
        public bool? ForbsCollected { get; set; }
        [Field]
        public float? ForbsWeight { get; set; }
        [Field]
        public bool? GraminoidsCollected { get; set; }
        [Field]
        public float? GraminoidsWeight { get; set; }
        [Reference]
        public PlotMeasurement PlotMeasurement { get; set; }
        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }
        [Field(Length = 4)]
        [LookupSource("PlotSegment")]
        public string PlotSegment { get; set; }
        [Reference]
        public ICollection<RangeMicroPlot> RangeMicroPlots { get; set; }

        public override int Map(object[] results)
        {
            // base.Map consumes the inherited columns and returns the index of the first column
            // this class owns, so the reads below must stay in the row's column order. For
            // example, if base.Map returns 3, PlotMeasurementId comes from results[3], the five
            // measurement fields from results[4] through results[8] and PlotSegment from
            // results[9], and Map returns 10 to any caller that reads further.
            var count = base.Map(results);
            // Unboxing requires a boxed Guid here; unlike the nullable fields it is not passed
            // through DbNullable, so this key column must always carry a value or the cast throws.
            PlotMeasurementId = (Guid)results[count++];
            // A (float?) unboxing cast succeeds only on a boxed float or a null reference, so
            // whatever DbNullable returns must be a System.Single and not a double or decimal.
            DefaultMeasuredArea = (float?)results[count++].DbNullable();
            ForbsCollected = (bool?)results[count++].DbNullable();
            ForbsWeight = (float?)results[count++].DbNullable();
            GraminoidsCollected = (bool?)results[count++].DbNullable();
            GraminoidsWeight = (float?)results[count++].DbNullable();
            PlotSegment = (string)results[count++].DbNullable();
            return count;
        }
        /// <summary>
        /// Reads one property, chosen by name, from an entity held as object. The case labels use
        /// nameof, so renaming a property changes the key accepted here. A null obj yields null
        /// without checking the name. A name that matches no case goes to
        /// ProxyData.GetProxyOutOfRange while result stays null, so null is returned for it unless
        /// that call throws.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
                switch (name)
                {
                    case nameof(Id):
                        result = ((RangeMeasurement)obj).Id;
                        break;
                    case nameof(Comments):
                        result = ((RangeMeasurement)obj).Comments;
                        break;
                    case nameof(DefaultMeasuredArea):
                        result = ((RangeMeasurement)obj).DefaultMeasuredArea;
                        break;
                    case nameof(ForbsCollected):
                        result = ((RangeMeasurement)obj).ForbsCollected;
                        break;
                    case nameof(ForbsWeight):
                        result = ((RangeMeasurement)obj).ForbsWeight;
                        break;
                    case nameof(GraminoidsCollected):
                        result = ((RangeMeasurement)obj).GraminoidsCollected;
                        break;
                    case nameof(GraminoidsWeight):
                        result = ((RangeMeasurement)obj).GraminoidsWeight;
                        break;
                    case nameof(PlotMeasurement):
                        result = ((RangeMeasurement)obj).PlotMeasurement;
                        break;
                    case nameof(PlotMeasurementId):
                        result = ((RangeMeasurement)obj).PlotMeasurementId;
                        break;
                    case nameof(PlotSegment):
                        result = ((RangeMeasurement)obj).PlotSegment;
                        break;
                    case nameof(RangeMicroPlots):
                        result = ((RangeMeasurement)obj).RangeMicroPlots;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }

            return result;
        }
        /// <summary>
        /// Applies name-value pairs to obj, or to a new RangeMeasurement when obj is null, and
        /// returns that instance, so a caller passing an object gets the same reference back,
        /// changed in place. A non-null obj of another type fails the cast before any pair is
        /// applied.
        /// </summary>
        private static RangeMeasurement ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var result = obj != null ? (RangeMeasurement)obj : new RangeMeasurement();
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case nameof(Id):
                        // The (object) step lets the value unbox to the property's own type; a
                        // null value for Id, PlotMeasurementId or another non-nullable property
                        // throws NullReferenceException, while nullable properties accept null.
                        result.Id = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(Comments):
                        result.Comments = (string)(object)nameValue.Value;
                        break;
                    case nameof(DefaultMeasuredArea):
                        result.DefaultMeasuredArea = (float?)(object)nameValue.Value;
                        break;
                    case nameof(ForbsCollected):
                        result.ForbsCollected = (bool?)(object)nameValue.Value;
                        break;
                    case nameof(ForbsWeight):
                        result.ForbsWeight = (float?)(object)nameValue.Value;
                        break;
                    case nameof(GraminoidsCollected):
                        result.GraminoidsCollected = (bool?)(object)nameValue.Value;
                        break;
                    case nameof(GraminoidsWeight):
                        result.GraminoidsWeight = (float?)(object)nameValue.Value;
                        break;
                    case nameof(PlotMeasurement):
                        result.PlotMeasurement = (PlotMeasurement)(object)nameValue.Value;
                        break;
                    case nameof(PlotMeasurementId):
                        result.PlotMeasurementId = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(PlotSegment):
                        result.PlotSegment = (string)(object)nameValue.Value;
                        break;
                    case nameof(RangeMicroPlots):
                        result.RangeMicroPlots = (ICollection<RangeMicroPlot>)(object)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, result);
                        break;
                }

            });
            return result;
        }
    }
}
