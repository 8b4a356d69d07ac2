/*
 * Rejects a small tree grid row whose species also appears on another row of the same list. Rows
 * with no species are never checked.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class SmallTreeTallyUniqueSpecies : ListRule
    {
        public override Core.RuleResult Validate(ValidationData data, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            var smallTree = instance as SmallTreeGridVm;

            if (smallTree.TreeSpecies.IsNullOrEmpty())
            {
                return null;
            }

            // The count includes the row itself, so a count above one means a duplicate. If
            // species A is on two rows, both rows get the message. The comparison is exact and
            // case-sensitive.
            return enumerable.ConvertToList<SmallTreeGridVm>().Count(st => st.TreeSpecies == smallTree.TreeSpecies) > 1
                ? "Cannot have more than one row for the same species."
                : null;
        }
    }
}
