/*
 * Checks a tree flagged as a top height tree that has a diameter. It must be live, standing and of
 * crown class C or D, and no eligible tree on the same site visit may have a larger diameter.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class TopHeightTreeCorrect : InstanceRule
    {
        private readonly IGlobal _global;
        public TopHeightTreeCorrect(IGlobal global)
        {
            _global = global;
        }
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree = (TreeDetailVm)instance;
            RuleResult ret = null;

            if (tree.IsTopHeightTree.IsTrue() && tree.Diameter!=null)
            {
                if (!tree.IsLive  || !tree.IsStanding || (tree.CrownClass != "C" && tree.CrownClass != "D"))
                {
                    ret = "Cannot be Top Height Tree (CC not C/D or Dead/Fallen).";
                }
                else
                {
                    // Searches the global tree details for a tree on the same visit that
                    // SampleTreeCalculator.CanBeTopHeight accepts and whose diameter is strictly
                    // larger. An equal diameter does not count, so two eligible trees tied at 35
                    // both pass.
                    var maxDbhTree = _global.TreeDetails.FirstOrDefault(t => t.SiteVisitId == tree.SiteVisitId && 
                    SampleTreeCalculator.CanBeTopHeight(t) && 
                    t.Diameter !=null && 
                    t.Diameter>tree.Diameter);
                    if (maxDbhTree != null)
                        ret = "Top Height tree not largest DBH within inner plot.";
                }
            }

            return ret;
        }
    }
}
