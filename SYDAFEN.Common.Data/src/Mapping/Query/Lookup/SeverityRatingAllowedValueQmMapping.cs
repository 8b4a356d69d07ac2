/*
 * Copies a SeverityRatingAllowedValueQm into an existing SeverityRatingAllowedValue. After the
 * base step it copies the severity code, the Low and High bounds, the meaning text, sort order and
 * hot key. Mappings registers that type pair.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class SeverityRatingAllowedValueQmMapping : IdQueryModelMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(SeverityRatingAllowedValueQm), typeof(SeverityRatingAllowedValue)), QueryModelToDomain}

        };

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (SeverityRatingAllowedValueQm) queryModel;
            var value = (SeverityRatingAllowedValue) domain;
            base.QueryModelToDomain(model, value);
            value.DamageAgentSeverity = model.DamageAgentSeverity;
            // Low and High are copied unchanged. No ordering between them is checked, so a row
            // with Low above High arrives exactly as stored.
            value.Low = model.Low;
            value.High = model.High;
            value.Meaning = model.Meaning;
            value.Sort = model.Sort;
            value.HotKey = model.HotKey;
        }
    }
}
