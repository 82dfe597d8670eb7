// Stand-in for Agilent.B1500.DataModels.IntegralQualifiedDouble: a qualified double that holds whole numbers only.
using System;
using System.Globalization;

namespace Agilent.B1500.DataModels
{
	/// <summary>
	/// A whole-number value (counts, sizes). A fractional value given to it is rounded.
	/// </summary>
	public class IntegralQualifiedDouble : IQualifiedDouble
	{
		private double value;

		public IntegralQualifiedDouble()
			: this(0)
		{
		}

		public IntegralQualifiedDouble(double value)
		{
			this.Value = value;
		}

		public double Value
		{
			get { return this.value; }
			set { this.value = IsFinite(value) ? Math.Round(value, MidpointRounding.AwayFromZero) : value; }
		}

		public bool IsValid
		{
			get { return !double.IsNaN(this.value); }
		}

		public override string ToString()
		{
			return this.value.ToString("0", CultureInfo.CurrentCulture);
		}

		private static bool IsFinite(double d)
		{
			return !double.IsNaN(d) && !double.IsInfinity(d);
		}
	}
}
