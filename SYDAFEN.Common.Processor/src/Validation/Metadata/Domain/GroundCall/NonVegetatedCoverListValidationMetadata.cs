/*
 * Unlike a list class that only binds its collection type, this one registers a rule on the whole
 * NonVegetatedCover collection. BR016 judges the cover percentages of all entries together, at
 * Critical severity, the only Critical registration among these files.
 */
namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Metadata.GroundCall;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Tracking;

    /// <summary> Validation metadata for the <see cref="NonVegetatedCover" /> entity. </summary>
    public class NonVegetatedCoverListValidationMetadata : ListValidationMetadata
    {
        /// <summary> The constructor. </summary>
        public NonVegetatedCoverListValidationMetadata() : base(typeof(IdSelfTrackingCollection<NonVegetatedCover>))
        {
            var metadata = new NonVegetatedCoverMetadata();

            // Registered on the list, the rule receives the collection rather than one entry's
            // value. CoverPercent only marks the field that failures are reported against.
            Add(InstanceValidation.Correctable("BR016", ErrorType.Critical, metadata.CoverPercent, SiteVisitFilter.GroundCall, "Ground Call Ecology", "Non-Vegetated Cover", Injector.Resolve<NonVegetatedCoverListPercentSumLe100>(), "BR016.1"));
        }
    }
}
