/*
 * Registers the converter that copies a TreeSpeciesGradingXRefQm into a TreeSpeciesGradingXRef
 * domain object, keyed by that source and target type pair.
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
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Each access builds a new dictionary whose keys are compared with MapKeyComparer.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof (TreeSpeciesGradingXRefQm), typeof(TreeSpeciesGradingXRef)), new Converter(QueryModelToDomain)}
                };
            }
        }

        public override void QueryModelToDomain(object queryModel, object domain)
        {
            // Either cast throws InvalidCastException for objects of other types.
            var qm = (TreeSpeciesGradingXRefQm)queryModel;
            var data = (TreeSpeciesGradingXRef)domain;
            // base.QueryModelToDomain runs before the four lookup fields are copied unchanged.
            base.QueryModelToDomain(qm, data);
            data.TreeSpecies = qm.TreeSpecies;
            data.TreeSpeciesGrading = qm.TreeSpeciesGrading;
            data.Sort = qm.Sort;
            data.HotKey = qm.HotKey;
        }
    }
}
