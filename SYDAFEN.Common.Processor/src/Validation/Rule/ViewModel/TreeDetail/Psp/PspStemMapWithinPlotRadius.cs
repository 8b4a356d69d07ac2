/*
 * Asks the in/out calculator, resolved from the injector on each call, whether the tree lies
 * outside its plot, and picks the message by diameter.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Psp
{
    using SYDAFEN.Common.Domain.Tool;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Tracking;

    public class PspStemMapWithinPlotRadius : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            if (Injector.Resolve<IInOutCalculator>().CalculateIsOut(treeDetail).IsTrue())
            {
                // A diameter of 4.0 or more is reported against the plot radius and smaller stems
                // against the sub-plot: 4.0 gets the plot message and 3.9 gets the sub-plot one.
                return treeDetail.Diameter >= 4.0 ? "Distance outside of plot radius." : "Distance outside of sub-plot radius.";
            }

            return null;
        }
    }
}
