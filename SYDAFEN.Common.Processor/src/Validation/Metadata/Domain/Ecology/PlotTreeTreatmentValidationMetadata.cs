/*
 * Attaches three correctable Error-level rules to PlotTreeTreatment, reported under the Succession
 * History screen and its Treatments section and filtered by NfiVriIncludeQa. The field descriptors
 * come from SuccessionHistoryTreatmentViewMetadata, a view-side metadata object. The checkers are
 * resolved from the Injector with named parameters.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using System;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class PlotTreeTreatmentValidationMetadata : ValidationMetadata
    {
        #region Constructor
        public PlotTreeTreatmentValidationMetadata()
            : base(typeof(PlotTreeTreatment)) { InitializeValidation(); }
        #endregion

        #region Private Methods
        private void InitializeValidation()
        {
            var viewMetadata = new SuccessionHistoryTreatmentViewMetadata();

            // Treatment type uses CodeValid rather than NullableCodeValid, with the lookup source
            // carried by the view descriptor.
            Add(PropertyValidation.Correctable("BR3099", ErrorType.Error,
                viewMetadata.TreatmentType, SiteVisitFilter.NfiVriIncludeQa,
                "Succession History", "Succession History Treatments",
                Injector.Resolve<CodeValid>(Injector.IsParameter(viewMetadata.TreatmentType.LookupSource, "lookupSource"))));

            // Only a minimum of 1 is passed, so the upper limit of the percentage is left to
            // PercentRange.
            Add(PropertyValidation.Correctable("BR3098", ErrorType.Error,
                viewMetadata.TreatmentPercent, SiteVisitFilter.NfiVriIncludeQa,
                "Succession History", "Succession History Treatments",
                Injector.Resolve<PercentRange>(Injector.IsParameter(1, "min"), Injector.IsParameter(viewMetadata.TreatmentPercent.Name, "name"))));

            // The maximum year is read from the clock inline, at construction, so a treatment year
            // from 1900 through the year the object was built is accepted.
            Add(PropertyValidation.Correctable("BR3100", ErrorType.Error,
                viewMetadata.TreatmentYear, SiteVisitFilter.NfiVriIncludeQa,
                "Succession History", "Succession History Treatments",
                Injector.Resolve<StringIntRange>(
                    Injector.IsParameter(1900, "min"),
                    Injector.IsParameter(DateTime.Today.Year, "max"),
                    Injector.IsParameter(viewMetadata.TreatmentYear.Name, "name"))));
        }
        #endregion
    }
}
