/*
 * Checks that the species of the second species tree in the current site visit matches the one
 * recorded in the previous visit, and scores a mismatch at 9.9. The instance passed in is the
 * whole tree-detail collection. It is split by the site visit ids held in the injected global
 * state, and the first row flagged as a second species tree on each side is compared.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaSecondSpeciesTreeIncorrectSpeciesInstanceRule : InstanceRule
    {
        private readonly IGlobal _global;

        public QaSecondSpeciesTreeIncorrectSpeciesInstanceRule(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var collection = (IIdSelfTrackingCollection<TreeDetailVm>)instance;
            // Rows with an empty or whitespace-only species are excluded, so a current second
            // species tree without a species is never picked.
            var firstVisitTreeDetails = collection.Where(a => a.SiteVisitId == _global.SiteVisitId
                && !string.IsNullOrEmpty(a.Species) && !string.IsNullOrEmpty(a.Species.Trim()));
            var secondVisitTreeDetails = collection.Where(a => a.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));
            var firstVisitSecondSpeciesTree = firstVisitTreeDetails.FirstOrDefault(q => q.IsASecondSpeciesTree);
            // With no current second species tree, or a species under two characters (measured
            // before trimming), the rule returns null rather than a result.
            if (null == firstVisitSecondSpeciesTree || firstVisitSecondSpeciesTree.Species.Length < 2)
            {
                return null;
            }
            var secondVisitSecondSpeciesTree = secondVisitTreeDetails.FirstOrDefault(q => q.IsASecondSpeciesTree);
            // This passes only when the previous visit has a second species tree whose species
            // equals the current one after trimming, so " AB" and "AB " match, while a missing
            // previous tree counts as a mismatch.
            var message = (null != secondVisitSecondSpeciesTree
                && !string.IsNullOrEmpty(secondVisitSecondSpeciesTree.Species) && firstVisitSecondSpeciesTree.Species.Trim().Equals(secondVisitSecondSpeciesTree.Species.Trim()))
                    ? null
                    : "9.9 The Second Species tree has the incorrect species";
            return new RuleResult { Message = message, QualityAssuranceScore = (!string.IsNullOrEmpty(message) ? 9.9f : (float?)null) };
        }
    }
}
