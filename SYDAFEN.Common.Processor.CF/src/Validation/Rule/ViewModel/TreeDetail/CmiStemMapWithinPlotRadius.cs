/*
 * Reports a stem-mapped tree that lies outside its plot radius, as decided by an injected in/out
 * calculator. The message wording depends on the tree's diameter.
 */
using System;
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
            var vm = (TreeDetailVm)instance;

            String result = null;

            // The calculator is resolved from the injector on every call.
            var isOut = Injector.Resolve<IInOutCalculator>().CalculateIsOut(vm);

            if (
                isOut
                    .IsTrue())
            {
                // Diameter 9 or more gives the plot-radius message; for example, 12 gives the plot
                // message and 8.5 gives the sub-plot one.
                result = vm.Diameter >= 9 ? "Distance outside of plot radius." : "Distance outside of sub-plot radius.";
            }
                

            return result;
        }
    }
}
