/*
 * Metadata for VegetativePlotItem properties is supplied here. The constructor passes the entity
 * name to CommentedClassMetadata. Each property getter builds a fresh PropertyMetadata that names
 * the property, gives its display label and sets only the limits that property needs.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class VegetativePlotItemMetadata : CommentedClassMetadata<VegetativePlotItem>
    {
        public VegetativePlotItemMetadata() : base("VegetativePlotItem")
        {
        }

        #region Properties

        /// <summary>
        /// Each read returns a new object, so changes made to one returned PropertyMetadata do not
        /// carry over to the next read. This entry sets only Property and Name.
        /// </summary>
        public PropertyMetadata PlotMeasurementId
        {
            get
            {
                var result = new PropertyMetadata
                {
                    Property = "PlotMeasurementId",
                    Name = "PlotMeasurement Id"
                };

                return result;
            }
        }

        /// <summary>
        /// SequenceNumber is marked not nullable, uses the UInt32 numeric type with CharType
        /// Integer, and carries a MaxLen of 5.
        /// </summary>
        public PropertyMetadata SequenceNumber
        {
            get
            {
                var result = new PropertyMetadata
                {
                    IsNullable = false,
                    MaxLen = 5,
                    Name = "Sequence Number",
                    NumericType = Numeric.UInt32,
                    CharType = CharType.Integer,
                    Property = "SequenceNumber"
                };

                return result;
            }
        }

        /// <summary>
        /// Species names the Species lookup source, is Alphanumeric with a MaxLen of 3, and leaves
        /// IsNullable at whatever the PropertyMetadata default is.
        /// </summary>
        public PropertyMetadata Species
        {
            get
            {
                var result = new PropertyMetadata
                {
                    LookupSource = "Species",
                    CharType = CharType.Alphanumeric,
                    MaxLen = 3,
                    Name = "Species",
                    Property = "Species"
                };

                return result;
            }
        }

        #endregion Properties
    }
}
