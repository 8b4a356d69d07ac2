/*
 * Registers the business-rule validations for a self-tracking collection of tree loss indicator
 * view models. The base constructor adds the list-items validation first. Then two correctable
 * instance validations follow, each built from TreeLossIndicatorVmMetadata field descriptors and a
 * rule object taken from the injector. Each one is kept only if its site-visit filter matches.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail
{
    public class TreeLossIndicatorVmListValidationMetadata : ListValidationMetadata
    {
        #region CONSTRUCTORS
        public TreeLossIndicatorVmListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<TreeLossIndicatorVm>))
        {
            // One metadata instance supplies the field descriptors that both rules share.
            var metadata = new TreeLossIndicatorVmMetadata();

            // The rule object is resolved before Add checks the filter, so it is created even when
            // the validation is then dropped.
            Add(InstanceValidation.Correctable(
                    "BR668.1",
                    ErrorType.Error,
                    metadata.Code,
                    SiteVisitFilter.PspIncludeQa,
                    "Tree Details",
                    "Tree Loss Indicator",
                    Injector.Resolve<PspLossIndicatorUnique>()));

            // Passes three field descriptors rather than one, because this warning concerns the
            // combination of code and from/to location.
            Add(InstanceValidation.Correctable(
                    "BR668.2",
                    ErrorType.Warning,
                    new PropertyMetadata[] { metadata.Code, metadata.LocationFrom, metadata.LocationTo },
                    SiteVisitFilter.NeedLossFromTo,
                    "Tree Details",
                    "Tree Loss Indicator",
                    Injector.Resolve<TreeLossCodeFromToUnique>()));
        }
        #endregion
    }
}
