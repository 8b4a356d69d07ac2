using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.Common.Processor.EventAggregator.ActiveView
{
    public class ActiveViewPayload : IEqualityComparer<ActiveViewPayload>
    {
        public Control Control { get; set; }
        public IEnumerable<Guid> InstanceIds { get; set; }
        public String ViewName { get; set; }

        public Boolean Equals(ActiveViewPayload x, ActiveViewPayload y)
        {
            if (x != null || y != null)
            {
                if (x == null || y == null)
                {
                    return false;
                }
                // When both view names are null or empty, the payloads count as equal whatever
                // their ids.
                if (!String.IsNullOrEmpty(x.ViewName) || !String.IsNullOrEmpty(y.ViewName))
                {
                    if (x.ViewName == y.ViewName && x.InstanceIds.Count() == y.InstanceIds.Count())
                    {
                        // Counts matching id pairs, so order is ignored but a repeated id matches
                        // once per equal id on the other side.
                        return x.InstanceIds.Join<Guid, Guid, Guid, Guid>(y.InstanceIds, (Func<Guid, Guid>)(xId => xId), (Func<Guid, Guid>)(yId => yId), (Func<Guid, Guid, Guid>)((xId, yId) => xId)).Count<Guid>() == x.InstanceIds.Count<Guid>();
                    }
                    return false;
                }
            }
            return true;
        }

        public Int32 GetHashCode(ActiveViewPayload obj)
        {
            // Payloads with a null or empty ViewName all count as equal, so they share one hash.
            // Otherwise only the name and id count are used, since Equals can match different ids.
            if (String.IsNullOrEmpty(obj.ViewName))
            {
                return 0;
            }
            return unchecked(obj.ViewName.GetHashCode() * 31 + obj.InstanceIds.Count());
        }
    }
}
