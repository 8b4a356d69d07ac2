/*
 * Copies a LandCoverClassificationQm into an existing LandCoverClassification. The shared base
 * step runs first, then land base type, cover component and type, landscape position,
 * non-vegetated category, sort order and hot key are copied. Mappings registers this type pair
 * against QueryModelToDomain.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class LandCoverClassificationQmMapping : IdQueryModelMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(LandCoverClassificationQm), typeof(LandCoverClassification)), QueryModelToDomain}
        };

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (LandCoverClassificationQm) queryModel;
            var value = (LandCoverClassification) domain;
            // Base runs before the specific fields, on the same target instance. A target of
            // another type has already thrown at the cast above.
            base.QueryModelToDomain(model, domain);
            value.LandBaseType = model.LandBaseType;
            value.LandCoverComponent = model.LandCoverComponent;
            value.LandCoverType = model.LandCoverType;
            value.LandscapePosition = model.LandscapePosition;
            value.NonVegetatedCategory = model.NonVegetatedCategory;
            value.Sort = model.Sort;
            value.HotKey = model.HotKey;
        }
    }
}
