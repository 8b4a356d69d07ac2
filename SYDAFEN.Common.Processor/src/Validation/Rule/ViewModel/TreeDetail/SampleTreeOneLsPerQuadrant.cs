/*
 * Checks that, within one plot measurement, each quadrant holds at most one tree flagged as
 * leading and at most one flagged as second. The count runs over every tree detail in the global
 * store, not only the instance's list.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;

public class SampleTreeOneLsPerQuadrant : InstanceRule
{
    private readonly IGlobal _global;

    public SampleTreeOneLsPerQuadrant(IGlobal global)
    {
        _global = global;
    }

    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
        var tvm = (TreeDetailVm) instance;

        // A tree in quadrant "?" is not checked at all.
        if (tvm.Quadrant == "?")
        {
            return null;
        }

        if (tvm.IsALeadingSpeciesTree)
        {
            // The count includes the tree itself when it is in the global list, so a count of 2
            // means another leading tree shares the quadrant and plot measurement.
            var count = _global.TreeDetails.Count(t =>
                t.IsALeadingSpeciesTree && t.Quadrant == tvm.Quadrant && t.PlotMeasurementId == tvm.PlotMeasurementId);

            return count > 1
                ? "Quadrant has multiple Leading trees."
                : null;
        }

        // Reached only for non-leading trees, so a tree with both flags is checked as leading
        // only; a tree with neither flag passes.
        if (tvm.IsASecondSpeciesTree)
        {
            var count = _global.TreeDetails.Count(t =>
                t.IsASecondSpeciesTree && t.Quadrant == tvm.Quadrant
                                       && t.PlotMeasurementId == tvm.PlotMeasurementId);

            return count > 1
                ? "Quadrant has multiple Second Leading trees."
                : null;
        }

        return null;
    }
}
