/*
 * Limits each quadrant of a plot measurement to one leading-species tree and one second-species
 * tree. It counts matching trees across the whole _global.TreeDetails collection, matching on
 * quadrant and PlotMeasurementId. A count above 1 is needed to flag, so a tree that is the only
 * match in the collection passes.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class SampleTreeOneLsPerQuadrant : InstanceRule
    {
        /// <summary>
        /// Source of every tree detail compared against the validated tree.
        /// </summary>
        private readonly IGlobal _global;

        public SampleTreeOneLsPerQuadrant(IGlobal @global)
        {
            _global = @global;
        }


        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tvm = (TreeDetailVm) instance;
            // sample tree not in quadrant
            if (tvm.Quadrant == @"?") return null;

            // ls one per quadrant
            if (tvm.IsALeadingSpeciesTree)
            {
                // Matching PlotMeasurementId keeps equal quadrant labels on other plot
                // measurements from counting.
                return _global.TreeDetails.Count(t => 
                    t.IsALeadingSpeciesTree &&
                    t.Quadrant == tvm.Quadrant &&
                    t.PlotMeasurementId == tvm.PlotMeasurementId) > 1
                    ? "Quadrant has multiple Leading trees."
                    : null;
            }

            // sls one per quadrant
            if (tvm.IsASecondSpeciesTree)
            {
                // A tree that is both leading and second species is only checked as leading,
                // because the branch above returns first.
                return _global.TreeDetails.Count(t => 
                    t.IsASecondSpeciesTree &&
                    t.Quadrant == tvm.Quadrant &&
                    t.PlotMeasurementId == tvm.PlotMeasurementId) > 1
                    ? "Quadrant has multiple Second Leading trees."
                    : null;
            }

            return null;
        }
    }
}
