// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ThermoTrigger: a thermo trigger row; Temp and Action read as text, the numbers as doubles.
using System;
using System.Globalization;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// A thermo trigger. Through IThermoTrigger the fields are descriptors and qualified doubles;
	/// on the class they are plain text and numbers.
	/// </summary>
	public class ThermoTrigger : IThermoTrigger
	{
		public ThermoTrigger()
		{
			this.Temp = string.Empty;
			this.Action = string.Empty;
		}

		public ThermoTrigger(string temp, double center, double radius, double delay, string action)
		{
			this.Temp = temp ?? string.Empty;
			this.CenterValue = center;
			this.RadiusValue = radius;
			this.DelayValue = delay;
			this.Action = action ?? string.Empty;
		}

		/// <summary>The thermometer channel: T1, T2 or T1-T2.</summary>
		public string Temp { get; set; }

		/// <summary>The action after the trigger; END ends the table.</summary>
		public string Action { get; set; }

		public double CenterValue { get; set; }

		public double RadiusValue { get; set; }

		public double DelayValue { get; set; }

		Descriptor IThermoTrigger.Temp
		{
			get { return new Descriptor(this.Temp); }
			set { this.Temp = Text(value); }
		}

		Descriptor IThermoTrigger.Action
		{
			get { return new Descriptor(this.Action); }
			set { this.Action = Text(value); }
		}

		QualifiedDouble IThermoTrigger.Center
		{
			get { return new QualifiedDouble(this.CenterValue); }
			set { this.CenterValue = Number(value); }
		}

		QualifiedDouble IThermoTrigger.Radius
		{
			get { return new QualifiedDouble(this.RadiusValue); }
			set { this.RadiusValue = Number(value); }
		}

		QualifiedDouble IThermoTrigger.Delay
		{
			get { return new QualifiedDouble(this.DelayValue); }
			set { this.DelayValue = Number(value); }
		}

		/// <summary>A copy of this trigger.</summary>
		public ThermoTrigger Clone()
		{
			return new ThermoTrigger(this.Temp, this.CenterValue, this.RadiusValue, this.DelayValue, this.Action);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0}: {1} +-{2}, {3} s, {4}", this.Temp, this.CenterValue, this.RadiusValue, this.DelayValue, this.Action);
		}

		private static string Text(Descriptor value)
		{
			return value == null ? string.Empty : value.ToString();
		}

		private static double Number(QualifiedDouble value)
		{
			double number;
			if (value != null && double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out number))
			{
				return number;
			}
			return double.NaN;
		}
	}
}
