// Stand-in for Agilent.B1500.DataModels.QualifiedDouble: a real-valued qualified double.
using System.Globalization;

namespace Agilent.B1500.DataModels
{
	/// <summary>
	/// A real value; NaN means "no value".
	/// </summary>
	public class QualifiedDouble : IQualifiedDouble
	{
		private double value;

		public QualifiedDouble()
			: this(double.NaN)
		{
		}

		public QualifiedDouble(double value)
		{
			this.value = value;
		}

		public double Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		public bool IsValid
		{
			get { return !double.IsNaN(this.value); }
		}

		/// <summary>
		/// The value in the current culture, so that double.Parse reads it back.
		/// </summary>
		public override string ToString()
		{
			return this.value.ToString("R", CultureInfo.CurrentCulture);
		}
	}
}
