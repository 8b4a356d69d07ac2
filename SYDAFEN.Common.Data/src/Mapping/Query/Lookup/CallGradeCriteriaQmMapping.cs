/*
 * Copies a CallGradeCriteriaQm into an existing CallGradeCriteria. The shared IdQueryModelMapping
 * step runs first. Then log grade, tree diameter range, minimum log length and net factor, species
 * grading, sort order and hot key are assigned. Mappings links that type pair to this converter.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class CallGradeCriteriaQmMapping : IdQueryModelMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(CallGradeCriteriaQm), typeof(CallGradeCriteria)), QueryModelToDomain}
        };

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            // A source or target of another type throws InvalidCastException at these casts,
            // before any field is written.
            var model = (CallGradeCriteriaQm) queryModel;
            var value = (CallGradeCriteria) domain;
            // The base step runs first, so if it writes any of the same members, the assignments
            // below take precedence.
            base.QueryModelToDomain(model, value);
            value.LogGrade = model.LogGrade;
            value.MaximumTreeDiameter = model.MaximumTreeDiameter;
            value.MinimumLogLength = model.MinimumLogLength;
            value.MinimumNetFactor = model.MinimumNetFactor;
            value.MinimumTreeDiameter = model.MinimumTreeDiameter;
            value.TreeSpeciesGrading = model.TreeSpeciesGrading;
            value.Sort = model.Sort;
            value.HotKey = model.HotKey;
        }
    }
}
