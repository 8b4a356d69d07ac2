/*
 * Attaches the business rules for a site feature assessment record to validation metadata keyed on
 * SYDAFEN.Common.Domain.Data.SiteFeatureAssessment. The constructor builds one
 * SiteFeatureVmViewMetadata and takes the control descriptors from it, so each error points at a
 * control on the "Site Feature Assessment" view. Every rule uses the CmiNfiVriIncludeQa site visit
 * filter. Five single-field rules check ranges on aspect, elevation and four cover percentages.
 * Two instance rules get the whole record, for slope and for the combined cover total.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SiteVisitFilter = SYDAFEN.Common.Domain.Core.SiteVisitFilter;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SiteFeatureAssessmentValidationMetadata : ValidationMetadata
    {
        public SiteFeatureAssessmentValidationMetadata()
            : base(typeof(SYDAFEN.Common.Domain.Data.SiteFeatureAssessment))
        {
            // A single descriptor instance supplies both the property bindings and the display
            // names; a fresh one is enough because only its controls are read.
            var metadata = new SiteFeatureVmViewMetadata();

            // An instance rule, not a property rule, so PlotSlopeValid gets the whole assessment
            // even though its error is tied to the slope percent control.
            Add(
                InstanceValidation.Correctable("BR110", ErrorType.Soft, metadata.TbSlopePercent,
                        SiteVisitFilter.CmiNfiVriIncludeQa, "Site Feature Assessment",
                        Injector.Resolve<PlotSlopeValid>()));

            // The control's own Name is passed as the "name" argument so the rule's message uses
            // the label shown on screen.
            Add(
                PropertyValidation.Correctable("BR103", ErrorType.Soft, metadata.TbAspectBearing,
                        SiteVisitFilter.CmiNfiVriIncludeQa, "Site Feature Assessment",
                        Injector.Resolve<AzimuthRange>(
                            Injector.IsParameter(metadata.TbAspectBearing.Name, "name"))));

            // Hard error: elevation outside 0 to 4500 is passed to NullableIntRange as its min and
            // max, while the other range checks here are only Soft.
            Add(
                PropertyValidation.Correctable("BR158", ErrorType.Hard, metadata.TbElevation,
                        SiteVisitFilter.CmiNfiVriIncludeQa, "Site Feature Assessment",
                        Injector.Resolve<NullableIntRange>(
                                Injector.IsParameter(0, "min"),
                                Injector.IsParameter(4500, "max"),
                                Injector.IsParameter(metadata.TbElevation.Name, "name"))));

            // Each percent rule passes only a min of 0 and a name; any upper bound comes from
            // NullablePercentRange itself.
            Add(
                PropertyValidation.Correctable("BR159", ErrorType.Soft, metadata.TbFlowingWaterPercent,
                        SiteVisitFilter.CmiNfiVriIncludeQa, "Site Feature Assessment",
                        Injector.Resolve<NullablePercentRange>(
                                Injector.IsParameter(0, "min"),
                                Injector.IsParameter(metadata.TbFlowingWaterPercent.Name, "name"))));

            Add(
                PropertyValidation.Correctable("BR3115", ErrorType.Soft, metadata.TbRockFragmentSubstratePercent,
                        SiteVisitFilter.CmiNfiVriIncludeQa, "Site Feature Assessment",
                        Injector.Resolve<NullablePercentRange>(
                                Injector.IsParameter(0, "min"),
                                Injector.IsParameter(metadata.TbRockFragmentSubstratePercent.Name, "name"))));

            Add(
                PropertyValidation.Correctable("BR156", ErrorType.Soft, metadata.TbBedrockSubstratePercent,
                        SiteVisitFilter.CmiNfiVriIncludeQa, "Site Feature Assessment",
                        Injector.Resolve<NullablePercentRange>(
                                Injector.IsParameter(0, "min"),
                                Injector.IsParameter(metadata.TbBedrockSubstratePercent.Name, "name"))));

            Add(
                PropertyValidation.Correctable("BR165", ErrorType.Soft, metadata.TbStandingWaterPercent,
                        SiteVisitFilter.CmiNfiVriIncludeQa, "Site Feature Assessment",
                        Injector.Resolve<NullablePercentRange>(
                                Injector.IsParameter(0, "min"),
                                Injector.IsParameter(metadata.TbStandingWaterPercent.Name, "name"))));

            // The four cover fields are listed together so the Hard BR156.1 error is attached to
            // all four controls when SiteFeatureTotalCoverPercentValid rejects the record, even if
            // each field alone passed its own Soft range check.
            Add(
                    InstanceValidation.Correctable("BR156.1", ErrorType.Hard, new[]
                    {
                        metadata.TbRockFragmentSubstratePercent,
                        metadata.TbBedrockSubstratePercent,
                        metadata.TbFlowingWaterPercent,
                        metadata.TbStandingWaterPercent
                    }, SiteVisitFilter.CmiNfiVriIncludeQa, "Site Feature Assessment",
                            Injector.Resolve<SiteFeatureTotalCoverPercentValid>()));
        }
    }
}
