/*
 * Registers two correctable ground-call warnings for a NonVegetatedCover record, both reported
 * under the Ground Call Ecology view and the Non-Vegetated Cover section. One checks the category
 * code against its lookup source, and the other checks the cover percentage against a percent
 * range.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
    /// <summary>
    /// validation metadata for the <see cref="NonVegetatedCover"/>
    /// </summary>
   public class NonVegetatedCoverValidationMetadata : ValidationMetadata
    {
        public NonVegetatedCoverValidationMetadata()
            :base(typeof(NonVegetatedCover))
        {
            // One metadata instance supplies both the target properties and the rule arguments, so
            // the lookup source and display name match the domain metadata.
            var metadata = new NonVegetatedCoverMetadata();

            Add(PropertyValidation
                .Correctable("BR1015",
                    ErrorType.Warning,
                    metadata.Category,
                    SiteVisitFilter.GroundCall,
                    "Ground Call Ecology",
                    "Non-Vegetated Cover",
                    Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.Category.LookupSource, "lookupSource"))));

            // Only a minimum of 1 is passed to PercentRange here; any upper bound is whatever that
            // rule applies itself.
            Add(PropertyValidation
               .Correctable("BR016.1",
                   ErrorType.Warning,
                   metadata.CoverPercent,
                   SiteVisitFilter.GroundCall,
                   "Ground Call Ecology",
                   "Non-Vegetated Cover",
                   Injector.Resolve<PercentRange>(
                       Injector.IsParameter(1, "min"),
                       Injector.IsParameter(metadata.CoverPercent.Name, "name"))));
        }
    }
}
