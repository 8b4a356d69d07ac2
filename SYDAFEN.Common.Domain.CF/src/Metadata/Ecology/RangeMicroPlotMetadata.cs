/*
 * Describes how the fields of a range microplot are presented and checked. Each getter builds a
 * fresh PropertyMetadata, so changes made to a returned object are not kept.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
  public class RangeMicroPlotMetadata : CommentedClassMetadata<RangeMicroPlot>
  {
    /// <summary>
    /// Unlike the property getters, this layer metadata is built once in the constructor.
    /// </summary>
    private RangeMicroPlotLayerMetadata _layerMetadata;

    public RangeMicroPlotMetadata()
      : base("Range Microplot")
    {
      _layerMetadata = new RangeMicroPlotLayerMetadata();
    }

    public PropertyMetadata Collected
    {
      get
      {
        // Because LookupSource is set, PropertyMetadata adds the Upper flag to CharType if it
        // lacks it. With no Name set, Name falls back to "Collected".
        return new PropertyMetadata
        {
          CharType = CharType.UpperAlpha,
          LookupSource = "YesNo",
          MaxLen = 1,
          Property = "Collected",
        };
      }
    }

    public PropertyMetadata ForageDegree
    {
      get
      {
        return new PropertyMetadata
               {
                 CharType = CharType.UpperAlpha,
                 LookupSource = "HerbaceousForageDegree",
                 MaxLen = 1,
                 Name = "Forage Degree",
                 Property = "ForageDegree"
               };
      }
    }

    public PropertyMetadata MeasuredArea
    {
      get
      {
        // MaxLen 8 fits the largest allowed value, 9.999999, which is eight characters including
        // the decimal point.
        return new PropertyMetadata
               {
                 IsNullable = true,
                 NumericType = Numeric.Decimal,
                 Maximum = 9.999999d,
                 Minimum = .000001d,
                 MaxLen = 8,
                 Name = "Area",
                 Property = "MeasuredArea",
               };
      }
    }

    public PropertyMetadata Number
    {
      get
      {
        // Only 1 or 2 are allowed, so one digit is enough.
        return new PropertyMetadata
               {
                 Maximum = 2,
                 MaxLen = 1,
                 Minimum = 1,
                 NumericType = Numeric.Integer,
                 Property = "Number",
               };
      }
    }
  }
}
