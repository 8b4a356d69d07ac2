/*
 * Validates individual log assessments with four property rules, each under its own site-visit
 * filter. The base class only forwards the entity type.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.TreeDetail
{
    /// <summary>
    /// Used to validate <see cref="LogAssessment"/>
    /// </summary>
    public class LogAssessmentValidationMetadata : BaseDataValidationMetadata
    {
        #region Constructor

        public LogAssessmentValidationMetadata() : base(typeof(LogAssessment))
        {
            // Uncorrectable check, run only under the Debugging filter, that TreeMeasurementId is
            // not its default value; it gives no screen location.
            Add(PropertyValidation.Uncorrectable("Log Assessment TM Id", "Id", ErrorType.Warning, "TreeMeasurementId", SiteVisitFilter.Debugging, Injector.Resolve<NotDefault>()));
            // Grade is checked by the log grade rule for all visits including QA.
            Add(PropertyValidation.Correctable("BR093.1", "Id", ErrorType.Warning, "Grade", SiteVisitFilter.AllIncludeQa, "Tree Details", "Log Assessments", Injector.Resolve<LogGradeValid>()));
            // Length must not be its default value; the filter is All, without QA.
            Add(PropertyValidation.Correctable("BR3083", "Id", ErrorType.Warning, "Length", SiteVisitFilter.All, "Tree Details", "Log Assessments", Injector.Resolve<NotDefault>()));
            // PercentSound has a minimum of 0 and the display name "% Sound"; the upper bound is
            // left to PercentRange.
            Add(PropertyValidation.Correctable("BR093", "Id", ErrorType.Warning, "PercentSound", SiteVisitFilter.CmiNfiVriYsm, "Tree Details", "Log Assessments", Injector.Resolve<PercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter("% Sound", "name"))));
        }
        #endregion
    }
}
