/*
 * Fixed query for a site visit's SitePurpose and Purpose columns, matched on the id column and
 * ordered by those same columns; the caller's parameters are ignored.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Validation
{
  internal class ValidationFilterQp : AllRecordsWhereIdOrderedQp
  {
    public override string Sql(params string[] queryTemplateParameters)
    {
      return base.Sql(new[]
        {
          "SitePurpose, Purpose",
          "SiteVisit",
          DataExtensions.IdName,
          "SitePurpose, Purpose"
        });
    }
  }
}
