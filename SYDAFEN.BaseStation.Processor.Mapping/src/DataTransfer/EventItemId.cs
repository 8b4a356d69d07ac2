/*
 * An identity key made of an event Guid and an item Guid, where equality, hashing and the == and
 * != operators all compare both Guids by value, so two separately created instances holding the
 * same pair match each other as dictionary or set keys.
 */
using System;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class EventItemId : IEquatable<EventItemId>
    {
        public EventItemId(Guid eventId, Guid itemId)
        {
            EventId = eventId;
            ItemId = itemId;
        }

        public Guid EventId { get; set; }
        public Guid ItemId { get; set; }

        public override bool Equals(object obj)
        {
            return obj != null
                   && (ReferenceEquals(this, obj) || (obj.GetType() == GetType()
                                                      && Equals((EventItemId)obj)));
        }

        public bool Equals(EventItemId other)
        {
            return !ReferenceEquals(other, null)
                   && (ReferenceEquals(this, other)
                       || (EventId.Equals(other.EventId)
                           && ItemId.Equals(other.ItemId)));
        }

        /// <summary>
        /// Multiplying the EventId hash by 397 before the XOR keeps swapped pairs such as (A, B)
        /// and (B, A) from hashing alike, as a plain XOR of the two hashes would.
        /// </summary>
        public override int GetHashCode()
        {
            return (EventId.GetHashCode() * 397) ^ ItemId.GetHashCode();
        }

        public static bool operator ==(EventItemId left, EventItemId right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(EventItemId left, EventItemId right)
        {
            return !(left == right);
        }
    }

}
