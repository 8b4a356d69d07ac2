namespace SYDAFEN.Common.Utility.Tracking
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Map;

    /// <summary>
    /// Equality and hashing rest only on Id, so two instances with the same Id are equal whatever
    /// their other property values.
    /// </summary>
    [Serializable]
    public class IdSelfTracking : SelfTracking, IIdSelfTracking, IEquatable<IdSelfTracking>
    {
        private Guid _id;

        public IdSelfTracking(string property) : base(property) { }

        public IdSelfTracking() { }

        [EntityMap]
        public virtual Guid Id
        {
            get
            {
                // An empty id is replaced on first read, so every instance gets a stable non-empty
                // id once Id is read, even when it was never set.
                if (_id == Guid.Empty)
                {
                    _id = Guid.NewGuid();
                }

                return _id;
            }

            set
            {
                _id = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public virtual IEnumerable<Guid> InstanceIds
        {
            get
            {
                // A single-element sequence holding this instance's own Id; Contains checks
                // against this set.
                return new Guid[] { Id };
            }
        }

        protected override void SetObject<T>(string property, T value, ref T target)
        {
            // Only a collection being replaced by a different collection is merged in place; any
            // other assignment goes through the base setter.
            if (target != null && value != null && !target.Equals(value) && target.IsCollection())
            {
                // Every element of both collections must implement IIdSelfTracking, or the casts
                // throw when the sequences are enumerated.
                var targetList = ((System.Collections.IEnumerable)target).Cast<IIdSelfTracking>();
                var valueList = ((System.Collections.IEnumerable)value).Cast<IIdSelfTracking>();
                // The pairs of elements matched by Id, kept in target order; this sequence is lazy
                // and is re-evaluated after the removals below.
                var list = targetList.Join(valueList, t => t.Id, v => v.Id, (t, v) => t);

                // If the lists are different lengths or the lists contain different elements...
                //
                if (targetList.Count() != valueList.Count() || list.Count() != targetList.Count())
                {
                    // When lengths and matched elements agree, nothing is changed and the base
                    // setter is not called either.
                    Action<IIdSelfTracking> add = null;

                    var targetIList = (System.Collections.IList)target;
                    // Except uses each element's equality, which for IdSelfTracking means Id, so
                    // removal leaves items whose Id also appears in the new value.
                    targetList.Except(valueList).ToList().ForEach(del => targetIList.Remove(del));
                    IEnumerable<IIdSelfTracking> toAdd = valueList.Except(targetList).ToList();
                    if (toAdd.Any())
                    {
                        // if some of the items already exist and the items that match are in the same order
                        // it's possible that we're inserting in the middle, so insert all the ones that don't exist
                        // in the right places.
                        //
                        if (list.Any())
                        {
                            // The position in the target list where the next missing item is
                            // inserted.
                            var sourceCounter = 0;
                            list = list.ToList();

                            while (toAdd.Any())
                            {
                                // Not equal to the first source object, so check each preceding sourceObj
                                // until an object is reached that is equal, meaning that the list
                                // to add to the rootObj ends here
                                // if this skips some objects, then add those objects at the right index
                                //
                                while (toAdd.Any() && (!list.Any() || Precedes(valueList, toAdd.First(), list.First())))
                                {
                                    targetIList.Insert(sourceCounter++, toAdd.First());
                                    toAdd = toAdd.Skip(1);
                                }

                                // the lists are now sync'd so skip forward to keep syncing
                                //
                                if (toAdd.Any())
                                {
                                    // The counter moves past each matched item that is already in
                                    // place, so the next insert falls after it.
                                    while (list.Any() && Precedes(valueList, list.First(), toAdd.First()) && ((IIdSelfTracking)targetIList[sourceCounter++]).Id == list.First().Id)
                                    {
                                        list = list.Skip(1);
                                    }
                                }
                            }

                            return;
                        }

                        // With no matched items, the new items are appended in the order the new
                        // value gives.
                        toAdd.ForEach(add ?? (add = a => targetIList.Add(a)));
                    }
                    return;
                }
            }
            else
            {
                base.SetObject(property, value, ref target);
            }
        }

        private static bool Precedes(IEnumerable<IIdSelfTracking> order, IIdSelfTracking first, IIdSelfTracking second)
        {
            return order.TakeWhile(o => o.Id != second.Id).Any(o => o.Id == first.Id);
        }

        #region Equatable

        public bool Equals(IdSelfTracking other)
        {
            return other != null && Id == other.Id;
        }

        public override bool Equals(Object obj)
        {
            return !Object.ReferenceEquals(null, obj) && (Object.ReferenceEquals(this, obj) || obj.GetType() == GetType() && Equals((IdSelfTracking)obj));
        }

        public override int GetHashCode()
        {
            // Reads Id, as Equals does, so the hash code stays the same once computed.
            return Id.GetHashCode();
        }

        public static bool operator ==(IdSelfTracking left, IdSelfTracking right)
        {
            // Two nulls are equal; a null and a non-null instance are not.
            return Object.ReferenceEquals(left, null) ? Object.ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(IdSelfTracking left, IdSelfTracking right)
        {
            return !(left == right);
        }

        #endregion Equatable

        public virtual Boolean Contains(Guid instanceId)
        {
            return InstanceIds.Any(id => instanceId == id);
        }
    }
}
