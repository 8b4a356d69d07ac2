/*
 * Adds field-level alerts for a single access note on top of the required-comment rules the base
 * class sets up under code BR001. The odometer increment and the reading each get a not-null
 * check, and the increment also gets a minimum check of zero.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Minimum;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    /// <summary>
    /// validation metadata for the <see cref="AccessNote"/>
    /// </summary>
    /// <seealso cref="RequiredCommentedValidationMetadata" />
    public class AccessNoteValidationMetadata : RequiredCommentedValidationMetadata
    {
        /// <summary>
        /// initializes a new instance of the <see cref="AccessNoteValidationMetadata"/>
        /// </summary>
        public AccessNoteValidationMetadata()
            : base(typeof(AccessNote), "BR001", SiteVisitFilter.All, "Access Notes", "Access Notes")
        {
            // All three rules share this metadata instance, so they refer to the same property
            // definitions.
            var metadata = new AccessNoteMetadata();

            // ValueTypeNotNull<float> is resolved for both odometer fields. The check is therefore
            // on whether a float value is present at all, not on its size.
            Add(PropertyValidation
                .Correctable("BR002.2",
                    ErrorType.Alert,
                    metadata.OdometerIncrement,
                    SiteVisitFilter.All,
                    "Access Notes",
                    "Access Notes",
                    Injector.Resolve<ValueTypeNotNull<float>>()));

            Add(PropertyValidation
                .Correctable("BR002.1",
                    ErrorType.Alert,
                    metadata.OdometerReading,
                    SiteVisitFilter.All,
                    "Access Notes",
                    "Access Notes",
                    Injector.Resolve<ValueTypeNotNull<float>>()));

            // FloatMinimum receives 0f as min. Its two trailing arguments name BR002.2 and
            // BR002.1, the not-null rules registered above, which ties this minimum check to those
            // codes.
            Add(PropertyValidation
                .Correctable("BR002.5",
                    ErrorType.Alert,
                    metadata.OdometerIncrement,
                    SiteVisitFilter.All,
                    "Access Notes",
                    "Access Notes",
                    Injector.Resolve<FloatMinimum>(Injector.IsParameter(0f, "min")),
                    "BR002.2",
                    "BR002.1"));
        }
    }
}
