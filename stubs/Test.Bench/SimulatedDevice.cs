// Stand-in for Agilent.B1500.Test.Bench.SimulatedDevice: the device under test, a resistor or a diode, measured by a voltage sweep.
using System;
using System.Collections.Generic;

namespace Agilent.B1500.Test.Bench
{
	public static class SimulatedDevice
	{
		/// <summary>Thermal voltage kT/q at 300 K (V).</summary>
		public const double ThermalVoltage = 0.025852;

		/// <summary>
		/// Sweeps the setup's voltage over the device: V, I and Var2 for every point of every curve.
		/// The current is clamped to +-Compliance.
		/// </summary>
		public static List<KeyValuePair<string, double[]>> Sweep(TestSetup setup)
		{
			int points = Math.Max(1, setup.Points);
			double[] var2 = setup.Var2Values;
			int total = points * var2.Length;
			double[] voltage = new double[total];
			double[] current = new double[total];
			double[] secondary = new double[total];
			int index = 0;
			foreach (double v2 in var2)
			{
				for (int i = 0; i < points; i++)
				{
					double v = points == 1 ? setup.Start : setup.Start + (setup.Stop - setup.Start) * i / (points - 1);
					double c = Current(setup, v, v2);
					double limit = Math.Abs(setup.Compliance);
					if (limit > 0)
					{
						c = Math.Max(-limit, Math.Min(limit, c));
					}
					voltage[index] = v;
					current[index] = c;
					secondary[index] = v2;
					index++;
				}
			}
			return new List<KeyValuePair<string, double[]>>
			{
				new KeyValuePair<string, double[]>("V", voltage),
				new KeyValuePair<string, double[]>("I", current),
				new KeyValuePair<string, double[]>(setup.Var2Name, secondary),
			};
		}

		/// <summary>The current through the device at voltage v with the secondary value v2.</summary>
		public static double Current(TestSetup setup, double v, double v2)
		{
			if (setup.Device == TestSetup.DeviceKind.Resistor)
			{
				double r = setup.Resistance != 0 ? setup.Resistance : 1e-3;
				return (v - v2) / r;
			}
			double n = setup.IdealityFactor > 0 ? setup.IdealityFactor : 1.0;
			double isat = Math.Abs(setup.SaturationCurrent);
			double rs = Math.Max(0.0, v2);
			if (rs == 0)
			{
				return isat * (Math.Exp(Math.Min(v / (n * ThermalVoltage), 200)) - 1);
			}
			// Series resistance: solve I = Is (exp((V - I Rs)/(n Vt)) - 1) by bisection.
			double low = -isat;
			double high = Math.Max(v / rs, 0) + isat;
			for (int i = 0; i < 100; i++)
			{
				double mid = (low + high) / 2;
				double f = isat * (Math.Exp(Math.Min((v - mid * rs) / (n * ThermalVoltage), 200)) - 1) - mid;
				if (f > 0)
				{
					low = mid;
				}
				else
				{
					high = mid;
				}
			}
			return (low + high) / 2;
		}
	}
}
