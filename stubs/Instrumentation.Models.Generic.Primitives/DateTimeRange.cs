// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.DateTimeRange: a closed range of times used by the test result filter.
using System;

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives
{
	/// <summary>
	/// A closed range of times; a new range holds every time.
	/// </summary>
	public class DateTimeRange
	{
		public DateTimeRange()
		{
			MinValue = DateTime.MinValue;
			MaxValue = DateTime.MaxValue;
		}

		public DateTime MinValue { get; set; }

		public DateTime MaxValue { get; set; }

		public bool Contains(DateTime value)
		{
			return MinValue <= value && value <= MaxValue;
		}
	}
}
