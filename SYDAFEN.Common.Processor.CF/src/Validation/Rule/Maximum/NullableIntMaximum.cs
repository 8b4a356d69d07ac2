/*
 * Supplies the strictly-greater comparison for int maximums: with max 70, 71 exceeds and 70 does
 * not.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Maximum
{
  public class NullableIntMaximum : NullableMaximum<int>
  {
    public NullableIntMaximum(int max) : base(max)
    {
    }

    protected override bool GreaterThan(int value, int maximum)
    {
      return value > maximum;
    }
  }
}
