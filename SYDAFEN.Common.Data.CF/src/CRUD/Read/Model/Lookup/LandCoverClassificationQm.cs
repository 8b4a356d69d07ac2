/*
 * Holds one row of land cover classification lookup data and fills itself from a positional result
 * array. Map reads its columns after the ones the base class reads, in a fixed order that differs
 * from the order the properties are declared in.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
  public class LandCoverClassificationQm : IdQueryModel
  {
    public string HotKey { get; set; }

    [LookupSourceAttribute("LandBaseType")]
    public string LandBaseType { get; set; }

    [LookupSourceAttribute("LandCoverComponent")]
    public string LandCoverComponent { get; set; }

    [LookupSourceAttribute("LandCoverType")]
    public string LandCoverType { get; set; }

    [LookupSourceAttribute("LandscapePosition")]
    public string LandscapePosition { get; set; }

    [LookupSourceAttribute("NonVegetatedCategory")]
    public string NonVegetatedCategory { get; set; }

    public int? Sort { get; set; }

    public override int Map(object[] results)
    {
      // base.Map returns the index of the first column it did not read; for example, if it returns
      // 1, LandBaseType comes from results[1] and this method returns 8, the index after HotKey.
      var retVal = base.Map(results);
      LandBaseType = (string)results[retVal++].DbNullable();
      LandCoverType = (string)results[retVal++].DbNullable();
      LandscapePosition = (string)results[retVal++].DbNullable();
      LandCoverComponent = (string)results[retVal++].DbNullable();
      NonVegetatedCategory = (string)results[retVal++].DbNullable();
      Sort = (int?)results[retVal++].DbNullable();
      HotKey = (string)results[retVal++].DbNullable();
      return retVal;
    }
  }
}
