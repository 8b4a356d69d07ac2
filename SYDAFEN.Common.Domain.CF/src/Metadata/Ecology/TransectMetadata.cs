/*
 * Supplies display and validation metadata for a transect's azimuth, lengths and type, returning a
 * new PropertyMetadata on each getter call. The five length properties share a minimum of 1.0, a
 * MaxLen of 4 and Numeric.Decimal3. They differ mainly in name and in whether null is allowed.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
  /// <summary>
  /// Transect metadata
  /// </summary>
  public class TransectMetadata : CommentedClassMetadata<Transect>
  {
    public TransectMetadata()
      : base("Transect", "Notes")
    {
    }

    public PropertyMetadata Azimuth
    {
      get
      {
        // Azimuth runs from 0 to 359 as an integer, so MaxLen 3 fits "359".
        return new PropertyMetadata
               {
                 IsNullable = true,
                 Minimum = 0,
                 Maximum = 359,
                 MaxLen = 3,
                 NumericType = Numeric.Integer,
                 Property = "Azimuth",
               };
      }
    }

    public PropertyMetadata CwdObservedLength
    {
      get
      {
        // Name supplies the display label, while Property must match the Transect property name
        // exactly.
        return new PropertyMetadata
               {
                 IsNullable = true,
                 MaxLen = 4,
                 Minimum = 1.0f,
                 Name = "Coarse Woody Debris Observed Length",
                 NumericType = Numeric.Decimal3,
                 Property = "CwdObservedLength",
               };
      }
    }

    public PropertyMetadata Length
    {
      get
      {
        // Total Length does not set IsNullable, so it stays false, unlike the four observed
        // lengths.
        return new PropertyMetadata
               {
                 MaxLen = 4,
                 Minimum = 1.0f,
                 Name = "Total Length",
                 NumericType = Numeric.Decimal3,
                 Property = "Length",
               };
      }
    }

    public PropertyMetadata RangeObservedLength
    {
      get
      {
        return new PropertyMetadata
                 {
                   IsNullable = true,
                   MaxLen = 4,
                   Minimum = 1.0f,
                   Name = "Range Measurement Observed Length",
                   NumericType = Numeric.Decimal3,
                   Property = "RangeObservedLength",
                 };
      }
    }

    public PropertyMetadata SubstrateObservedLength
    {
      get
      {
        return new PropertyMetadata
               {
                 IsNullable = true,
                 MaxLen = 4,
                 Minimum = 1.0f,
                 Name = "Surface Substrate Observed Length",
                 NumericType = Numeric.Decimal3,
                 Property = "SubstrateObservedLength",
               };
      }
    }

    public PropertyMetadata SwdObservedLength
    {
      get
      {
        return new PropertyMetadata
               {
                 IsNullable = true,
                 MaxLen = 4,
                 Minimum = 1.0f,
                 Name = "Small Woody Debris Observed Length",
                 NumericType = Numeric.Decimal3,
                 Property = "SwdObservedLength",
               };
      }
    }

    public PropertyMetadata TransectType
    {
      get
      {
        // The CharType and LookupSource setters each rerun the upper-case check, so the Upper flag
        // ends up set whichever one is assigned first.
        return new PropertyMetadata
               {
                 MaxLen = 1,
                 CharType = CharType.UpperAlpha,
                 LookupSource = "TransectType",
                 Name = "Transect Type",
                 Property = "TransectType",
               };
      }
    }
  }
}
