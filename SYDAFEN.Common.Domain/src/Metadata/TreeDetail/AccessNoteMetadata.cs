/*
 * Describes the fields of a single AccessNote: two optional odometer values, an integral sequence
 * number, and the site it belongs to. Each getter returns a newly built PropertyMetadata, so
 * reading a property twice gives two separate objects. AccessNoteMetadata derives from
 * CommentedClassMetadata rather than the plain ClassMetadata used for the note list, and the list
 * metadata repeats the Site and SiteId entries shown here.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.TreeDetail
{
    public class AccessNoteMetadata : CommentedClassMetadata<AccessNote>
    {
        public AccessNoteMetadata()
            : base("Access Note")
        {
        }

        /// <summary>
        /// Both odometer fields share Decimal and are nullable, so either may be left blank
        /// independently of the other.
        /// </summary>
        public PropertyMetadata OdometerIncrement
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Odometer Increment",
                    NumericType = Numeric.Decimal,
                    Property = "OdometerIncrement",
                };
            }
        }

        public PropertyMetadata OdometerReading
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Odometer Reading",
                    NumericType = Numeric.Decimal,
                    Property = "OdometerReading",
                };
            }
        }

        /// <summary>
        /// SequenceNumber and SiteId both set DefaultNotAllowed, while the odometer fields set
        /// IsNullable instead.
        /// </summary>
        public PropertyMetadata SequenceNumber
        {
            get
            {
                // Integral rather than Decimal, unlike the two odometer values; no Minimum,
                // Maximum or MaxLen is given, so none of those limits is set here.
                return new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    Name = "Sequence Number",
                    NumericType = Numeric.Integral,
                    Property = "SequenceNumber",
                };
            }
        }

        public PropertyMetadata Site
        {
            get
            {
                // Only Property is set, so every other setting keeps whatever PropertyMetadata
                // starts with.
                return new PropertyMetadata
                {
                    Property = "Site",
                };
            }
        }

        public PropertyMetadata SiteId
        {
            get
            {
                // Matches the SiteId entry in AccessNoteListMetadata field for field.
                return new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    Name = "Site Id",
                    Property = "SiteId",
                };
            }
        }
    }
}
