/*
 * Describes the SmallWoodyDebrisTally fields for the metadata layer, passing "Small Woody Debris
 * Measurement" to the base; each getter returns a new PropertyMetadata on every read.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class SmallWoodyDebrisTallyMetadata : CommentedClassMetadata<SmallWoodyDebrisTally>
    {
        public SmallWoodyDebrisTallyMetadata()
            : base("Small Woody Debris Measurement")
        {
        }

        public PropertyMetadata Class
        {
            get
            {
                // Class is an optional code of at most one character from the
                // SmallWoodyDebrisClass lookup, with CharType NumberAnycase.
                var pm = new PropertyMetadata
                {
                    CharType = CharType.NumberAnycase,
                    IsNullable = true,
                    LookupSource = "SmallWoodyDebrisClass",
                    MaxLen = 1,
                    Name = "Small Woody Debris Class",
                    Property = "Class"
                };
                return pm;
            }
        }

        public PropertyMetadata PieceCount
        {
            get
            {
                // Piece Count is optional and Decimal with MaxLen 3, and has no lookup source.
                var pm = new PropertyMetadata
                {
                    IsNullable = true,
                    NumericType = Numeric.Decimal,
                    MaxLen = 3,
                    Name = "Piece Count",
                    Property = "PieceCount"
                };
                return pm;
            }
        }
    }
}
