/*
 * Metadata for AccessNote properties is supplied here, built on CommentedClassMetadata with the
 * display name passed to the base constructor. Each property getter creates a new PropertyMetadata
 * on every read and sets only the options that property needs. A caller that mutates one result
 * therefore leaves later reads unchanged.
 */
#region Directives

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;

#endregion Directives

namespace SYDAFEN.Common.Domain.Metadata.TreeDetail
{
    public class AccessNoteMetadata : CommentedClassMetadata<AccessNote>
    {
        public AccessNoteMetadata() : base("Access Note")
        {
        }

        /// <summary>
        /// Both odometer entries are explicitly nullable and use the signed Int32 type, whereas
        /// SequenceNumber below uses UInt32.
        /// </summary>
        public PropertyMetadata OdometerIncrement
        {
            get
            {
                var result = new PropertyMetadata
                                 {
                                     IsNullable = true,
                                     Name = "Odometer Increment",
                                     NumericType = Numeric.Int32,
                                     Property = "OdometerIncrement"
                                 };

                return result;
            }
        }

        public PropertyMetadata OdometerReading
        {
            get
            {
                var result = new PropertyMetadata
                                 {
                                     IsNullable = true,
                                     Name = "Odometer Reading",
                                     NumericType = Numeric.Int32,
                                     Property = "OdometerReading"
                                 };

                return result;
            }
        }

        /// <summary>
        /// SequenceNumber is marked DefaultNotAllowed instead of setting IsNullable, as SiteId is
        /// too.
        /// </summary>
        public PropertyMetadata SequenceNumber
        {
            get
            {
                var result = new PropertyMetadata
                                 {
                                     DefaultNotAllowed = true,
                                     Name = "Sequence Number",
                                     NumericType = Numeric.UInt32,
                                     Property = "SequenceNumber"
                                 };

                return result;
            }
        }

        /// <summary>
        /// Only Property is set here, so Name and every other option keep the PropertyMetadata
        /// defaults.
        /// </summary>
        public PropertyMetadata Site
        {
            get
            {
                var result = new PropertyMetadata {Property = "Site"};

                return result;
            }
        }

        /// <summary>
        /// SiteId pairs with Site above. The id entry carries DefaultNotAllowed and a display name,
        /// while the object entry carries neither.
        /// </summary>
        public PropertyMetadata SiteId
        {
            get
            {
                var result = new PropertyMetadata
                                 {
                                     DefaultNotAllowed = true,
                                     Name = "Site Id",
                                     Property = "SiteId"
                                 };

                return result;
            }
        }
    }
}
