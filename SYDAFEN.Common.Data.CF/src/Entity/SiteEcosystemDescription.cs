/*
 * Entity for a plot measurement's site ecosystem description: biogeoclimatic zone, subzone,
 * variant and phase codes, site uniformity, and the ecosystem locations under it. Map reads the
 * plot measurement id and the five codes, by position, after the columns the CommentedEntity base
 * consumes. The private proxy methods read a property by name or apply name/value pairs, and they
 * are the only code here that touches the PlotMeasurement and SiteEcosystemLocations references.
 */
using System.Collections.Generic;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
  [Entity]
  internal class SiteEcosystemDescription : CommentedEntity
  {
    public SiteEcosystemDescription()
    {
      // An empty List by default keeps SiteEcosystemLocations non-null on any newly constructed
      // instance, including one made by ORM_SetProxy, until something replaces it.
      SiteEcosystemLocations = new List<SiteEcosystemLocation>();
    }

    /// <summary>
    /// The Length values on these code fields give each column's declared size.
    /// </summary>
    [Field(Length = 2)]
    public string BgcPhase { get; set; }

    [Field(Length = 3)]
    public string BgcSubzone { get; set; }

    [Field(Length = 2)]
    public string BgcVariant { get; set; }

    [Field(Length = 4)]
    public string BgcZone { get; set; }

    [Reference]
    public PlotMeasurement PlotMeasurement { get; set; }

    /// <summary>
    /// Ordinal = 1 matches Map reading this column right after the base columns.
    /// </summary>
    [Field(Ordinal = 1)]
    public System.Guid PlotMeasurementId { get; set; }

    [Reference]
    public ICollection<SiteEcosystemLocation> SiteEcosystemLocations { get; set; }

    [Field(Length = 1)]
    public string SiteUniformity { get; set; }

    public override int Map(object[] results)
    {
      // base.Map returns the first index this type owns. Comments is not read here, even though
      // the proxies handle it.
      var index = base.Map(results);

      // The id is unboxed directly, so a DBNull in this column throws InvalidCastException.
      PlotMeasurementId = (System.Guid)results[index++];
      // The row order is BgcPhase, BgcSubzone, BgcVariant, BgcZone, SiteUniformity, which is
      // alphabetical and not the switch order below. A query that returns these columns in another
      // order fills the wrong properties without any error, because they are all strings.
      BgcPhase = (string)results[index++].DbNullable();
      BgcSubzone = (string)results[index++].DbNullable();
      BgcVariant = (string)results[index++].DbNullable();
      BgcZone = (string)results[index++].DbNullable();
      SiteUniformity = (string)results[index++].DbNullable();

      // The returned index is one past SiteUniformity, six columns after the base index.
      return index;
    }

    [UsedImplicitly]
    private static object ORM_GetProxy(object obj, string name)
    {
      object retVal = null;

      // A null object gives null for any name.
      if (obj != null)
      {
        var siteEcosystemDescription = (SiteEcosystemDescription)obj;

        switch (name)
        {
          case "Id":
            retVal = siteEcosystemDescription.Id;
            break;
          case "Comments":
            retVal = siteEcosystemDescription.Comments;
            break;
          case "BgcZone":
            retVal = siteEcosystemDescription.BgcZone;
            break;
          case "BgcPhase":
            retVal = siteEcosystemDescription.BgcPhase;
            break;
          case "BgcSubzone":
            retVal = siteEcosystemDescription.BgcSubzone;
            break;
          case "BgcVariant":
            retVal = siteEcosystemDescription.BgcVariant;
            break;
          case "PlotMeasurement":
            retVal = siteEcosystemDescription.PlotMeasurement;
            break;
          case "PlotMeasurementId":
            retVal = siteEcosystemDescription.PlotMeasurementId;
            break;
          case "SiteEcosystemLocations":
            // The live list reference is returned, so callers that change it change this entity.
            retVal = siteEcosystemDescription.SiteEcosystemLocations;
            break;
          case "SiteUniformity":
            retVal = siteEcosystemDescription.SiteUniformity;
            break;
          // Unknown names go to ProxyData.GetProxyOutOfRange, and null is returned if that call
          // comes back.
          default:
            ProxyData.GetProxyOutOfRange(name, siteEcosystemDescription);
            break;
        }
      }

      return retVal;
    }

    [UsedImplicitly]
    private static SiteEcosystemDescription ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
    {
      // A null target creates a new instance, which starts with an empty SiteEcosystemLocations
      // list.
      var entity = obj != null ? (SiteEcosystemDescription)obj : new SiteEcosystemDescription();

      // Each pair is applied in order, and a later duplicate name overwrites an earlier one. A
      // null value is accepted for the strings and the references, but unboxing null to Guid for
      // Id or PlotMeasurementId throws.
      nameValues.ForEach(nameValue =>
      {
        switch (nameValue.Name)
        {
          case "Id":
            entity.Id = (System.Guid)nameValue.Value;
            break;
          case "Comments":
            entity.Comments = (string)nameValue.Value;
            break;
          case "BgcZone":
            entity.BgcZone = (string)nameValue.Value;
            break;
          case "BgcPhase":
            entity.BgcPhase = (string)nameValue.Value;
            break;
          case "BgcSubzone":
            entity.BgcSubzone = (string)nameValue.Value;
            break;
          case "BgcVariant":
            entity.BgcVariant = (string)nameValue.Value;
            break;
          case "PlotMeasurement":
            entity.PlotMeasurement = (PlotMeasurement)nameValue.Value;
            break;
          case "PlotMeasurementId":
            entity.PlotMeasurementId = (System.Guid)nameValue.Value;
            break;
          // Assigning here replaces the whole collection, possibly with null, instead of adding to
          // the existing list.
          case "SiteEcosystemLocations":
            entity.SiteEcosystemLocations = (ICollection<SiteEcosystemLocation>)nameValue.Value;
            break;
          case "SiteUniformity":
            entity.SiteUniformity = (string)nameValue.Value;
            break;
          // Unhandled names go to ProxyData.SetProxyOutOfRange, and the remaining pairs still run
          // if that call returns.
          default:
            ProxyData.SetProxyOutOfRange(nameValue, entity);
            break;
        }
      });

      return entity;
    }
  }
}
