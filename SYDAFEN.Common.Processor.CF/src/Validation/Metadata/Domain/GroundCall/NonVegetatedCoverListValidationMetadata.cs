/*
 * Sets up list-level validation for non-vegetated cover entries: the constructor names the tracked
 * collection type for the base class, then registers one correctable, blocking check, BR016, on
 * the cover percent, limited to ground call site visits and backed by an injected rule.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
    public class NonVegetatedCoverListValidationMetadata : ListValidationMetadata
    {
        #region Constructors

        public NonVegetatedCoverListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<NonVegetatedCover>))
        {
            // Used only to supply the CoverPercent member that BR016 is attached to; the rule
            // object itself is resolved from the injector, not built here.
            var metadata = new NonVegetatedCoverMetadata();

            //1.1100 Sum of Non-veg cover should be less than or equal to 100
            Add(InstanceValidation.Correctable("BR016", ErrorType.Blocking, metadata.CoverPercent, SiteVisitFilter.GroundCall, "Ground Call Ecology",
                                               "Non-Vegetated Cover", Injector.Resolve<NonVegetatedCoverListPercentSumLe100>(),
                                               rules: new[] {"BR016.1"}));
        }

        #endregion
    }
}
