/*
 * Declares the per-record checks for a single LogAssessment; the list metadata covers the
 * collection as a whole. Each Add pairs a code with the Id key property, a severity, the checked
 * property, a site-visit filter and the Tree Details / Log Assessments location. It also passes a
 * rule object that the injector builds.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.TreeDetail
{
    public class LogAssessmentValidationMetadata : BaseDataValidationMetadata
    {
        public LogAssessmentValidationMetadata()
            : base(typeof(LogAssessment))
        {
            // This entry is uncorrectable, limited to the Debugging filter and given no section or
            // view names, and it applies the NotDefault rule to TreeMeasurementId.
            Add(PropertyValidation.Uncorrectable(
                "Log Assessment TM Id",
                nameof(LogAssessment.Id),
                ErrorType.Warning,
                nameof(LogAssessment.TreeMeasurementId),
                SiteVisitFilter.Debugging,
                Injector.Resolve<NotDefault>()
            ));
            Add(PropertyValidation.Correctable(
                "BR093.1",
                nameof(LogAssessment.Id),
                ErrorType.NonCritical,
                nameof(LogAssessment.Grade),
                SiteVisitFilter.AllIncludeQa,
                "Tree Details",
                "Log Assessments",
                Injector.Resolve<LogGradeValid>()
            ));
            // Applies the same NotDefault rule type as the TM Id entry, here to Length, as a
            // correctable entry under the All filter.
            Add(PropertyValidation.Correctable(
                "BR3083",
                nameof(LogAssessment.Id),
                ErrorType.NonCritical,
                nameof(LogAssessment.Length),
                SiteVisitFilter.All,
                "Tree Details",
                "Log Assessments",
                Injector.Resolve<NotDefault>()
            ));
            // Only the lower bound 0 and the label "% Sound" are bound to PercentRange's min and
            // name parameters, so any upper bound comes from PercentRange itself.
            Add(PropertyValidation.Correctable(
                "BR093",
                nameof(LogAssessment.Id),
                ErrorType.NonCritical,
                nameof(LogAssessment.PercentSound),
                SiteVisitFilter.CmiNfiVriYsm,
                "Tree Details",
                "Log Assessments",
                Injector.Resolve<PercentRange>(
                    Injector.IsParameter(0, "min"),
                    Injector.IsParameter("% Sound", "name"))
            ));
        }
    }
}
