using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
  /// <summary>
  /// Field descriptions for one coarse woody debris piece, with "Notes" passed as the base's second
  /// argument.
  /// </summary>
  public class CoarseWoodyDebrisPieceMetadata : CommentedClassMetadata<CoarseWoodyDebrisPiece>
  {
    public CoarseWoodyDebrisPieceMetadata()
      : base("CWD Piece", "Notes")
    { }

    /// <summary>
    /// Gets the at transect decay class.
    /// </summary>
    /// <value>The at transect decay class.</value>
    public PropertyMetadata AtTransectDecayClass
    {
      // Single uppercase decay-class code, shown as "Other DC". The whole piece uses the same list
      // under "Piece DC".
      get { return new PropertyMetadata {CharType = CharType.UpperOnly, IsNullable = true, LookupSource = "DecayClass", MaxLen = 1, Name = "Other\r\nDC", Property = "AtTransectDecayClass"}; }
    }

    /// <summary>
    /// Gets the depth.
    /// </summary>
    /// <value>The depth.</value>
    public PropertyMetadata Depth
    {
      // No Minimum is set, unlike Length and diameter, so zero depth is not excluded here.
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 4, NumericType = Numeric.Double, Property = "Depth"}; }
    }

    /// <summary>
    /// Gets the diameter or horizontal length.
    /// </summary>
    /// <value>The diameter or horizontal length.</value>
    public PropertyMetadata DiameterOrHorizontalLength
    {
      // Must be at least 1. MaxLen 4 limits it to values such as 99.9 or 9999.
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 4, Minimum = 1f, Name = "Diam. or\r\nH. Length", NumericType = Numeric.Double, Property = "DiameterOrHorizontalLength"}; }
    }

    /// <summary>
    /// Gets the entire piece decay class.
    /// </summary>
    /// <value>The entire piece decay class.</value>
    public PropertyMetadata EntirePieceDecayClass
    {
      get { return new PropertyMetadata {CharType = CharType.UpperOnly, IsNullable = true, LookupSource = "DecayClass", MaxLen = 1, Name = "Piece\r\nDC", Property = "EntirePieceDecayClass"}; }
    }

    /// <summary>
    /// Gets the is merchantable.
    /// </summary>
    /// <value>The is merchantable.</value>
    public PropertyMetadata IsMerchantable
    {
      // Not nullable. The YesNo list must supply a value for every piece, and the same holds for
      // WasLikelyRemoved.
      get { return new PropertyMetadata {LookupSource = "YesNo", Name = "Merch", Property = "IsMerchantable"}; }
    }

    /// <summary>
    /// Gets the length.
    /// </summary>
    /// <value>The length.</value>
    public PropertyMetadata Length
    {
      // The minimum is 0.1 rather than 0, so zero-length pieces are rejected. The float literal
      // 0.1f is not exactly 0.1.
      get { return new PropertyMetadata {IsNullable = true, MaxLen = 4, Minimum = 0.1f, NumericType = Numeric.Double, Property = "Length"}; }
    }

    /// <summary>
    /// Gets the sequence number.
    /// </summary>
    /// <value>The sequence number.</value>
    public PropertyMetadata SequenceNumber
    {
      // Piece numbers run from 1 and are two digits wide, so at most 99 per record. Uniqueness is
      // not checked here.
      get { return new PropertyMetadata {MaxLen = 2, Minimum = 1, Name = "Piece", NumericType = Numeric.Decimal, Property = "SequenceNumber"}; }
    }

    /// <summary>
    /// Gets the shape.
    /// </summary>
    /// <value>The shape.</value>
    public PropertyMetadata Shape
    {
      get { return new PropertyMetadata {CharType = CharType.AlphaOnly, IsNullable = true, MaxLen = 1, Property = "Shape", LookupSource = "PieceShape"}; }
    }

    /// <summary>
    /// Gets the sound wood percent.
    /// </summary>
    /// <value>The sound wood percent.</value>
    public PropertyMetadata SoundWoodPercent
    {
      // The "%DC 1" label sits on the sound-wood percentage, which runs from 0 to 100 with three
      // characters.
      get { return new PropertyMetadata {Name = "%DC 1", Maximum = 100, MaxLen = 3, Minimum = 0, NumericType = Numeric.Decimal, Property = "SoundWoodPercent"}; }
    }

    /// <summary>
    /// Gets the species.
    /// </summary>
    /// <value>The species.</value>
    public PropertyMetadata Species
    {
      // A three-character species code that may contain a space. It is not nullable, unlike the
      // plot species fields.
      get { return new PropertyMetadata {MaxLen = 3, CharType = CharType.AlphaNumericLettersOnlyUpperWithSpace, LookupSource = "TreeSpecies", Property = "Species"}; }
    }

    /// <summary>
    /// Gets the tilt angle.
    /// </summary>
    /// <value>The tilt angle.</value>
    public PropertyMetadata TiltAngle
    {
      // Tilt is capped at 70, with two digits, so values such as 70 fit but 71–99 are out of
      // range.
      get { return new PropertyMetadata {Name = "Tilt", MaxLen = 2, Maximum = 70, Minimum = 0, NumericType = Numeric.Decimal, Property = "TiltAngle"}; }
    }

    /// <summary>
    /// Gets the was likely removed.
    /// </summary>
    /// <value>The was likely removed.</value>
    public PropertyMetadata WasLikelyRemoved
    {
      get { return new PropertyMetadata {LookupSource = "YesNo", Name = "P/R", Property = "WasLikelyRemoved"}; }
    }
  }
}
