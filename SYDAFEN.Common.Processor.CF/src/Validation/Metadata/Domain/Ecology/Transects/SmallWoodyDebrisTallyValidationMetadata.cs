/*
 * Registers validation rules for small woody debris tally records, limited to NFI site visits
 * including QA. The constructor reads property names from one tally metadata instance and adds two
 * rules: a decay-class code check and a piece-count maximum. The static helper builds the
 * view-model property name that a piece-count error points to, so each tally class maps to its own
 * field.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Maximum;
using SYDAFEN.Common.Utility.DependencyInjection;
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// This class is used to validate <see cref="SmallWoodyDebrisTally"/>.
    /// </summary>
    public class SmallWoodyDebrisTallyValidationMetadata : CommentedValidationMetadata
    {
        /// <summary>
        /// The base call passes the entity type, its own rule id and the site-visit filter for the
        /// whole class.
        /// </summary>
        public SmallWoodyDebrisTallyValidationMetadata() : base(typeof(SmallWoodyDebrisTally), "BR3128", SiteVisitFilter.NfiIncludeQa)
        {
            SmallWoodyDebrisTallyMetadata metadata = new SmallWoodyDebrisTallyMetadata();

            // Class must be a code from the "DecayClass" lookup source; the warning is keyed by
            // the tally's Id.
            Add(PropertyValidation.Uncorrectable("BR3126", metadata.Id.Property, ErrorType.Warning, metadata.Class.Property, SiteVisitFilter.NfiIncludeQa, Injector.Resolve<CodeValid>(Injector.IsParameter("DecayClass", "lookupSource"))));
            // Piece count may be at most 999; the delegate turns the failing tally into the
            // per-class field name to highlight.
            Add(PropertyValidation.Correctable("BR3127", "SmallWoodyDebrisMeasurementId", ErrorType.Warning, metadata.PieceCount.Property, SiteVisitFilter.NfiIncludeQa, "Coarse Woody Debris", "Small Woody Debris", GetSmallWoodyDebrisTallyPieceCountViewModelProperty, Injector.Resolve<NullableIntMaximum>(Injector.IsParameter(999, "max"))));
        }

        /// <summary>
        /// Appends the tally's Class to the PieceCount property name, so a tally with Class 2 maps
        /// to that name followed by "2".
        /// </summary>
        private static IEnumerable<string> GetSmallWoodyDebrisTallyPieceCountViewModelProperty(object instance)
        {
            SmallWoodyDebrisTallyMetadata meta = new SmallWoodyDebrisTallyMetadata();
            // The instance must be a SmallWoodyDebrisTally, or the cast throws
            // InvalidCastException.
            SmallWoodyDebrisTally swdTally = (SmallWoodyDebrisTally)instance;
            return new[] { meta.PieceCount.Property + swdTally.Class };
        }
    }
}
