/*
 * Flags a small tree row when another row in the same list has the same species. Rows with a null
 * or empty species return before the list is converted.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class SmallTreeTallyUniqueSpecies : ListRule
    {
        public override RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            var smallTree = instance as SmallTreeGridVm;

            if (smallTree.TreeSpecies.IsNullOrEmpty())
                return null;

            var trees = ListUtil.ConvertToList<SmallTreeGridVm>(enumerable);

            // The count includes the row itself, so only a count above 1 fails; two "PL" rows each
            // get the message. String == is ordinal and case-sensitive.
            string msg = trees.Count(st => st.TreeSpecies == smallTree.TreeSpecies) > 1 ? "Cannot have more than one row for the same species." : null;

            return (RuleResult)msg;
        }
    }
}
