/*
 * Copies a ProgramPurposeQm into an existing ProgramPurpose. The base step runs first, then
 * business program, site purpose type, sort order and hot key are copied. Mappings registers that
 * type pair.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class ProgramPurposeQmMapping : IdQueryModelMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(ProgramPurposeQm), typeof(ProgramPurpose)), QueryModelToDomain}
        };

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (ProgramPurposeQm) queryModel;
            var value = (ProgramPurpose) domain;
            // Base is given the cast model and value. Any member it sets that is also assigned
            // below is overwritten by the later line.
            base.QueryModelToDomain(model, value);
            value.BusinessProgram = model.BusinessProgram;
            value.SitePurposeType = model.SitePurposeType;
            value.Sort = model.Sort;
            value.HotKey = model.HotKey;
        }
    }
}
