/*
 * Adds two list-level checks on the Length of log assessments for CMI, NFI and VRI visits
 * including QA. Both are keyed by Id, are correctable, and report under "Tree Details" / "Log
 * Assessments".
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
    /// <summary>
    /// Used to validate <see cref="LogAssessment"/> lists
    /// </summary>
    public class LogAssessmentListValidationMetadata : ListValidationMetadata
    {
        #region Constructor

        public LogAssessmentListValidationMetadata() : base(typeof(IdSelfTrackingCollection<LogAssessment>))
        {
            // Reported as a warning.
            Add(ListValidation.Correctable("BR086", "Id", ErrorType.Warning, "Length", SiteVisitFilter.CmiNfiVriIncludeQa, "Tree Details", "Log Assessments", Injector.Resolve<LogAssessmentOnlyLastLog99Length>()));
            // Reported as Critical, one level above the previous rule, on the same Length field.
            Add(ListValidation.Correctable("BR087", "Id", ErrorType.Critical, "Length", SiteVisitFilter.CmiNfiVriIncludeQa, "Tree Details", "Log Assessments", Injector.Resolve<LogAssessmentLastLogNot99>()));
           
        }
        #endregion
    }
}
