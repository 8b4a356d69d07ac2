/*
 * Range check for integer percentages, with a fixed upper bound of 100 and a minimum chosen by the
 * caller.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
	internal class PercentRange : Range<int>
	{
		public PercentRange(int min, string name) : base(min, 100, name)
		{
		}

		/// <summary>
		/// The comparisons are strict, so a value equal to a bound is not flagged by them; 100 is
		/// not greater, 101 is.
		/// </summary>
		protected override bool GreaterThan( int value, int maximum )
		{
			return value > maximum;
		}

		protected override bool LessThan( int value, int minimum )
		{
			return value < minimum;
		}
	}
}
