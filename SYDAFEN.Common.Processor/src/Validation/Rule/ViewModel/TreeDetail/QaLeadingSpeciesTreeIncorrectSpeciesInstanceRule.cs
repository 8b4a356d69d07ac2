/*
 * Checks that the current site visit's leading species tree has the same species as the matching
 * tree from the previous visit. The whole tree collection arrives as one instance and is split by
 * the visit ids from IGlobal. The first flagged current tree is then looked up by TreeId among the
 * previous-visit trees. A missing match or a different species scores 9.9; a match gives a null
 * message and score.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaLeadingSpeciesTreeIncorrectSpeciesInstanceRule : InstanceRule
    {
        private readonly IGlobal _global;

        public QaLeadingSpeciesTreeIncorrectSpeciesInstanceRule(IGlobal global) { _global = global; }

        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, Utility.Tracking.ISelfTracking instance)
        {
            var treeCollection = (Utility.Tracking.IIdSelfTrackingCollection<TreeDetailVm>)instance;
            // Blank and whitespace-only species are dropped here, so the later Trim calls on the
            // current tree always see real text.
            var initialSiteVisitTrees = treeCollection.Where(a => a.SiteVisitId == _global.SiteVisitId && !string.IsNullOrEmpty(a.Species) && !string.IsNullOrEmpty(a.Species.Trim()));
            var freezeTrees = treeCollection.Where(a => a.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));

            var qaLeadingSpeciesTree = initialSiteVisitTrees.FirstOrDefault(q => q.IsALeadingSpeciesTree);


            // Returning null gives no result at all rather than a passing one; the length test
            // uses the untrimmed species, so " A" gets past it.
            if (null == qaLeadingSpeciesTree || qaLeadingSpeciesTree.Species.Length < 2)
                return null;

            // The previous tree must also carry the leading flag; a same-id tree without it is
            // reported as not specified.
            var trackedLeadingSpeciesTree = freezeTrees.FirstOrDefault(q => q.IsALeadingSpeciesTree && q.TreeId == qaLeadingSpeciesTree.TreeId);

            if (null == trackedLeadingSpeciesTree)
                return new RuleResult
                {
                    Message = "The Leading Species tree was not specified",
                    QualityAssuranceScore = 9.9f
                };

            // string.Equals compares ordinally and case-sensitively, so "ab" and "AB" count as
            // different species.
            var errors = !string.IsNullOrEmpty(trackedLeadingSpeciesTree.Species) && qaLeadingSpeciesTree.Species.Trim().Equals(trackedLeadingSpeciesTree.Species.Trim()) ? null : "The Leading Species tree has the incorrect species";

            return new RuleResult
            {
                Message = errors,
                QualityAssuranceScore = (errors == null ? default(float?) : 9.9f)
            };
        }
    }
}
