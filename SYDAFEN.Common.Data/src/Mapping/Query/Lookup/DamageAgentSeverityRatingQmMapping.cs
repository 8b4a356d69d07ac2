/*
 * Copies a DamageAgentSeverityRatingQm onto an existing DamageAgentSeverityRating. The shared base
 * step runs first, then damage agent, severity, tree-loss indicator, sort order and hot key are
 * copied. Mappings registers the type pair for this converter.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class DamageAgentSeverityRatingQmMapping : IdQueryModelMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(DamageAgentSeverityRatingQm), typeof(DamageAgentSeverityRating)), QueryModelToDomain}

        };

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (DamageAgentSeverityRatingQm) queryModel;
            var value = (DamageAgentSeverityRating) domain;
            // The uncast domain reference is passed to base. It is the same instance as value, so
            // base works on the target before the type-specific fields are filled.
            base.QueryModelToDomain(model, domain);
            value.DamageAgent = model.DamageAgent;
            value.DamageAgentSeverity = model.DamageAgentSeverity;
            value.TreeLossIndicator = model.TreeLossIndicator;
            value.Sort = model.Sort;
            value.HotKey = model.HotKey;
        }
    }
}
