/*
 * Reports a tree whose stem-map position lies outside its plot. The in/out decision comes from an
 * IInOutCalculator resolved from the injector on each call. The message names the plot radius for
 * trees with a diameter of 4.0 or more and the sub-plot radius for smaller trees.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Tool;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Psp
{
    public class PspStemMapWithinPlotRadius : InstanceRule
    {
        #region Methods

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = ((TreeDetailVm)instance);
            string message = null;
            var outcode = Injector.Resolve<IInOutCalculator>().CalculateIsOut(vm);
            if (outcode.IsTrue()) 
            {
                // A diameter of exactly 4.0 gives the plot-radius message, while 3.9 gives the
                // sub-plot message.
                message = vm.Diameter >= 4.0 ? "Distance outside of plot radius." : "Distance outside of sub-plot radius.";
            }
            return message;
        }

        #endregion
    }
}
