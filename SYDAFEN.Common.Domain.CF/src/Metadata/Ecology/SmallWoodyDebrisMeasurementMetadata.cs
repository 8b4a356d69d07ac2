/*
 * Gives display and validation metadata for the decay class of a small woody debris measurement.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
  public class SmallWoodyDebrisMeasurementMetadata : ClassMetadata<SmallWoodyDebrisMeasurement>
  {
    public SmallWoodyDebrisMeasurementMetadata()
      : base("Small Woody Debris Measurement")
    {
    }

    public PropertyMetadata DecayClass
    {
      get
      {
        // The \r\n in Name splits the display label over two lines, and the lookup source also
        // adds the Upper flag to CharType.
        return new PropertyMetadata
               {
                 CharType = CharType.UpperAlphaNum,
                 IsNullable = true,
                 LookupSource = "DecayClass",
                 MaxLen = 1,
                 Name = "Decay \r\nClass",
                 Property = "DecayClass",
               };
      }
    }
  }
}
