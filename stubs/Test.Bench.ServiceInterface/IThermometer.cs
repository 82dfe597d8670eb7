// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IThermometer: the two-channel thermometer of the bench.
using Agilent.B1500.InterOpModels;
using System.Threading;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IThermometer
	{
		/// <summary>True when the thermometer is running (any channel).</summary>
		bool Enabled();
		/// <summary>True when channel 1 or 2 is running.</summary>
		bool Enabled(int channel);
		/// <summary>The temperature of channel 1 or 2 in degrees Celsius.</summary>
		double GetTemperature(int channel);
		void Abort();
		EventAsserter TemperatureChanged { get; }
	}
}
