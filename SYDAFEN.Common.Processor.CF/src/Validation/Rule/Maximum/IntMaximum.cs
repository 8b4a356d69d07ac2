/*
 * Integer maximum rule with a strict comparison: with max 10, the value 10 passes and 11 fails.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Maximum
{
   public class IntMaximum: Maximum<int>
   {
      public IntMaximum( int max ) : base( max ) {}

      protected override bool GreaterThan(int value, int maximum)
      {
         return value > maximum;
      }
   }
}
