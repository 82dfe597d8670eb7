// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.IntRange: a closed range of integers used by the test result filter.
namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives
{
	/// <summary>
	/// A closed range of integers.
	/// </summary>
	public class IntRange
	{
		public IntRange(int minValue, int maxValue)
		{
			MinValue = minValue;
			MaxValue = maxValue;
		}

		public int MinValue { get; set; }

		public int MaxValue { get; set; }

		public bool Contains(int value)
		{
			return MinValue <= value && value <= MaxValue;
		}
	}
}
