/*
 * Builds the tree-measurement query used for calculated top height: a fixed filter on one site
 * visit's trees, passed to the shared ordered-where provider together with the tree field list and
 * an order of largest diameter first.
 */
using System.Globalization;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.TreeDetail
{
  class CalculatedTopHeightTreeDetailQp : AllRecordsWhereOrderedQueryProvider
  {
    public override string Sql(params string[] queryTemplateParameters)
    {
      // These requirements are all documented in the calculated top height specification.
      var defaultClause = string.Format(CultureInfo.InvariantCulture, @"TM.SiteVisitId = '{0}'
          and TM.isoutofplot = 0
          and TM.TreeStance = 'S'
          and TM.TreeExtant = 'L'
          and TM.Diameter is not null and TM.Diameter > 4
          and TM.TotalHeight is not null and TM.totalHeight > 1.3
          and (TM.MeasurementAnomaly is null or 
            TM.MeasurementAnomaly = 'F' or
            TM.MeasurementAnomaly = 'M' or
            TM.MeasurementAnomaly = 'P' or
            TM.MeasurementAnomaly = 'Z')
          and TM.Distance is not null and TM.Distance <= {1}
          and TM.CrownClass is not null and (TM.CrownClass = 'D' or TM.CrownClass = 'C')
          and TM.Species is not null",
        (queryTemplateParameters[0] ?? string.Empty).Replace("'", "''"),
        5.64f);

      return base.Sql(new[]
        {
          AllTreeDetailsQp.TreeFields,
          "TreeMeasurement AS TM",
          defaultClause,
          "Diameter DESC"
        });
    }
  }
}
