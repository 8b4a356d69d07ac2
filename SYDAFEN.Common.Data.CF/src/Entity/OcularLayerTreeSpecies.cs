/*
 * Entity for one tree species entry of an ocular layer, with the layer id and Sequence declared as
 * a unique pair, so a layer holds at most one entry per position. Map reads the row columns after
 * those consumed by the base class. The private name-keyed proxy methods read one property or
 * apply name/value pairs to an existing or new instance. The OcularLayer reference is handled only
 * by the proxies and is never read from the row.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
  [Serializable]
  [Entity]
  [Unique("OcularLayerId", "Sequence")]
  internal class OcularLayerTreeSpecies : ORM.Entity.EntityData
  {
    [Reference]
    public OcularLayer OcularLayer { get; set; }

    [Field]
    public Guid OcularLayerId { get; set; }

    [Field]
    public int Sequence { get; set; }

    [Field(Length = 10)]
    [LookupSource("TreeSpecies")]
    public string Species { get; set; }

    [Field]
    public int? SpeciesPercent { get; set; }

    public override int Map(object[] results)
    {
      // Columns are read by position after the base columns, in the order OcularLayerId, Sequence,
      // Species, SpeciesPercent. The query must return them in that order, and the index returned
      // points past the last one.
      var index = base.Map(results);

      OcularLayerId = (Guid)results[index++];
      // Sequence is a plain int unboxed without DbNullable, so a DBNull in this column throws
      // InvalidCastException.
      Sequence = (int)results[index++];
      Species = (string)results[index++].DbNullable();
      // SpeciesPercent goes through DbNullable into int?, so an empty column is accepted here,
      // unlike Sequence.
      SpeciesPercent = (int?)results[index++].DbNullable();

      return index;
    }

    [UsedImplicitly]
    private static object ORM_GetProxy(object obj, string name)
    {
      object retVal = null;

      // A null object returns null without looking at the name.
      if (obj != null)
      {
        var ocularLayerTreeSpecies = (OcularLayerTreeSpecies)obj;

        switch (name)
        {
          case "Id":
            retVal = ocularLayerTreeSpecies.Id;
            break;
          case "OcularLayer":
            retVal = ocularLayerTreeSpecies.OcularLayer;
            break;
          case "OcularLayerId":
            retVal = ocularLayerTreeSpecies.OcularLayerId;
            break;
          case "Sequence":
            retVal = ocularLayerTreeSpecies.Sequence;
            break;
          case "Species":
            retVal = ocularLayerTreeSpecies.Species;
            break;
          case "SpeciesPercent":
            retVal = ocularLayerTreeSpecies.SpeciesPercent;
            break;
          // Names outside the six handled cases go to ProxyData.GetProxyOutOfRange; if that call
          // returns, null is returned.
          default:
            ProxyData.GetProxyOutOfRange(name, ocularLayerTreeSpecies);
            break;
        }
      }

      return retVal;
    }

    [UsedImplicitly]
    private static object ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
    {
      // With no target a fresh instance is created and filled.
      var entity = obj != null ? (OcularLayerTreeSpecies)obj : new OcularLayerTreeSpecies();

      // Later pairs overwrite earlier ones with the same name. A null value is accepted only for
      // Species, SpeciesPercent and OcularLayer; unboxing null to Guid or int throws.
      nameValues.ForEach(nameValue =>
      {
        switch (nameValue.Name)
        {
          case "Id":
            entity.Id = (Guid)nameValue.Value;
            break;
          case "OcularLayer":
            entity.OcularLayer = (OcularLayer)nameValue.Value;
            break;
          case "OcularLayerId":
            entity.OcularLayerId = (Guid)nameValue.Value;
            break;
          case "Sequence":
            entity.Sequence = (int)nameValue.Value;
            break;
          case "Species":
            entity.Species = (string)nameValue.Value;
            break;
          case "SpeciesPercent":
            entity.SpeciesPercent = (int?)nameValue.Value;
            break;
          default:
            ProxyData.SetProxyOutOfRange(nameValue, entity);
            break;
        }
      });

      return entity;
    }
  }
}
