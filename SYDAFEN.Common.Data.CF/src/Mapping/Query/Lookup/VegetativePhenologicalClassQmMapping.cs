/*
 * Registers a single converter that fills a phenological class lookup from its query model. No
 * reverse mapping is registered, so the lookup is only ever read. The base handles the fields it
 * owns, and this class copies the five lookup-specific values.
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
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());

                // Only the query-model-to-domain direction is registered.
                mappings.Add(new MapKey(typeof(VegetativePhenologicalClassQm), typeof(VegetativePhenologicalClass)), QueryModelToDomain);

                return mappings;
            }
        }

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            var qm = (VegetativePhenologicalClassQm)queryModel;
            var dm = (VegetativePhenologicalClass)domain;

            // The original domain argument is passed rather than dm; both refer to the same
            // object, so the base and this method fill one instance.
            base.QueryModelToDomain(qm, domain);

            dm.ConiferOrDeciduous = qm.ConiferOrDeciduous;

            dm.Description = qm.Description;

            dm.PhenologicalClass = qm.PhenologicalClass;

            dm.Sort = qm.Sort;

            dm.HotKey = qm.HotKey;

        }
    }
}
