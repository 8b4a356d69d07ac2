/*
 * Copies a VegetativePhenologicalClassQm into an existing VegetativePhenologicalClass. After the
 * base step it copies the ConiferOrDeciduous value, description, phenological class, sort order
 * and hot key. Mappings registers that type pair for this converter.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
    internal class VegetativePhenologicalClassQmMapping : IdQueryModelMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(VegetativePhenologicalClassQm), typeof(VegetativePhenologicalClass)), QueryModelToDomain}

        };

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            var model = (VegetativePhenologicalClassQm) queryModel;
            var value = (VegetativePhenologicalClass) domain;
            // The uncast domain reference passed to base is the same object as value, so base and
            // the lines below write to one target.
            base.QueryModelToDomain(model, domain);
            value.ConiferOrDeciduous = model.ConiferOrDeciduous;
            value.Description = model.Description;
            value.PhenologicalClass = model.PhenologicalClass;
            value.Sort = model.Sort;
            value.HotKey = model.HotKey;
        }
    }
}
