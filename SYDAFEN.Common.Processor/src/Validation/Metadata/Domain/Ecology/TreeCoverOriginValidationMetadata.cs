/*
 * Adds three save-blocking checks on a TreeCoverOrigin, all under NfiVriIncludeQa and labelled
 * Succession History and Succession History Origins. Origin and RangeType are checked with the
 * nullable code rule against lookup sources read from their own view metadata. Year goes through
 * StringIntRange bounded by 1900 and the current year.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    /// <summary>
    /// Validation metadata for the <see cref="TreeCoverOrigin"/> class.
    /// </summary>
    public class TreeCoverOriginValidationMetadata
        : Core.ValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TreeCoverOriginValidationMetadata()
            : base(typeof(TreeCoverOrigin))
        {
            var _viewMetadata = new TreeCoverOriginViewMetadata();

            // The lookup source is read from Origin.LookupSource rather than written as a literal,
            // so the rule follows whatever lookup the view metadata declares.
            Add(
                PropertyValidation.Correctable(
                    "BR3169",
                    ErrorType.CannotSave,
                    _viewMetadata.Origin,
                    SiteVisitFilter.NfiVriIncludeQa,
                    "Succession History",
                    "Succession History Origins",
                    Injector.Resolve<Rule.Code.NullableCodeValid>(
                        Injector.IsParameter(_viewMetadata.Origin.LookupSource, "lookupSource"))));

            // RangeType follows the same pattern as Origin, with its own LookupSource.
            Add(
                PropertyValidation.Correctable(
                    "BR3170",
                    ErrorType.CannotSave,
                    _viewMetadata.RangeType,
                    SiteVisitFilter.NfiVriIncludeQa,
                    "Succession History",
                    "Succession History Origins",
                    Injector.Resolve<Rule.Code.NullableCodeValid>(
                        Injector.IsParameter(_viewMetadata.RangeType.LookupSource, "lookupSource"))));

            // The year is read once when this metadata object is constructed, so the upper bound
            // stays fixed for the life of the instance: built in year Y, a Year of Y+1 or any year
            // before 1900 falls outside the range.
            var currentYear = DateTime.Today.Year;
            Add(
                PropertyValidation.Correctable(
                    "BR3171",
                    ErrorType.CannotSave,
                    _viewMetadata.Year,
                    SiteVisitFilter.NfiVriIncludeQa,
                    "Succession History",
                    "Succession History Origins",
                    Injector.Resolve<Rule.Range.StringIntRange>(
                        Injector.IsParameter(1900, "min"),
                        Injector.IsParameter(currentYear, "max"),
                        Injector.IsParameter(_viewMetadata.Year.Name, "name"))));
        }
    }
}
