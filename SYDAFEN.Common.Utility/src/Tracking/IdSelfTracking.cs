using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using System.Xml.Serialization;

namespace SYDAFEN.Common.Utility.Tracking
{
    [Serializable]

    public class IdSelfTracking : SelfTracking, IIdSelfTracking, IEquatable<IdSelfTracking>
    {
        public IdSelfTracking(string property) : base(property)
        {
        }

        public IdSelfTracking()
        {
        }

        #region Attribute(s)

        private Guid _id;

        #endregion
        #region Method(s)

        /// <summary>
        /// For collections of identified items, reconciles the existing list in place by Id instead
        /// of replacing the reference.
        /// </summary>
        protected override void SetObject<T>(string property, T value, ref T target)
        {
            if (target != null
                && value != null
                && !target.Equals(value)
                && target.IsCollection)
            {
                var trgtColl = ((System.Collections.IEnumerable)target).Cast<IIdSelfTracking>();
                var vColl = ((System.Collections.IEnumerable)value).Cast<IIdSelfTracking>();

                var myIntersect = trgtColl.Join(
                    vColl,
                    trgt => trgt.Id,
                    val => val.Id,
                    (trgt, val) => trgt);

                // The list is touched only when counts differ or some target item has no match by
                // Id in the new value.
                if (trgtColl.Count() != vColl.Count() ||
                    myIntersect.Count() != trgtColl.Count())
                {
                    var targetList = (System.Collections.IList)target;

                    // Except uses the items' Id-based equality, so removal is by Id.
                    trgtColl.Except(vColl).ToList().ForEach(del => targetList.Remove(del));

                    IEnumerable<IIdSelfTracking> additions = vColl.Except(trgtColl).ToList();
                    if (additions.Any())
                    {
                        if (myIntersect.Any())
                        {
                            myIntersect = myIntersect.ToList();
                            while (additions.Any())
                            {
                                var counter = 0;
                                while (additions.Any())
                                {
                                    // New items are inserted before the next surviving common
                                    // item they precede in the value; e.g. target [A,B], value
                                    // [X,A,B] gives [X,A,B].
                                    while (additions.Any() && (!myIntersect.Any() || Precedes(vColl, additions.First(), myIntersect.First())))
                                    {
                                        targetList.Insert(counter++, additions.First());
                                        additions = additions.Skip(1);
                                    }

                                    if (additions.Any())
                                    {
                                        for (; myIntersect.Any() && Precedes(vColl, myIntersect.First(), additions.First()) && ((IIdSelfTracking)targetList[counter++]).Id == myIntersect.First().Id; myIntersect = myIntersect.Skip(1))
                                        { ;}
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no common items, additions are appended after the removals.
                            additions.ForEach(add => targetList.Add(add));
                        }
                    }
                }
            }
            else
            {
                base.SetObject(property, value, ref target);
            }
        }

        private static bool Precedes(IEnumerable<IIdSelfTracking> order, IIdSelfTracking first, IIdSelfTracking second)
        {
            return order.TakeWhile(item => item.Id != second.Id).Any(item => item.Id == first.Id);
        }
        #endregion

        #region IEquatable<IdSelfTracking>

        public bool Equals(IdSelfTracking other)
        {
            return other != null && Id == other.Id;
        }

        #endregion


        #region Overrides of Object

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <returns>
        /// true if <paramref name="obj"/> is an instance of the same type and has the same Id as this instance; otherwise, false.
        /// </returns>
        /// <param name="obj">An object to compare to this instance.</param>
        public override bool Equals(object obj)
        {
            return obj != null && (ReferenceEquals(this, obj) || obj.GetType() == GetType() && Equals((IdSelfTracking)obj));
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Indicates whether two specified <see cref="IdSelfTracking"/> objects are equal.
        /// </summary>
        /// <returns>
        /// true if <paramref name="left"/> and <paramref name="right"/> are equal; otherwise, false.
        /// </returns>
        /// <param name="left">An <see cref="IdSelfTracking"/>.</param><param name="right">An <see cref="IdSelfTracking"/>.</param>
        public static bool operator ==(IdSelfTracking left, IdSelfTracking right)
        {
            return !(left is null) ? left.Equals(right) : right is null;
        }

        /// <summary>
        /// Indicates whether two specified <see cref="IdSelfTracking"/> objects are not equal.
        /// </summary>
        /// <returns>
        /// true if <paramref name="left"/> and <paramref name="right"/> are not equal; otherwise, false.
        /// </returns>
        /// <param name="left">An <see cref="IdSelfTracking"/>.</param><param name="right">An <see cref="IdSelfTracking"/>.</param>
        public static bool operator !=(IdSelfTracking left, IdSelfTracking right)
        {
            return !(left == right);
        }

        #endregion
        #region IIdSelfTracking

        [EntityMap]
        public virtual Guid Id
        {
            // Reading Id assigns a new Guid when empty, so an unset id is fixed on first access
            // and compares stable after that.
            get => _id != Guid.Empty ? _id : _id = Guid.NewGuid();
            set => _id = value;
        }



        public virtual bool Contains(Guid instanceId)
        {
            return InstanceIds.Any(id => instanceId == id);
        }

        #endregion

        #region IInstanceIds

        /// <summary>
        /// Excluded from XML serialization since it only echoes Id.
        /// </summary>
        [XmlIgnore]
        public virtual IEnumerable<Guid> InstanceIds => new[] { Id };

        #endregion
    }
}
