/*
 * Registers the collection-level checks run over a tracked list of LogAssessment records, separate
 * from the per-record checks. The constructor passes the collection type to the base and then adds
 * two correctable list entries on Length. Each entry resolves its rule object from the injector
 * and reports under Tree Details / Log Assessments.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.TreeDetail
{
    public class LogAssessmentListValidationMetadata : ListValidationMetadata
    {
        public LogAssessmentListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<LogAssessment>))
        {
            Add(ListValidation.Correctable(
                "BR086",
                nameof(LogAssessment.Id),
                ErrorType.NonCritical,
                nameof(LogAssessment.Length),
                SiteVisitFilter.CmiNfiVriIncludeQa,
                "Tree Details",
                "Log Assessments",
                Injector.Resolve<LogAssessmentOnlyLastLog99Length>()
            ));
            // Uses the same property, filter and location as BR086 but is marked Critical, so the
            // two entries differ only in severity and in the rule type they resolve.
            Add(ListValidation.Correctable(
                "BR087",
                nameof(LogAssessment.Id),
                ErrorType.Critical,
                nameof(LogAssessment.Length),
                SiteVisitFilter.CmiNfiVriIncludeQa,
                "Tree Details",
                "Log Assessments",
                Injector.Resolve<LogAssessmentLastLogNot99>()
            ));
        }
    }
}
