/*
 * Holds the list-level rules that run over the whole collection of access notes rather than a
 * single note. They are a check that the list is not empty, two checks on repeated zero odometer
 * values, and validity checks on the odometer increment and the reading. The constructor registers
 * them in order. The non-empty rule is built by a public static factory, so the same rule can be
 * obtained outside this class.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;


namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    /// <summary>
    /// validation metadata for the <typeparamref name="IdSelfTrackingCollection{T}"/>where T is <see cref="AccessNote"/>
    /// </summary>
    public class AccessNoteListValidationMetadata : ListValidationMetadata
    {
        /// <summary>
        /// Builds a new AccessNoteListMetadata on each call, so every caller gets its own rule
        /// aimed at the access note grid. Unlike the other rules here, it uses the AllIncludeQa
        /// filter and has only one display text.
        /// </summary>
        public static PropertyValidation AccessNotesRequiredBr()
        {
            var metadata = new AccessNoteListMetadata();
            return PropertyValidation
                .Correctable("BR001.9",
                    ErrorType.Alert,
                    metadata.AccessNoteGrid,
                    SiteVisitFilter.AllIncludeQa,
                    "Access Notes",
                    Injector.Resolve<AccessNoteListNotEmpty>());

        }

        /// <summary>
        /// initializes a new instance of the <see cref="AccessNoteListValidationMetadata"/>
        /// </summary>
        public AccessNoteListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<AccessNote>))
        {
            // The list rules are keyed on properties of an individual AccessNote, which this
            // per-note metadata provides.
            var accessNote = new AccessNoteMetadata();

            Add(AccessNotesRequiredBr());
            Add(ListValidation
                .Correctable("BR002",
                    ErrorType.Warning,
                    accessNote.OdometerReading,
                    SiteVisitFilter.All,
                    "Access Notes",
                    "Access Notes",
                    Injector.Resolve<AccessNoteListNoRepeatOdometerReadingZero>()));

            Add(ListValidation
                .Correctable("BR3002",
                    ErrorType.Warning,
                    accessNote.OdometerIncrement,
                    SiteVisitFilter.All,
                    "Access Notes",
                    "Access Notes",
                    Injector.Resolve<AccessNoteListNoRepeatOdometerIncrementZero>()));

            // Its trailing argument names BR002.4, the reading validity rule registered next,
            // which links the increment and reading checks by code.
            Add(ListValidation
                .Correctable("BR002.3",
                    ErrorType.Alert,
                    accessNote.OdometerIncrement,
                    SiteVisitFilter.All,
                    "Access Notes",
                    "Access Notes",
                    Injector.Resolve<AccessNoteListOdometerIncrementValid>(),
                    "BR002.4"));

            Add(ListValidation
                .Correctable("BR002.4",
                    ErrorType.Alert,
                    accessNote.OdometerReading,
                    SiteVisitFilter.All,
                    "Access Notes",
                    "Access Notes",
                    Injector.Resolve<AccessNoteListOdometerReadingValid>()));
        }
    }
}
