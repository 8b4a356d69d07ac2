/*
 * Self-tracking collection of Id-bearing items that exposes their Ids and ignores repeated Ids
 * when recording added items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Utility;

namespace SYDAFEN.Common.Utility.Tracking
{
    [Serializable]
    public class IdSelfTrackingCollection<T> : SelfTrackingCollection<T>, IIdSelfTrackingCollection<T>
        where T : IdSelfTracking
    {
        public IdSelfTrackingCollection(string property) : base(property)
        {
        }

        public IdSelfTrackingCollection()
        {
        }

        public virtual IEnumerable<Guid> InstanceIds
        {
            // Builds a new list on every read, so the result is a snapshot.
            get { return this.Select(item=> item.Id).ToList(); }
        }

        protected override void AddAdded(T item)
        {
            // An item whose Id already appears in Added is not passed on to the base.
            if (Added.All(added => ((IIdSelfTracking)added).Id != item.Id))
                base.AddAdded(item);
        }
    }
}
