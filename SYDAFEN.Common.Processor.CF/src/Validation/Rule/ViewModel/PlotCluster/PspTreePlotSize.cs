/*
 * Checks tree plot dimensions on plot clusters of category Psp; other categories pass at once. A
 * plot shape of "CI" needs only a radius, and any other shape needs both length and width. A
 * failure carries the plot as its instance and lists the names of the missing properties.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    using Core;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.ViewModel.Model.Site;
    using SYDAFEN.Common.Utility.Tracking;

    public class PspTreePlotSize : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var site = (PlotClusterVm)instance;
            if (site.Category != SiteCategory.Psp)
            {
                return null;
            }

            // Length and width are not checked for this shape.
            if (site.PlotShape == "CI")
            {
                 return !site.PlotRadius.HasValue ? new RuleResult { Message = "Tree Plot Radius is missing.", Instance = site, Properties = new[] { "PlotRadius" } } : null;
            }

            // Reached only for shapes other than "CI"; with both length and width set the rule
            // passes.
            if (!site.PlotLength.HasValue || !site.PlotWidth.HasValue)
            {
                // Missing plot length and / or width.
                var result = new RuleResult {Instance = site};

                // With length 20 and no width, only PlotWidth is named. The final branch covers
                // both being missing.
                if (site.PlotLength.HasValue && !site.PlotWidth.HasValue)
                {
                    result.Message = "Tree Plot Width is missing.";
                    result.Properties = new[] { "PlotWidth" };
                }
                else if (!site.PlotLength.HasValue && site.PlotWidth.HasValue)
                {
                    result.Message = "Tree Plot Length is missing.";
                    result.Properties = new[] { "PlotLength" };
                }
                else
                {
                    result.Message = "Tree Plot Length and Width are missing.";
                    result.Properties = new[] { "PlotLength", "PlotWidth" };
                }

                return result;
            }

            return null;
        }
    }
}
