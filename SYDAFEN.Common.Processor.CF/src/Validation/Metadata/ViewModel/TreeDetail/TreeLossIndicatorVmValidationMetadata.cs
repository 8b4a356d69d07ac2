/*
 * Registers the rule set for tree loss indicator view models. Each rule is a correctable check
 * with a rule id, an error level, the properties it covers, a site visit filter and the "Tree
 * Details"/"Tree Loss Indicator" view names. Most rules are instance checks that compare location
 * from, location to, code or frequency against each other or against tree height. A few are
 * single-property checks on frequency, code or location. The filters differ per rule: some include
 * YSM visits, some leave them out, and one applies only to PSP.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail
{
    public class TreeLossIndicatorVmValidationMetadata : IdSelfTrackedValidationMetadata
    {
        public TreeLossIndicatorVmValidationMetadata()
            : base(typeof(TreeLossIndicatorVm))
        {
            // One metadata instance supplies the PropertyMetadata objects shared by every rule
            // below.
            TreeLossIndicatorVmMetadata treeLossMetadata = new TreeLossIndicatorVmMetadata();

            // BR208 is the only rule here under AllIncludeQa, so the from/to location pairing is
            // checked for every visit type.
            Add(InstanceValidation.Correctable(
                "BR208",
                ErrorType.Critical,
                new PropertyMetadata[]
                {
                    treeLossMetadata.LocationFrom,
                    treeLossMetadata.LocationTo
                },
                SiteVisitFilter.AllIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<TreeLossIndicatorLocationsValid>()));

            Add(InstanceValidation.Correctable(
                "BR203",
                ErrorType.Critical,
                new PropertyMetadata[]
                {
                    treeLossMetadata.Code,
                    treeLossMetadata.Frequency
                },
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<TreeLossCodeAndFrequencyValid>()));

            // BR211 and BR213 both warn on the same location-from and code pair, but BR211's
            // filter leaves out YSM visits while BR213's includes them.
            Add(InstanceValidation.Correctable(
                "BR211",
                ErrorType.Warning,
                new PropertyMetadata[]
                {
                    treeLossMetadata.LocationFrom,
                    treeLossMetadata.Code
                },
                SiteVisitFilter.CmiNfiVriIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<TreeLossLocationFromNotEnteredCodeEntered>()));

            Add(InstanceValidation.Correctable(
                "BR213",
                ErrorType.Warning,
                new PropertyMetadata[]
                    {
                        treeLossMetadata.LocationFrom, 
                        treeLossMetadata.Code
                    },
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<TreeLossBrokentTopLocationFromEqualTreeHeight>()));

            // The trailing array names BR208 and BR211, the rules that cover the same location
            // data; BR215 below carries the same pair.
            Add(InstanceValidation.Correctable(
                "BR207",
                ErrorType.Critical,
                new PropertyMetadata[]
                {
                    treeLossMetadata.LocationFrom,
                    treeLossMetadata.Code
                },
                SiteVisitFilter.CmiNfiVriIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<TreeLossLocationFromVsTreeHeight>(),
                new string[] { "BR208", "BR211" }));

            Add(InstanceValidation.Correctable(
                "BR209",
                ErrorType.Critical,
                new PropertyMetadata[]
                {
                    treeLossMetadata.LocationFrom,
                    treeLossMetadata.Code
                },
                SiteVisitFilter.CmiNfiVriIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<TreeLossSNGnotNeedFromTo>()));

            Add(InstanceValidation.Correctable(
                "BR215",
                ErrorType.Critical,
                new PropertyMetadata[]
                {
                    treeLossMetadata.LocationFrom,
                    treeLossMetadata.Code
                },
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<TreeLossCodeNullLocationFromMustBeNull>(),
                new string[] { "BR208", "BR211" }));

            Add(InstanceValidation.Correctable(
                "BR217",
                ErrorType.Critical,
                new PropertyMetadata[]
                {
                    treeLossMetadata.LocationTo,
                    treeLossMetadata.Code
                },
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<TreeLossDeadTopLocationToRequired>()));

            // BR218 lists only LocationTo because it compares that value with the tree height, not
            // with the code.
            Add(InstanceValidation.Correctable(
                "BR218",
                ErrorType.Critical,
                new PropertyMetadata[] { treeLossMetadata.LocationTo },
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<TreeLossLocationToGreaterThanTreeHeight>()));

            // BR204 is a warning that frequency is present and not the default int; BR206 below
            // names BR204 in its trailing array.
            Add(PropertyValidation.Correctable(
                "BR204",
                ErrorType.Warning,
                treeLossMetadata.Frequency,
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<NotNullNotDefaultInt>()));

            Add(InstanceValidation.Correctable(
                "BR205",
                ErrorType.Critical,
                new PropertyMetadata[]
                {
                    treeLossMetadata.Frequency,
                    treeLossMetadata.Code
                },
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<TreeLossFrequencyWithoutLoss>()));

            // The range is inclusive 1 to 9, so a frequency of 9 passes and 10 or 0 fails.
            // Frequency's own name is passed as the "name" parameter.
            Add(PropertyValidation.Correctable(
                "BR206",
                ErrorType.Warning,
                treeLossMetadata.Frequency,
                SiteVisitFilter.CmiNfiVriYsmIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                Injector.Resolve<NullableIntRange>(
                    Injector.IsParameter(1, "min"), 
                    Injector.IsParameter(9, "max"),
                    Injector.IsParameter(treeLossMetadata.Frequency.Name, "name")),
                new string[] { "BR204" }));

            // Built directly rather than through the injector. "TreeLossIndicator" is the
            // description that SmallCodeValid puts into its messages. The filter is All, without
            // the IncludeQa variant.
            Add(PropertyValidation.Correctable(
                "BR215.1",
                ErrorType.None,
                treeLossMetadata.Code,
                SiteVisitFilter.All, 
                "Tree Details",
                "Tree Loss Indicator",
                new SmallCodeValid("TreeLossIndicator", SmallCodeValid.LOSS_CODES),
                new string[] { }));
                
            // BR204.1 is the only PSP-filtered rule here and checks the location against codes 1
            // through 7.
            Add(PropertyValidation.Correctable(
                "BR204.1",
                ErrorType.Critical,
                treeLossMetadata.TreeLossIndicatorLocation,
                SiteVisitFilter.PspIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                new SmallCodeValid("TreeLossIndicatorLocation", SmallCodeValid.LOSS_LOCATION_CODES),
                new string[] { }));

        }
    }
}
