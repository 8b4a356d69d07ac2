/*
 * Fills a program purpose lookup from its query model, in one direction only. The base query-model
 * mapping runs first for the inherited fields, then the business program, site purpose type, sort
 * order and hot key are copied across.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Data.Mapping.Query.Core;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup {
  internal class ProgramPurposeQmMapping : IdQueryModelMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        var mappings = new Dictionary<MapKey, Converter>( new MapKeyComparer() );

        mappings.Add( new MapKey( typeof( ProgramPurposeQm ), typeof( ProgramPurpose ) ), QueryModelToDomain );

        return mappings;
      }
    }


    public override void QueryModelToDomain( object queryModel, object domain ) {
      ProgramPurposeQm query = (ProgramPurposeQm)queryModel;
      ProgramPurpose lkp = (ProgramPurpose)domain;

      // This runs before the local assignments, so any field set both here and below keeps the
      // value written below.
      base.QueryModelToDomain( query, lkp );

      lkp.BusinessProgram = query.BusinessProgram;
      lkp.SitePurposeType = query.SitePurposeType;
      lkp.Sort = query.Sort;
      lkp.HotKey = query.HotKey;
    }
  }
}
