/*
 * Registers the warning-level checks for a plot tree treatment record and files each one under the
 * Succession History screen and its treatments section. The type code is checked against that
 * property's own lookup source. The percent is checked against a lower bound of 1, and the year
 * against a range from 1900 to the current year. A second class supplies list-level metadata for a
 * collection of treatments and adds no rules of its own.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class PlotTreeTreatmentValidationMetadata : ValidationMetadata
    {
        #region Constructors

        public PlotTreeTreatmentValidationMetadata()
            : base(typeof(PlotTreeTreatment))
        {
            // One view metadata instance supplies all three property descriptors, their names and
            // the lookup source used below.
            var successionHistoryTreatmentViewMetadata = new SuccessionHistoryTreatmentViewMetadata();

            Add(PropertyValidation.Correctable("BR3099", ErrorType.Warning, successionHistoryTreatmentViewMetadata.TreatmentType, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa,
                "Succession History", "Succession History Treatments",
                Injector.Resolve<CodeValid>(Injector.IsParameter(successionHistoryTreatmentViewMetadata.TreatmentType.LookupSource, "lookupSource"))));

            // Only min is supplied, so any upper limit is whatever PercentRange applies on its
            // own.
            Add(PropertyValidation.Correctable("BR3098", ErrorType.Warning, successionHistoryTreatmentViewMetadata.TreatmentPercent, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa,
                "Succession History", "Succession History Treatments",
                Injector.Resolve<PercentRange>(Injector.IsParameter(1, "min"),
                    Injector.IsParameter(successionHistoryTreatmentViewMetadata.TreatmentPercent.Name, "name"))));


            // DateTime.Today.Year is read once, when this constructor runs, so the upper bound
            // stays at that year for the life of the object; a year of 1899 is below the minimum
            // in any case.
            Add(PropertyValidation.Correctable("BR3100", ErrorType.Warning, successionHistoryTreatmentViewMetadata.TreatmentYear, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa,
                "Succession History", "Succession History Treatments",
                Injector.Resolve<StringIntRange>(Injector.IsParameter(1900, "min"), Injector.IsParameter(DateTime.Today.Year, "max"),
                    Injector.IsParameter(successionHistoryTreatmentViewMetadata.TreatmentYear.Name, "name"))));
        }

        #endregion
    }

    /// <summary>
    /// The empty constructor only passes the collection type to the base.
    /// </summary>
    public class PlotTreeTreatmentListValidationMetadata : ListValidationMetadata
    {
        #region Constructors

        public PlotTreeTreatmentListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<PlotTreeTreatment>))
        {
        }

        #endregion
    }
}
