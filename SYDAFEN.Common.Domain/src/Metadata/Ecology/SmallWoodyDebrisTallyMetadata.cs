/*
 * Holds two metadata classes for small woody debris. One covers the tally, with its class and
 * piece count, and the other covers the measurement, with its decay class. Both pass the same
 * label, "Small Woody Debris Measurement", to their base.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Numerics;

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
            // One-character nullable class code with CharType.Number, tied to the
            // "SmallWoodyDebrisClass" lookup.
            get { return new PropertyMetadata() { CharType = CharType.Number, IsNullable = true, LookupSource = "SmallWoodyDebrisClass", MaxLen = 1, Name = "Small Woody Debris Class", Property = "Class" }; }
        }

        public PropertyMetadata PieceCount
        {
            // Nullable integral piece count of up to three characters.
            get { return new PropertyMetadata() { IsNullable = true, NumericType = Numeric.Integral, MaxLen = 3, Name = "Piece Count", Property = "PieceCount" }; }
        }
    }

    public class SmallWoodyDebrisMeasurementMetadata : ClassMetadata<SmallWoodyDebrisMeasurement>
    {
        #region Constructors

        public SmallWoodyDebrisMeasurementMetadata()
            : base("Small Woody Debris Measurement")
        {
        }

        #endregion


        public PropertyMetadata DecayClass
        {
            // Nullable one-character decay class from the "DecayClass" lookup. Its display name
            // includes a CR LF that breaks it over two lines.
            get { return new PropertyMetadata() { CharType = CharType.Number, IsNullable = true, LookupSource = "DecayClass", MaxLen = 1, Name = "Decay \r\nClass", Property = "DecayClass" }; }
        }
    }
}
