using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace SYDAFEN.Common.Processor.EventAggregator.ActiveView
{
    /// <summary>
    /// Two payloads are equal when their view names match and their instance id sets match; the
    /// order of ids does not matter.
    /// </summary>
    public class ActiveViewPayload : IEqualityComparer<ActiveViewPayload>
    {
        public Control Control { get; set; }
        public IEnumerable<Guid> InstanceIds { get; set; }
        public string ViewName { get; set; }

        public bool Equals(ActiveViewPayload x, ActiveViewPayload y)
        {
            // Two nulls are equal. If only one side is null, they are not equal.
            if (x != null || y != null)
            {
                if (x == null || y == null)
                    return false;
                if (!string.IsNullOrEmpty(x.ViewName) || !string.IsNullOrEmpty(y.ViewName))
                    return x.ViewName == y.ViewName
                           && x.InstanceIds.Count() == y.InstanceIds.Count()
                           && x.InstanceIds.Join(y.InstanceIds, xId => xId, yId => yId, (xId, yId) => xId).Count() ==
                           x.InstanceIds.Count();
                // When both view names are empty, the payloads are never equal.
                return false;
            }

            return true;
        }

        public int GetHashCode(ActiveViewPayload obj)
        {
            // Summing makes the hash ignore order, in line with Equals; the sum is unchecked, as
            // it may pass the int range. A null ViewName hashes as zero.
            return obj.InstanceIds.Aggregate(0, (sum, id) => unchecked(sum + id.GetHashCode())) + (obj.ViewName == null ? 0 : obj.ViewName.GetHashCode());
        }
    }
}
