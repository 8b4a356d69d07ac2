/*
 * Turns a bio-geo-climatic query model into its domain lookup object. Only that one direction is
 * registered, so the map offers no route from the domain object back to the query model.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Data.CRUD.Read.Model.Lookup;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Data.Mapping.Query.Core;

namespace SYDAFEN.Common.Data.Mapping.Query.Lookup
{
  /// <summary>
  /// Specifies how to map a bio geo climatic zone query model to a domain object.
  /// </summary>
  class BioGeoClimaticQmMapping : IdQueryModelMapping
  {
    #region Properties

    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        var map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                      {new MapKey(typeof (BioGeoClimaticQm), typeof (BioGeoClimatic)),QueryModelToDomain}
                    };

        return map;
      }
    }

    #endregion
	#region Conversion Methods

    /// <summary>
    /// Copies Id, each zone, subzone, variant and phase code with its name, and the disturbance and
    /// notes, property by property. Unlike the view-model mapping here, this does not call the base
    /// QueryModelToDomain and does not switch tracking off.
    /// </summary>
    public override void QueryModelToDomain(object queryModel, object domain)
    {
      var queryModelObject = (BioGeoClimaticQm)queryModel;
      var domainObject = (BioGeoClimatic)domain;
      domainObject.Id = queryModelObject.Id;
      domainObject.NaturalDisturbance = queryModelObject.NaturalDisturbance;
      domainObject.Notes = queryModelObject.Notes;
      domainObject.Phase = queryModelObject.Phase;
      domainObject.PhaseName = queryModelObject.PhaseName;
      domainObject.Subzone = queryModelObject.Subzone;
      domainObject.SubzoneName = queryModelObject.SubzoneName;
      domainObject.Variant = queryModelObject.Variant;
      domainObject.VariantName = queryModelObject.VariantName;
      domainObject.Zone = queryModelObject.Zone;
      domainObject.ZoneName = queryModelObject.ZoneName;
    }
	
    #endregion
	}
}
