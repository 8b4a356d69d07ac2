/*
 * Flags a tree detail that the injected in/out calculator reports as lying outside the plot, and
 * picks one of two messages based on the tree's diameter.
 */
using SYDAFEN.Common.Domain.Tool;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class CmiStemMapWithinPlotRadius : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;
            string message = null;
            if (Injector.Resolve<IInOutCalculator>().CalculateIsOut(treeDetail).IsTrue())
            {
                // A diameter of 9 or more gives the plot message, so 12 reports the plot radius
                // and 8.5 the sub-plot radius.
                message = treeDetail.Diameter >= 9 ? "Distance outside of plot radius." : "Distance outside of sub-plot radius.";
            }
            // The string converts implicitly to a RuleResult, and it stays null when the
            // calculator does not report the tree as out.
            return message;

        }
    }
}
