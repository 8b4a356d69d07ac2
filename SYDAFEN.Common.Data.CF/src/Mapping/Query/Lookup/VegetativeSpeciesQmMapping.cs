/*
 * Fills a vegetative species lookup from its query model, in one direction only. Description,
 * value, hot key, life form, sort order and tree species are copied straight across with no
 * conversion.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup {
  internal class VegetativeSpeciesQmMapping : IdQueryModelMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        var mappings = new Dictionary<MapKey, Converter>( new MapKeyComparer() );

        // Only the query-to-domain key is registered, so a request for the reverse type pair finds
        // no converter here.
        mappings.Add( new MapKey( typeof( VegetativeSpeciesQm ), typeof( VegetativeSpecies ) ), QueryModelToDomain );

        return mappings;
      }
    }


    public override void QueryModelToDomain( object queryModel, object domain ) {
      VegetativeSpeciesQm query = (VegetativeSpeciesQm)queryModel;
      VegetativeSpecies lkp = (VegetativeSpecies)domain;

      lkp.Description = query.Description;
      lkp.HotKey = query.HotKey;
      lkp.Lifeform = query.Lifeform;
      lkp.Sort = query.Sort;
      lkp.TreeSpecies = query.TreeSpecies;
      lkp.Value = query.Value;
    }
  }
}
