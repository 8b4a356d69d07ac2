using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;

// ReSharper disable once CheckNamespace
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    /// <summary>
    /// Determines if the top height tree criteria is correct.
    /// Live, standing, with Crown Class of C or D.
    /// Can not have a larger dbh tree that can be a top height tree in the same site visit.
    /// </summary>
    public class TopHeightTreeCorrect : InstanceRule
    {
        private readonly IGlobal _global;

        public TopHeightTreeCorrect(IGlobal global)
        {
            _global = global;
        }

        /// <summary>
        /// A flagged tree with no diameter passes without any check, so the largest-DBH comparison
        /// only runs once a diameter is entered.
        /// </summary>
        public override RuleResult Validate(ValidationData validation, Utility.Tracking.ISelfTracking instance)
        {
            var tree = (TreeDetailVm)instance;

            string msg = null;

            if(tree.IsTopHeightTree.IsTrue())
            {
                if(tree.Diameter.HasValue)
                {
                    // Only live, standing trees in crown class C or D qualify.
                    if(!(tree.IsLive && tree.IsStanding && (tree.CrownClass == "C" || tree.CrownClass == "D")))
                    {
                        msg = "Cannot be Top Height Tree (CC not C/D or Dead/Fallen).";
                    }
                    else
                    {
                        // Looks across all trees in the same site visit for any eligible tree with
                        // a strictly larger diameter; an equal diameter does not fail the rule.
                        // For example, 32.0 against 32.0 passes, but 32.1 against 32.0 fails.
                        TreeDetailVm tops = _global.TreeDetails.FirstOrDefault(t => t.SiteVisitId == tree.SiteVisitId && t.CanBeTopHeight() &&
                            t.Diameter.HasValue && t.Diameter.Value > tree.Diameter.Value);

                        msg = tops != null ? "Top Height tree not largest DBH within inner plot." : null;
                    }
                }
            }


            return msg;
        }
    }
}
