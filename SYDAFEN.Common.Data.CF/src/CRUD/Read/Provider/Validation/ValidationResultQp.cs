/*
 * Selects the listed ValidationResult columns for one site visit through the base where-provider,
 * matching SiteVisitId to the @Id parameter; the caller's parameters are ignored and no order is
 * given.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Validation
{
  class ValidationResultQp : AllRecordsWhereQueryProvider
  {
    public override string Sql(params string[] queryTemplateParameters)
    {
      return base.Sql(new[]
        {
          "Id, Comments, SiteVisitId, AcceptanceReason, AcceptedTime," +
          "ControlNames, ErrorType, ExcludeValidationIds, InstanceId, Message," +
          "Properties, QualityAssuranceScore, ValidationId, ViewName",
          "ValidationResult",
          "SiteVisitId = @Id;"
        });
    }
  }
}
