/*
 * Copies a VegetativeSpeciesQm into an existing VegetativeSpecies: description, hot key, lifeform,
 * sort order, tree species and value. Mappings registers that type pair.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class VegetativeSpeciesQmMapping : IdQueryModelMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(VegetativeSpeciesQm), typeof(VegetativeSpecies)), QueryModelToDomain}
        };

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (VegetativeSpeciesQm) queryModel;
            var value = (VegetativeSpecies) domain;
            // This override neither calls the base QueryModelToDomain nor assigns Id, so only the
            // six assignments below are made.
            value.Description = model.Description;
            value.HotKey = model.HotKey;
            value.Lifeform = model.Lifeform;
            value.Sort = model.Sort;
            value.TreeSpecies = model.TreeSpecies;
            value.Value = model.Value;
        }
    }
}
