/*
 * Builds the validation rules for a single site feature assessment and registers a list-level
 * counterpart, with no rules, for a tracked collection of assessments. The single-item class
 * passes its type to the base and then adds eight rules, all at Warning level, filtered by
 * CmiNfiVriIncludeQa and reported under Site Feature Assessment. Seven of them name one control
 * each. The last rule spans the four substrate and water percentages together. Field descriptors
 * come from the SiteFeatureVmViewMetadata view metadata, and every checker is resolved from the
 * Injector.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    /// <summary>
    /// Rules are attached per assessment item. The rule set is fixed at construction and depends on
    /// no instance data, because every bound is a constant except the field names read from the
    /// descriptors.
    /// </summary>
    public class SiteFeatureAssessmentValidationMetadata : ValidationMetadata
    {
        #region Constructor
        /// <summary>
        /// The base must know the target type before rules are added, which is why
        /// InitializeValidation runs in the constructor body after the base call.
        /// </summary>
        public SiteFeatureAssessmentValidationMetadata() : base(typeof(SiteFeatureAssessment)) { InitializeValidation(); }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds the rules in two groups: single-field checks first, then the cross-field check.
        /// Slope is registered through InstanceValidation with PlotSlopeValid even though it names
        /// a single control. Azimuth gets AzimuthRange with only the field name. Elevation must
        /// fall within 0 to 4500 through NullableIntRange. The flowing water, rock fragment,
        /// bedrock and standing water percentages each take a minimum of 0 through
        /// NullablePercentRange. SiteFeatureTotalCoverPercentValid then receives those same four
        /// controls as a group under BR156.1.
        /// </summary>
        private void InitializeValidation()
        {
            // Unlike most files here, this uses a view metadata object, so the rules are keyed to
            // view controls such as TbSlopePercent rather than to domain properties.
            var viewMetadata = new SiteFeatureVmViewMetadata();

            #region UID Errors
            // BR-110: Valid Slope.
            Add(InstanceValidation.Correctable("BR110", ErrorType.Warning,
                viewMetadata.TbSlopePercent, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Site Feature Assessment",
                Injector.Resolve<PlotSlopeValid>()));

            // BR-103: Valid Azimuth
            Add(PropertyValidation.Correctable("BR103", ErrorType.Warning, viewMetadata.TbAspectBearing, SiteVisitFilter.CmiNfiVriIncludeQa, "Site Feature Assessment",
                Injector.Resolve<AzimuthRange>(Injector.IsParameter(viewMetadata.TbAspectBearing.Name, "name"))));

            // BR-158: Valid Elevation range is 0-4500.
            Add(PropertyValidation.Correctable("BR158", ErrorType.Warning,
                viewMetadata.TbElevation, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Site Feature Assessment",
                Injector.Resolve<NullableIntRange>(
                    Injector.IsParameter(0, "min"),
                    Injector.IsParameter(4500, "max"),
                    Injector.IsParameter(viewMetadata.TbElevation.Name, "name"))));

            // BR-159: Flowing Water% is >= 0 percent.
            Add(PropertyValidation.Correctable("BR159", ErrorType.Warning,
                viewMetadata.TbFlowingWaterPercent, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Site Feature Assessment",
                Injector.Resolve<NullablePercentRange>(
                    Injector.IsParameter(0, "min"),
                    Injector.IsParameter(viewMetadata.TbFlowingWaterPercent.Name, "name"))));

            // BR-3115: Rock Fragment %  is >= 0 percent.
            Add(PropertyValidation.Correctable("BR3115", ErrorType.Warning,
                viewMetadata.TbRockFragmentSubstratePercent, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Site Feature Assessment",
                Injector.Resolve<NullablePercentRange>(
                    Injector.IsParameter(0, "min"),
                    Injector.IsParameter(viewMetadata.TbRockFragmentSubstratePercent.Name, "name"))));

            // BR-156: Bedrock % is >= 0 percent.
            Add(PropertyValidation.Correctable("BR156", ErrorType.Warning,
                viewMetadata.TbBedrockSubstratePercent, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Site Feature Assessment",
                Injector.Resolve<NullablePercentRange>(
                    Injector.IsParameter(0, "min"),
                    Injector.IsParameter(viewMetadata.TbBedrockSubstratePercent.Name, "name"))));

            // BR-165: Standing Water% is >= 0 percent.
            Add(PropertyValidation.Correctable("BR165", ErrorType.Warning,
                viewMetadata.TbStandingWaterPercent, SiteVisitFilter.CmiNfiVriIncludeQa,
                "Site Feature Assessment",
                Injector.Resolve<NullablePercentRange>(
                    Injector.IsParameter(0, "min"),
                    Injector.IsParameter(viewMetadata.TbStandingWaterPercent.Name, "name"))));
            #endregion

            #region Cross-field Errors
            // BR-156.1: Valid combined percent of Bedrock, Rock Fragment, Flowing Water and Standing Water.
            Add(InstanceValidation.Correctable("BR156.1", ErrorType.Warning,
                new ControlMetadata[]
                {
                    viewMetadata.TbRockFragmentSubstratePercent,
                    viewMetadata.TbBedrockSubstratePercent,
                    viewMetadata.TbFlowingWaterPercent,
                    viewMetadata.TbStandingWaterPercent
                },
                SiteVisitFilter.CmiNfiVriIncludeQa,
                "Site Feature Assessment",
                Injector.Resolve<SiteFeatureTotalCoverPercentValid>()));
            #endregion
        }
        #endregion
    }

    /// <summary>
    /// List-level metadata for a tracked collection of assessments. It passes only the collection
    /// type to the base and adds no rules.
    /// </summary>
    public class SiteFeatureAssessmentListValidationMetadata : ListValidationMetadata
    {
        public SiteFeatureAssessmentListValidationMetadata() :
            base(typeof(Utility.Tracking.IdSelfTrackingCollection<SiteFeatureAssessment>)) { }
    }
}
