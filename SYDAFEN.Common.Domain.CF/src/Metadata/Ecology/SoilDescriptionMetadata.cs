/*
 * Declares the entry rules for each SoilDescription field: its label, maximum length, character
 * class, numeric kind, range, nullability and lookup list. Each getter builds a new
 * PropertyMetadata on every read, so changing a returned object does not affect later reads. The
 * constructor passes the display title Soil Description to the IdClassMetadata base.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
  public class SoilDescriptionMetadata : IdClassMetadata<SoilDescription>
  {
    public SoilDescriptionMetadata()
      : base("Soil Description")
    { }

    /// <summary>
    /// The four coarse-fragment percentages share the range 0 to 100. MaxLen 3 fits the widest
    /// legal value, 100, which is three characters.
    /// </summary>
    public PropertyMetadata CoarseFragmentsCobblePercent
    {
      get { return new PropertyMetadata {IsNullable = true, Minimum = 0, Maximum = 100, MaxLen = 3, Name = "Cobble\r\nPercent", NumericType = Numeric.Decimal, Property = "CoarseFragmentsCobblePercent"}; }
    }

    public PropertyMetadata CoarseFragmentsGravelPercent
    {
      get { return new PropertyMetadata {IsNullable = true, Minimum = 0, Maximum = 100, MaxLen = 3, Name = "Gravel\r\nPercent", NumericType = Numeric.Decimal, Property = "CoarseFragmentsGravelPercent"}; }
    }

    public PropertyMetadata CoarseFragmentsPercent
    {
      get { return new PropertyMetadata {IsNullable = true, Minimum = 0, Maximum = 100, MaxLen = 3, Name = "Total\r\nPercent", NumericType = Numeric.Decimal, Property = "CoarseFragmentsPercent"}; }
    }

    public PropertyMetadata CoarseFragmentsStonePercent
    {
      get { return new PropertyMetadata {IsNullable = true, Minimum = 0, Maximum = 100, MaxLen = 3, Name = "Stone\r\nPercent", NumericType = Numeric.Decimal, Property = "CoarseFragmentsStonePercent"}; }
    }

    public PropertyMetadata Depth
    {
      // Maximum 999.9 is exactly five characters, which matches MaxLen 5. Minimum is written as a
      // float literal, while Maximum is a double.
      get { return new PropertyMetadata {IsNullable = true, Minimum = 0f, Maximum = 999.9, MaxLen = 5, NumericType = Numeric.Double, Property = "Depth"}; }
    }

    public PropertyMetadata Horizon
    {
      // Horizon is a numeric sequence from 0 to 99, so two digits fit MaxLen 2. The text horizon
      // code is held in HorizonDescription, which carries the label Horizon.
      get { return new PropertyMetadata {Minimum = 0, Maximum = 99, MaxLen = 2, NumericType = Numeric.Decimal, Name = "Horizon Sequence", Property = "Horizon"}; }
    }

    public PropertyMetadata HorizonDescription
    {
      get { return new PropertyMetadata {CharType = CharType.AlphaNumericLettersOnlyUpper, MaxLen = 5, Name = "Horizon", Property = "HorizonDescription"}; }
    }

    public PropertyMetadata SoilColor
    {
      // The Property string is SoilColor while the lookup source is SoilColour, and the two are
      // set independently. MaxLen 1 limits the colour to a single character, even though the
      // character class allows spaces.
      get { return new PropertyMetadata {CharType = CharType.AlphaNumericLettersOnlyUpperWithSpace, IsNullable = true, LookupSource = "SoilColour", MaxLen = 1, Name = "Colour", Property = "SoilColor"}; }
    }

    public PropertyMetadata SoilTexture
    {
      get { return new PropertyMetadata {CharType = CharType.AlphaNumericLettersOnlyUpperWithSpace, IsNullable = true, LookupSource = "SoilTexture", MaxLen = 2, Name = "Texture", Property = "SoilTexture"}; }
    }
  }
}
