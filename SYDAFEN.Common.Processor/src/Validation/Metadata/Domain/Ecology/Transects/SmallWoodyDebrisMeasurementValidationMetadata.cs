/*
 * Registers a single code check for SmallWoodyDebrisMeasurement: DecayClass is validated by
 * CodeValid against the DecayClass lookup source under the NfiVriIncludeQa filter.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the <see cref="SmallWoodyDebrisMeasurement"/> class.
    /// </summary>
    public class SmallWoodyDebrisMeasurementValidationMetadata
        : Core.ValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SmallWoodyDebrisMeasurementValidationMetadata()
            : base(typeof(SmallWoodyDebrisMeasurement))
        {
            var _viewMetadata = new SmallWoodyDebrisMeasurementMetadata();

            // BR3125 uses the non-nullable CodeValid and the CannotCorrect error type, and the
            // lookupSource parameter is passed as the literal DecayClass rather than read from the
            // property metadata.
            Add(
                PropertyValidation.Correctable(
                    "BR3125",
                    ErrorType.CannotCorrect,
                    _viewMetadata.DecayClass,
                    SiteVisitFilter.NfiVriIncludeQa,
                    "Coarse Woody Debris",
                    "Small Woody Debris",
                    Injector.Resolve<CodeValid>(
                        Injector.IsParameter("DecayClass", "lookupSource"))));
        }
    }
}
