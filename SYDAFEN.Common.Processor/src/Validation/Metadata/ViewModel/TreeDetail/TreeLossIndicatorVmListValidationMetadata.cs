/*
 * Registers two collection checks on a tracked list of tree loss indicator view models, both under
 * the "Tree Details" and "Tree Loss Indicator" labels. Each is added through InstanceValidation
 * with a rule resolved from the Injector and tied to properties taken from one
 * TreeLossIndicatorVmMetadata. They differ in scope, error type and the properties they report
 * against.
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

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail
{
    public class TreeLossIndicatorVmListValidationMetadata : ListValidationMetadata
    {
        #region Constructors
        
        public TreeLossIndicatorVmListValidationMetadata() : base(typeof(IdSelfTrackingCollection<TreeLossIndicatorVm>))
        {
            var meta = new TreeLossIndicatorVmMetadata();

            // BR668.1 is a CorrectableError scoped to PspIncludeQa and names only the code
            // property, which is passed directly rather than in an array.
            Add(InstanceValidation.Correctable(
                name: "BR668.1",
                errorType: ErrorType.CorrectableError,
                meta.Code
                ,
                scope: SiteVisitFilter.PspIncludeQa,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.PspLossIndicatorUnique>()
            ));
            // BR668.2 is a CriticalError under the NeedLossFromTo scope and lists the code and
            // both location properties; neither check in this class declares dependencies.
            Add(InstanceValidation.Correctable(
                name: "BR668.2",
                errorType: ErrorType.CriticalError,
                properties: new PropertyMetadata[] { meta.Code, meta.LocationFrom, meta.LocationTo }
                ,
                scope: SiteVisitFilter.NeedLossFromTo,
                "Tree Details",
                "Tree Loss Indicator",
                rule: Injector.Resolve<Processor.Validation.Rule.ViewModel.TreeLoss.TreeLossCodeFromToUnique>()
            ));
        }
        #endregion Constructors
    }
}
