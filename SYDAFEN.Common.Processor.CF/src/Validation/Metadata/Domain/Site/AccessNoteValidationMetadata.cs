/*
 * Builds access-note validation on top of the commented base, which adds rule BR001 on Comments as
 * a correctable Warning. It then adds odometer checks.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Minimum;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    public class AccessNoteValidationMetadata : RequiredCommentedValidationMetadata
    {
        #region "Constructors"

        /// <summary>
        /// This goes through the five-argument base constructor, so BR001 is the correctable
        /// Warning form with "Access Notes" as both control and view name.
        /// </summary>
        public AccessNoteValidationMetadata() : base(typeof(AccessNote), "BR001", SiteVisitFilter.All, "Access Notes", "Access Notes") 
        {
            AccessNoteMetadata classTypeMetadata = new AccessNoteMetadata();
            
            // BR002.2 and BR002.1 require the increment and the reading to have a float value.
            this.Add(PropertyValidation.Correctable("BR002.2", ErrorType.Error, classTypeMetadata.OdometerIncrement, SiteVisitFilter.All, "Access Notes", "Access Notes",
                Injector.Resolve<ValueTypeNotNull<float>>()));
            this.Add(PropertyValidation.Correctable("BR002.1", ErrorType.Error, classTypeMetadata.OdometerReading, SiteVisitFilter.All, "Access Notes", "Access Notes", 
                Injector.Resolve<ValueTypeNotNull<float>>()));
            // BR002.5 applies a minimum of 0 to the increment. The trailing array lists BR002.2
            // and BR002.1, the null checks on the same odometer fields.
            this.Add(PropertyValidation.Correctable("BR002.5", ErrorType.Error, classTypeMetadata.OdometerIncrement, SiteVisitFilter.All, "Access Notes", "Access Notes",
                Injector.Resolve<FloatMinimum>(Injector.IsParameter(0f, "min")), new[] { "BR002.2", "BR002.1" })); 
        }

        #endregion
    }
}
