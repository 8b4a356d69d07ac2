/*
 * Supplies strict integer comparisons for Range<int>, so a value equal to min or max counts as
 * neither less nor greater.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
   public class IntRange: Range<int>
   {
      public IntRange(int min, int max, string name)
         : base(min, max, name)
      {
      }

      protected override bool GreaterThan(int value, int maximum)
      {
         return value > maximum;
      }

      protected override bool LessThan(int value, int minimum)
      {
         return value < minimum;
      }
   }
}
