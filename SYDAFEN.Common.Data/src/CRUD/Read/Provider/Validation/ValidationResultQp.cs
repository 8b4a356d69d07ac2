/*
 * Selects the validation results of one site visit; the condition names @Id directly, so the
 * caller must bind a parameter with that name.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Validation
{
	internal class ValidationResultQp : AllRecordsWhereQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(
				"Id, Comments, SiteVisitId, AcceptanceReason, AcceptedTime,ControlNames, ErrorType, ExcludeValidationIds, InstanceId, Message,Properties, QualityAssuranceScore, ValidationId, ViewName",
				"ValidationResult",
				"SiteVisitId = @Id;");
		}
	}
}
