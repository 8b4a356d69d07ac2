/*
 * Holds one vegetative phenological class lookup row and fills it from a positional result array,
 * after the base model has read its own leading columns.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Lookup
{
  public class VegetativePhenologicalClassQm : IdQueryModel
  {
    #region Properties
    public string ConiferOrDeciduous { get; set; }
    public string Description { get; set; }
    public string HotKey { get; set; }
    public string PhenologicalClass { get; set; }
    public int? Sort { get; set; }

    #endregion

    #region IData Members

    public override int Map(object[] results)
    {
      var s = base.Map(results);

      // Values are read in column order, not declaration order: PhenologicalClass, Description,
      // ConiferOrDeciduous, Sort, HotKey. If base.Map returns 1, this reads indices 1 to 5 and
      // returns 6.
      PhenologicalClass = (string)results[s++];
      Description = (string)results[s++].DbNullable();
      ConiferOrDeciduous = (string)results[s++];
      Sort = (int?)results[s++].DbNullable();
      HotKey = (string)results[s++].DbNullable();

      return s;
    }

    #endregion
  }
}
