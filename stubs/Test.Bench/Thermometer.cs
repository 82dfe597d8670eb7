// Stand-in for Agilent.B1500.Test.Bench.Thermometer: a simulated two-channel thermometer whose temperatures follow a target.
using System;
using Agilent.B1500.InterOpModels;
using System.Threading;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// Both channels start at 25 degC and move toward Target by up to Rate degrees per reading;
	/// a reading is taken every Period and signals TemperatureChanged. Abort stops the thermometer.
	/// </summary>
	public class Thermometer : IThermometer, IDisposable
	{
		private readonly object gate = new object();
		private readonly Signal changed = new Signal();
		private readonly bool[] enabled = new bool[] { true, true };
		private readonly double[] temperature = new double[] { 25.0, 25.0 };
		private Timer timer;

		public Thermometer(TimeSpan period)
		{
			this.Target = 25.0;
			this.Rate = 5.0;
			this.timer = new Timer(state => this.Read(), null, period, period);
		}

		/// <summary>The temperature the stage heads for (degC).</summary>
		public double Target { get; set; }

		/// <summary>The largest change per reading (degC).</summary>
		public double Rate { get; set; }

		public EventAsserter TemperatureChanged
		{
			get { return this.changed.Handle; }
		}

		public bool Enabled()
		{
			lock (this.gate)
			{
				return this.enabled[0] || this.enabled[1];
			}
		}

		public bool Enabled(int channel)
		{
			lock (this.gate)
			{
				return channel >= 1 && channel <= 2 && this.enabled[channel - 1];
			}
		}

		/// <summary>The temperature of channel 1 or 2 (NaN when the channel is not running).</summary>
		public double GetTemperature(int channel)
		{
			lock (this.gate)
			{
				return channel >= 1 && channel <= 2 && this.enabled[channel - 1] ? this.temperature[channel - 1] : double.NaN;
			}
		}

		/// <summary>The temperature by trigger name: "T1", "T2" or "T1-T2" (their difference).</summary>
		public double GetTemperature(string name)
		{
			if (name == "T2")
			{
				return this.GetTemperature(2);
			}
			if (name == "T1-T2")
			{
				return this.GetTemperature(1) - this.GetTemperature(2);
			}
			return this.GetTemperature(1);
		}

		public void Abort()
		{
			lock (this.gate)
			{
				this.enabled[0] = this.enabled[1] = false;
			}
			this.changed.Raise();
		}

		/// <summary>Starts both channels again.</summary>
		public void Start()
		{
			lock (this.gate)
			{
				this.enabled[0] = this.enabled[1] = true;
			}
			this.changed.Raise();
		}

		/// <summary>Takes one reading now.</summary>
		public void Read()
		{
			lock (this.gate)
			{
				if (!this.enabled[0] && !this.enabled[1])
				{
					return;
				}
				for (int i = 0; i < 2; i++)
				{
					double step = Math.Max(-this.Rate, Math.Min(this.Rate, this.Target - this.temperature[i]));
					this.temperature[i] += step;
				}
			}
			this.changed.Raise();
		}

		public void Dispose()
		{
			Timer t = this.timer;
			this.timer = null;
			if (t != null)
			{
				t.Dispose();
			}
		}
	}
}
