/*
 * Counts, across a whole site visit, the trees whose previous-visit species is empty or starts
 * with a different first character from the current species. Two or more such trees give a 9.9
 * quality-assurance score.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

// Quality Assurance
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class QaGenusErrorsOverVisitInstanceRule : InstanceRule
    {
        private readonly IGlobal _global;

        public QaGenusErrorsOverVisitInstanceRule(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var genusDiff = 0;

            // The instance is the full tree-detail collection, holding both visits.
            var treeDetailCollection = (IIdSelfTrackingCollection<TreeDetailVm>) instance;

            // Current trees with an empty or whitespace-only species are left out, so the
            // Substring call below always has a character to read.
            var treeDetailCollectionResult = treeDetailCollection.Where(a =>
                a.SiteVisitId == _global.SiteVisitId && !string.IsNullOrEmpty(a.Species) && !string.IsNullOrEmpty(a.Species.Trim()));
            var treeDetailCollectionResultVm = treeDetailCollection.Where(a =>
                a.SiteVisitId == _global.GetSiteVisitId(SiteVisitSequence.Previous));

            foreach (var treeDetailVm in treeDetailCollectionResult)
            {
                var current = treeDetailCollectionResultVm.FirstOrDefault(p => p.TreeId == treeDetailVm.TreeId);
                if (null != current)
                    if (string.IsNullOrEmpty(current.Species) || !treeDetailVm.Species.Substring(0, 1).Equals(current.Species.Substring(0, 1)))
                        genusDiff++;
            }

            var message = genusDiff < 2 ? null : "9.9 Tree Genus mismatch exceeds allowable limit of 1";

            return new RuleResult
            {
                Message = message,
                QualityAssuranceScore = message == null ? null : (float?)9.9
            };
        }
    }
}
