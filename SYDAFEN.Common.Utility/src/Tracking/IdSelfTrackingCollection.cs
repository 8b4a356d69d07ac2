/*
 * A self-tracking collection of Id-bearing items that exposes their Ids and records each added
 * item at most once per Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;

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

        /// <summary>
        /// Builds a new list on each read; reading Id here assigns a fresh Guid to any item whose
        /// Id was still empty.
        /// </summary>
        public virtual IEnumerable<Guid> InstanceIds => this.Select(item => item.Id).ToList();


        protected override void AddAdded(T item)
        {
            if (Added.All(added => ((IIdSelfTracking)added).Id != item.Id))
            {
                base.AddAdded(item);
            }
        }
    }
}
