/*
 * Copies a TreeSpeciesGradingXRefQm into an existing TreeSpeciesGradingXRef after the shared base
 * step. It copies the tree species, its species grading, sort order and hot key. Mappings
 * registers that type pair for this converter.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class TreeSpeciesGradingXRefQmMapping : IdQueryModelMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(TreeSpeciesGradingXRefQm), typeof(TreeSpeciesGradingXRef)), QueryModelToDomain}
        };

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (TreeSpeciesGradingXRefQm) queryModel;
            var value = (TreeSpeciesGradingXRef) domain;
            // The base step runs first, and the four assignments below follow it on the same
            // target.
            base.QueryModelToDomain(model, value);
            value.TreeSpecies = model.TreeSpecies;
            value.TreeSpeciesGrading = model.TreeSpeciesGrading;
            value.Sort = model.Sort;
            value.HotKey = model.HotKey;
        }
    }
}
