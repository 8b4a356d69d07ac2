/*
 * Copies a DimensionLimitsQm into an existing DimensionLimits: species plus its maximum age,
 * diameter and height, and its height-to-diameter ratio. The class derives from ObjectMapping
 * directly, and no Id is copied.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class DimensionLimitsQmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(DimensionLimitsQm), typeof(DimensionLimits)), QueryModelToDomain}
        };

        /// <summary>
        /// Declared virtual, so a subclass can override it. Mappings binds this converter as a
        /// method group, so an override is the method the dictionary ends up calling.
        /// </summary>
        public virtual void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (DimensionLimitsQm) queryModel;
            var value = (DimensionLimits) domain;
            value.Species = model.Species;
            value.MaxAge = model.MaxAge;
            value.MaxDbh = model.MaxDbh;
            value.MaxHt = model.MaxHt;
            value.HtDbhRatio = model.HtDbhRatio;
        }
    }
}
