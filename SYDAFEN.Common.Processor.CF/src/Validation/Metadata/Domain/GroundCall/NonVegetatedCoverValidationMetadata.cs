/*
 * Registers two correctable property validations for NonVegetatedCover, both failing errors scoped
 * to ground call visits and grouped under the same tag and label. Rules are resolved through
 * Injector with named parameters when the metadata is constructed, so each instance of this class
 * holds its own resolved rules.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
    public class NonVegetatedCoverValidationMetadata : ValidationMetadata
    {
        public NonVegetatedCoverValidationMetadata()
            : base(typeof(NonVegetatedCover))
        {
            var metadata = new NonVegetatedCoverMetadata();
            // The category is checked by CodeValid against the lookup source declared on the
            // Category descriptor, passed under the name lookupSource.
            Add(PropertyValidation.Correctable("BR1015", ErrorType.Failed, metadata.Category, filter: SiteVisitFilter.GroundCall, tag: "Ground Call Ecology", label: "Non-Vegetated Cover", rule: Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.Category.LookupSource, "lookupSource"))));
            // PercentRange receives 1 under min and the descriptor's own Name under name.
            Add(PropertyValidation.Correctable("BR016.1", ErrorType.Failed, metadata.CoverPercent, filter: SiteVisitFilter.GroundCall, tag: "Ground Call Ecology", label: "Non-Vegetated Cover", rule: Injector.Resolve<PercentRange>(Injector.IsParameter(1, "min"), Injector.IsParameter(metadata.CoverPercent.Name, "name"))));
        }
    }
}
