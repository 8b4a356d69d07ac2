using System;

namespace SYDAFEN.Common.Utility.BaseClass
{
    public interface IProxyData
    {
        object Get(string name);
        void Set(string name, object value);
    }

    /// <summary>
    /// Identity is a Guid created lazily; equality and hashing go through that Guid rather than
    /// object references.
    /// </summary>
    [Serializable]
	public class BaseData : ProxyData, IEquatable<BaseData>
	{
		private Guid _id;

		/// <summary>
		/// Returns a unique identifier for the object
		/// </summary>
		public Guid Id
		{
			get
			{
                // The first read of an unset Id assigns a new Guid. An object that is never read
                // keeps Guid.Empty internally.
                if(_id == Guid.Empty)
                {
                    _id = Guid.NewGuid();
                }

				return _id;
			}

			set { _id = value; }
		}

        /// <summary>
        /// Determines whether the specified <see cref="BaseData"/> is equal to the current <see cref="BaseData"/>.
        /// </summary>
        public bool Equals(BaseData other)
        {
            if (ReferenceEquals(other, null)) return false;
            // This compares Id, which triggers lazy creation, so two distinct objects never read
            // before get their own Guids and do not compare equal.
            return ReferenceEquals(this, other) || Id.Equals(other.Id);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // A derived instance is never equal to a base or sibling instance, even with the same
            // Id.
            return ReferenceEquals(this, obj) || obj.GetType() == GetType() && Equals((BaseData)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular <see cref="object"/> type.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash follows Id, so setting Id changes the hash. Do this before the object goes
            // into a hashed collection.
            return Id.GetHashCode();
        }

        /// <summary>
        /// Determines that the left and right of the <see cref="BaseData"/> are equal.
        /// </summary>
        public static bool operator ==(BaseData left, BaseData right)
        {
            // Two nulls are equal, and null against non-null is unequal.
            return !ReferenceEquals(left, null) ? left.Equals(right) : ReferenceEquals(right, null);
        }

        /// <summary>
        /// Determines that the left and right of the <see cref="BaseData" /> are not equal.
        /// </summary>
        public static bool operator !=(BaseData left, BaseData right)
        {
            return !(left == right);
        }
	}
}
