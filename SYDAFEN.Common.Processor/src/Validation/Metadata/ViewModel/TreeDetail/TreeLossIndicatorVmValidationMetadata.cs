/*
 * Registers the per-item checks for one tree loss indicator view model. The constructor builds a
 * single TreeLossIndicatorVmMetadata for the property descriptors and adds fourteen validations:
 * ten instance checks spanning one or more properties with rules resolved from the Injector, and
 * four property checks on a single property each. Two of the property checks construct a
 * SmallCodeValid rule directly instead of resolving it. Three checks declare dependencies by name,
 * and every name they list belongs to a check added earlier in this constructor.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.ViewModel.Model.Site;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail
{
    public class TreeLossIndicatorVmValidationMetadata : IdSelfTrackedValidationMetadata
    {
        #region Constructors
        
        public TreeLossIndicatorVmValidationMetadata() : base(typeof(TreeLossIndicatorVm))
        {
            // Shared by every check below, so each refers to the same property descriptors.
            var meta = new TreeLossIndicatorVmMetadata();

            // BR208 covers both location properties and is named as a dependency by BR207 and
            // BR215 further down.
            Add(InstanceValidation.Correctable(
                name: "BR208",
                errorType: ErrorType.CorrectableError,
                properties: new PropertyMetadata[] { meta.LocationFrom, meta.LocationTo }
                ,
                scope: SiteVisitFilter.AllIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossIndicatorLocationsValid>()
            ));
            // BR203 reports against code and frequency together. Frequency is also checked alone
            // by BR204 and BR206, and with code again by BR205.
            Add(InstanceValidation.Correctable(
                name: "BR203",
                errorType: ErrorType.CorrectableError,
                properties: new PropertyMetadata[] { meta.Code, meta.Frequency }
                ,
                scope: SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossCodeAndFrequencyValid>()
            ));
            // BR211 is a CriticalError and, together with BR208, is a dependency of BR207 and
            // BR215.
            Add(InstanceValidation.Correctable(
                name: "BR211",
                errorType: ErrorType.CriticalError,
                properties: new PropertyMetadata[] { meta.LocationFrom, meta.Code }
                ,
                scope: SiteVisitFilter.CmiNfiVriIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossLocationFromNotEnteredCodeEntered>()
            ));
            // BR213 uses the same properties as BR211 but runs under CmiNfiVriYsmIncludeQa, while
            // BR211 uses CmiNfiVriIncludeQa.
            Add(InstanceValidation.Correctable(
                name: "BR213",
                errorType: ErrorType.CriticalError,
                properties: new PropertyMetadata[] { meta.LocationFrom, meta.Code }
                ,
                scope: SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossBrokentTopLocationFromEqualTreeHeight>()
            ));
            // BR207 lists BR208 and BR211 as dependencies; both are added above.
            Add(InstanceValidation.Correctable(
                name: "BR207",
                errorType: ErrorType.CorrectableError,
                properties: new PropertyMetadata[] { meta.LocationFrom, meta.Code }
                ,
                scope: SiteVisitFilter.CmiNfiVriIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossLocationFromVsTreeHeight>(),
                dependencies: new[] { "BR208", "BR211" }
            ));
            // BR209 declares no dependencies, even though it reports against the same
            // location-from and code properties as BR207.
            Add(InstanceValidation.Correctable(
                name: "BR209",
                errorType: ErrorType.CorrectableError,
                properties: new PropertyMetadata[] { meta.LocationFrom, meta.Code }
                ,
                scope: SiteVisitFilter.CmiNfiVriIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossSNGnotNeedFromTo>()
            ));
            // BR215 shares BR207's dependencies and properties but runs under
            // CmiNfiVriYsmIncludeQa. Its name is distinct from BR215.1 below, which is a separate
            // property check on the code.
            Add(InstanceValidation.Correctable(
                name: "BR215",
                errorType: ErrorType.CorrectableError,
                properties: new PropertyMetadata[] { meta.LocationFrom, meta.Code }
                ,
                scope: SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossCodeNullLocationFromMustBeNull>(),
                dependencies: new[] { "BR208", "BR211" }
            ));
            // BR217 reports against location-to and code, while BR218 below reports against
            // location-to alone.
            Add(InstanceValidation.Correctable(
                name: "BR217",
                errorType: ErrorType.CorrectableError,
                properties: new PropertyMetadata[] { meta.LocationTo, meta.Code }
                ,
                scope: SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossDeadTopLocationToRequired>()
            ));
            Add(InstanceValidation.Correctable(
                name: "BR218",
                errorType: ErrorType.CorrectableError,
                properties: new PropertyMetadata[] { meta.LocationTo }
                ,
                scope: SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossLocationToGreaterThanTreeHeight>()
            ));
            // BR204 applies NotNullNotDefaultInt to frequency as a CriticalError, typed as int?;
            // BR206 names it as a dependency.
            Add(PropertyValidation.Correctable<int?>(
                name: "BR204",
                errorType: ErrorType.CriticalError,
                property: meta.Frequency
                ,
                scope: SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.Required.NotNullNotDefaultInt>()
            ));
            // BR205 reports against frequency and code together as a CorrectableError.
            Add(InstanceValidation.Correctable(
                name: "BR205",
                errorType: ErrorType.CorrectableError,
                properties: new PropertyMetadata[] { meta.Frequency, meta.Code }
                ,
                scope: SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossFrequencyWithoutLoss>()
            ));
            // BR206 resolves NullableIntRange with named parameters min 1, max 9 and the frequency
            // property's own name taken from meta.Frequency.Name. A frequency of 12, for example,
            // lies above the configured max of 9. It depends on BR204, which is added above.
            Add(PropertyValidation.Correctable<int?>(
                name: "BR206",
                errorType: ErrorType.CriticalError,
                property: meta.Frequency
                ,
                scope: SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<NullableIntRange>(parameters: new[] { Injector.IsParameter(1, "min"), Injector.IsParameter(9, "max"), Injector.IsParameter(meta.Frequency.Name, "name") }),
                dependencies: new[] { "BR204" }
            ));
            // BR215.1 creates its rule with new instead of the Injector, passing a label and
            // SmallCodeValid.LOSS_CODES. It is a CaveatForOverride under the All scope, the only
            // scope in this class without IncludeQa.
            Add(PropertyValidation.Correctable<string>(
                name: "BR215.1",
                errorType: ErrorType.CaveatForOverride,
                property: meta.Code
                ,
                scope: SiteVisitFilter.All,
                "Tree Details",
                "Tree Loss Indicator",
                rule: new SmallCodeValid("TreeLossIndicator", SmallCodeValid.LOSS_CODES)
            ));
            // BR204.1 uses the same SmallCodeValid rule type on the location code property with
            // LOSS_LOCATION_CODES. Its scope, PspIncludeQa, is used by no other check in this
            // class.
            Add(PropertyValidation.Correctable<string>(
                name: "BR204.1",
                errorType: ErrorType.CorrectableError,
                property: meta.TreeLossIndicatorLocation
                ,
                scope: SiteVisitFilter.PspIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: new SmallCodeValid("TreeLossIndicatorLocation", SmallCodeValid.LOSS_LOCATION_CODES)
            ));
        }
        #endregion Constructors
    }
}
