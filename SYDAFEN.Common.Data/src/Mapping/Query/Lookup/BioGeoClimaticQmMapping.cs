/*
 * Copies a BioGeoClimaticQm into a caller-supplied BioGeoClimatic, field by field. The fields are
 * the zone, subzone, variant and phase codes with their names, plus notes and natural disturbance.
 * The single MapKey entry in Mappings routes that type pair to QueryModelToDomain.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class BioGeoClimaticQmMapping : IdQueryModelMapping
    {
        /// <summary>
        /// Each read of Mappings builds a new dictionary that uses MapKeyComparer for key equality,
        /// so no dictionary instance is shared between callers.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(BioGeoClimaticQm), typeof(BioGeoClimatic)), QueryModelToDomain}
        };

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (BioGeoClimaticQm) queryModel;
            var value = (BioGeoClimatic) domain;
            // As in the basal area mapping, Id is assigned here and the base QueryModelToDomain is
            // not called.
            value.Id = model.Id;
            value.NaturalDisturbance = model.NaturalDisturbance;
            value.Notes = model.Notes;
            value.Phase = model.Phase;
            value.PhaseName = model.PhaseName;
            value.Subzone = model.Subzone;
            value.SubzoneName = model.SubzoneName;
            value.Variant = model.Variant;
            value.VariantName = model.VariantName;
            value.Zone = model.Zone;
            value.ZoneName = model.ZoneName;
        }
    }
}
